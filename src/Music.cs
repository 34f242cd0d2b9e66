/*
 * Keeps a single music object alive across scene loads. Awake destroys this copy when a
 * Music-tagged object already sits in the persistent scene (build index -1), or else marks itself
 * persistent. Start then plays the clip unless it is already playing.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    private AudioSource _audioSource;
    void Awake()
    {
        //extra coppies delete command from https://answers.unity.com/questions/996813/persist-background-music-between-scenes.html
        GameObject[] objs = GameObject.FindGameObjectsWithTag("Music");
        bool destroyme = false;
        foreach (GameObject o in objs)
        {
            if (o.scene.buildIndex == -1)
            {
                destroyme = true;
            }
        }
 
        if (destroyme)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(transform.gameObject);
        _audioSource = GetComponent<AudioSource>();
    }

    private void Start()
    {
        PlayMusic();
    }

    public void PlayMusic()
    {
        // Returning early keeps the clip from restarting.
        if (_audioSource.isPlaying) return;
        _audioSource.Play();
    }

    public void StopMusic()
    {
        _audioSource.Stop();
    }
}
