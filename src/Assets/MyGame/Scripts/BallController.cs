/*
 * Moves the ball right while Globals.GameStarted is 1 and starts a once-per-second score tick.
 * Holding the mouse button applies one upward jump force, then jumping stays locked until a Ground
 * trigger resets Grounded to 0. Spike or BallKiller triggers spawn PopBall, destroy the ball and
 * set GameStarted to 2. A SpawnNext trigger raises Globals.SpawnNew for the course spawner.
 */
using System;
using UnityEngine;

[Serializable]
public class BallController : MonoBehaviour
{
    public float speed = 3f;

    public int Grounded = 0;

    public int JumpPower = 10;

    public GameObject PopBall;

    /// <summary>
    /// Stays 1 after the first Scoring call so InvokeRepeating is registered once; otherwise every
    /// running frame would add another AddScore timer.
    /// </summary>
    public int Count = 0;

    public virtual void Start()
    {
        Globals.Score = 0;
    }

    public virtual void OnTriggerEnter2D(Collider2D thing)
    {
        if (thing.tag == "Ground")
        {
            Vector2 velocity = gameObject.GetComponent<Rigidbody2D>().velocity;
            velocity.y = 0;
            gameObject.GetComponent<Rigidbody2D>().velocity = velocity;
            Grounded = 0;
        }

        if (thing.tag == "Spike" || thing.tag == "BallKiller")
        {
            UnityEngine.Object.Instantiate(PopBall, gameObject.transform.position, Quaternion.identity);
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
            gameObject.GetComponent<Rigidbody2D>().AddForce(transform.up * JumpPower);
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
