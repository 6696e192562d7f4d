/*
 * Keeps one music object across scene loads, sets its volume from the Music preference each frame,
 * and removes it in the Race scene.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicLooper : MonoBehaviour
{
    public virtual void Awake()
    {
        // The count includes this object, so more than one means a copy already exists.
        if (GameObject.FindGameObjectsWithTag("Music").Length > 1)
            UnityEngine.Object.Destroy(gameObject);

        if (Application.loadedLevelName != "Race")
            UnityEngine.Object.DontDestroyOnLoad(gameObject);
    }

    public virtual void Update()
    {
        if (PlayerPrefs.GetString("Music") == "Off")
            GetComponent<AudioSource>().volume = 0;

        if (PlayerPrefs.GetString("Music") == "On")
            GetComponent<AudioSource>().volume = 0.6f;

        if (Application.loadedLevelName == "Race")
            UnityEngine.Object.Destroy(gameObject);
    }
}
