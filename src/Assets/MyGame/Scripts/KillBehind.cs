/*
 * Destroys this object when it enters a trigger tagged KillWall.
 */
using System;
using UnityEngine;

[Serializable]
public class KillBehind : MonoBehaviour
{
    public virtual void OnTriggerEnter2D(Collider2D thing)
    {
        if (thing.tag == "KillWall")
            UnityEngine.Object.Destroy(gameObject);
    }
}
