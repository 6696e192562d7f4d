using System;
using UnityEngine;

[Serializable]
public class BallController : MonoBehaviour
{
    public float speed = 3f;

    public int Grounded = 0;

    public int JumpPower = 10;

    public GameObject PopBall;

    public int Count = 0;

    public virtual void Start()
    {
        Globals.Score = 0;
    }

    public virtual void OnTriggerEnter2D(Collider2D thing)
    {
        GameObject gameObject2;

        if (thing.tag == "Ground")
        {
            int num = 0;
            Vector2 velocity = gameObject.GetComponent<Rigidbody2D>().velocity;
            float num2;
            float result = num2 = (float)num;
            Vector2 vector;
            Vector2 velocity2 = vector = velocity;
            vector.y = num2;
            gameObject.GetComponent<Rigidbody2D>().velocity = velocity2 = vector;
            Grounded = 0;
        }

        if (thing.tag == "Spike" || thing.tag == "BallKiller")
        {
            gameObject2 = (GameObject)UnityEngine.Object.Instantiate(PopBall, gameObject.transform.position, Quaternion.identity);
            UnityEngine.Object.Destroy(gameObject);
            Globals.GameStarted = 2;
        }

        if (thing.tag == "SpawnNext")
            Globals.SpawnNew = 1;
    }

    public virtual void Update()
    {
        if (Globals.GameStarted == 1)
        {
            transform.Translate(Vector3.right * speed * Time.deltaTime);
            Scoring();
        }

        if (Input.GetMouseButton(0) && Globals.GameStarted == 1 && 0 == Grounded)
        {
            gameObject.GetComponent<Rigidbody2D>().AddForce(transform.up * (float)JumpPower);
            GetComponent<AudioSource>().Play();
            Grounded = 1;
        }
    }

    public virtual void Scoring()
    {
        if (0 == Count)
        {
            Count = 1;
            InvokeRepeating("AddScore", 0f, 1f);
        }
    }

    public virtual void AddScore()
    {
        Globals.Score += 1;
    }
}
