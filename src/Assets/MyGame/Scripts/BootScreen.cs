/*
 * Waits 3.5 seconds after start, then loads the scene at build index 1.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BootScreen : MonoBehaviour
{
    public virtual void Start()
    {
        StartCoroutine(MoveToGame());
    }

    public virtual IEnumerator MoveToGame()
    {
        yield return new WaitForSeconds(3.5f);
        Application.LoadLevel(1);
    }
}
