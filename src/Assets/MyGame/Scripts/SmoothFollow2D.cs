/*
 * Each frame, unless Globals.GameStarted is 2, eases this object's x toward the target's x plus 2
 * with SmoothDamp, leaving y and z unchanged. The velocity field carries the damping state between
 * frames.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothFollow2D : MonoBehaviour
{
    public Transform target;

    public float smoothTime = 0.3f;

    private Transform thisTransform;

    private Vector2 velocity;

    public virtual void Start()
    {
        thisTransform = transform;
    }

    public virtual void Update()
    {
        if (2 != Globals.GameStarted)
        {
            float x = Mathf.SmoothDamp(thisTransform.position.x, target.position.x + 2, ref velocity.x, smoothTime);
            Vector3 position = thisTransform.position;
            position.x = x;
            thisTransform.position = position;
        }
    }
}
