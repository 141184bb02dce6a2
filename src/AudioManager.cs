using System;
using UnityEngine;

/// <summary>
/// Plays the menus' sounds by name on the object's AudioSource.
/// </summary>
public class AudioManager : MonoBehaviour
{
    [SerializeField]
    private AudioClip[] clips;

    private AudioSource myAudioSource;

    // Start is called before the first frame update
    void Start()
    {
        myAudioSource = GetComponent<AudioSource>();
    }

    public void PlaySound(string name)
    {
        myAudioSource.clip = Array.Find(clips, c => c.name == name);
        myAudioSource.Play();
    }
}
