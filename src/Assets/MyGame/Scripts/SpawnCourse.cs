/*
 * Instantiates a random section at this object's position on start. Each time Globals.SpawnNew is
 * 1, it clears the flag, moves itself 32 units right and spawns another section.
 */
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
        // Int Range excludes the max, so AmountOfSections 3 picks 0, 1 or 2. The value must not
        // exceed Section.Length.
        number = UnityEngine.Random.Range(0, AmountOfSections);
        UnityEngine.Object.Instantiate(Section[number], gameObject.transform.position, Quaternion.identity);
    }

    public virtual void Update()
    {
        if (Globals.SpawnNew == 1)
        {
            Globals.SpawnNew = 0;
            Vector3 position = transform.position;
            position.x += 32;
            transform.position = position;
            number = UnityEngine.Random.Range(0, AmountOfSections);
            UnityEngine.Object.Instantiate(Section[number], gameObject.transform.position, Quaternion.identity);
        }
    }
}
