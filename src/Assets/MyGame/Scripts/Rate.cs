/*
 * Opens a fixed market URL when this object's collider is clicked.
 */
using System;
using UnityEngine;

[Serializable]
public class Rate : MonoBehaviour
{
    public virtual void OnMouseDown()
    {
        Application.OpenURL("market://details?id=com.example.game");
    }
}
