/*
 * Plays background music on this object's AudioSource, reachable through a static reference held
 * by the first instance to wake; callers swap in the cut-scene or death clip, or pause and resume
 * the loaded clip.
 */
using UnityEngine;

public class AudioManagerBG : MonoBehaviour
{
    public AudioClip CutSceneMusic;
    public AudioClip DeadMusic;
    public static AudioManagerBG instance1234;
    AudioSource audiosource;

    void Awake()
    {
        // Later copies leave the first instance as the shared one.
        if (!instance1234)
        {
            instance1234 = this;
        }


        if (!audiosource)
        {
            audiosource = GetComponent<AudioSource>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void PlayCut()
    {
        audiosource.clip = CutSceneMusic;
        audiosource.Play();
    }
     public void PlayDead()
    {
         Debug.Log("1");
        audiosource.clip = DeadMusic;
        audiosource.Play();
        Debug.Log("2");
    }
    public void OnResume()
    {
        audiosource.Play();
    }
    public void OnPause()
    {
       audiosource.Pause();
    }
}
