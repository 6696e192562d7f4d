using System;
using UnityEngine;

[Serializable]
public class SpawnCourse : MonoBehaviour
{
    public GameObject[] Section;

    private int number;

    public int AmountOfSections;

    public virtual void Start()
    {
        number = UnityEngine.Random.Range(0, AmountOfSections);
        GameObject gameObject2 = (GameObject)UnityEngine.Object.Instantiate(Section[number], gameObject.transform.position, Quaternion.identity);
    }

    public virtual void Update()
    {
        if (Globals.SpawnNew == 1)
        {
            Globals.SpawnNew = 0;
            Vector3 position = transform.position;
            float num;
            float x = num = transform.position.x + 32;
            Vector3 vector;
            Vector3 position2 = vector = position;
            vector.x = num;
            transform.position = position2 = vector;
            number = UnityEngine.Random.Range(0, AmountOfSections);
            GameObject gameObject2 = (GameObject)UnityEngine.Object.Instantiate(Section[number], gameObject.transform.position, Quaternion.identity);
        }
    }
}
