/*
 * When a Ball-tagged collider enters this trigger, a coroutine releases up to ten spikes in array
 * order. Before each one it waits the matching WaitN seconds, then turns that spike's Rigidbody2D
 * non-kinematic so physics takes over. NumberOfSpikes sets how many are released, and the waits
 * add up.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FallSpike : MonoBehaviour
{
    public GameObject[] Spikes;

    /// <summary>
    /// Must not exceed Spikes.Length. Values above 10 still release only ten, and each index below
    /// the count needs an element with a Rigidbody2D.
    /// </summary>
    public int NumberOfSpikes;

    public float Wait1 = 0.5f;

    public float Wait2 = 0.5f;

    public float Wait3 = 0.5f;

    public float Wait4 = 0.5f;

    public float Wait5 = 0.5f;

    public float Wait6 = 0.5f;

    public float Wait7 = 0.5f;

    public float Wait8 = 0.5f;

    public float Wait9 = 0.5f;

    public float Wait10 = 0.5f;

    public virtual void OnTriggerEnter2D(Collider2D thing)
    {
        // Each Ball entry starts a new coroutine, so repeated entries run overlapping release
        // sequences.
        if (thing.tag == "Ball")
            StartCoroutine(Fall());
    }

    public virtual IEnumerator Fall()
    {
        // Checks are cumulative: NumberOfSpikes 3 passes the first three blocks, so with defaults
        // spikes 0, 1 and 2 fall at 0.5, 1.0 and 1.5 seconds.
        if (NumberOfSpikes >= 1)
        {
            yield return new WaitForSeconds(Wait1);
            Spikes[0].GetComponent<Rigidbody2D>().isKinematic = false;
        }

        if (NumberOfSpikes >= 2)
        {
            yield return new WaitForSeconds(Wait2);
            Spikes[1].GetComponent<Rigidbody2D>().isKinematic = false;
        }

        if (NumberOfSpikes >= 3)
        {
            yield return new WaitForSeconds(Wait3);
            Spikes[2].GetComponent<Rigidbody2D>().isKinematic = false;
        }

        if (NumberOfSpikes >= 4)
        {
            yield return new WaitForSeconds(Wait4);
            Spikes[3].GetComponent<Rigidbody2D>().isKinematic = false;
        }

        if (NumberOfSpikes >= 5)
        {
            yield return new WaitForSeconds(Wait5);
            Spikes[4].GetComponent<Rigidbody2D>().isKinematic = false;
        }

        if (NumberOfSpikes >= 6)
        {
            yield return new WaitForSeconds(Wait6);
            Spikes[5].GetComponent<Rigidbody2D>().isKinematic = false;
        }

        if (NumberOfSpikes >= 7)
        {
            yield return new WaitForSeconds(Wait7);
            Spikes[6].GetComponent<Rigidbody2D>().isKinematic = false;
        }

        if (NumberOfSpikes >= 8)
        {
            yield return new WaitForSeconds(Wait8);
            Spikes[7].GetComponent<Rigidbody2D>().isKinematic = false;
        }

        if (NumberOfSpikes >= 9)
        {
            yield return new WaitForSeconds(Wait9);
            Spikes[8].GetComponent<Rigidbody2D>().isKinematic = false;
        }

        if (NumberOfSpikes >= 10)
        {
            yield return new WaitForSeconds(Wait10);
            Spikes[9].GetComponent<Rigidbody2D>().isKinematic = false;
        }
    }
}
