using System.Collections;
using UnityEngine;

public class MusicController : MonoBehaviour
{
    /// <summary>
    /// Holds 1 to 4 and picks which crossfade a LevelToGo trigger runs; Start sets it to 1 and
    /// each crossfade toward track N sets it to N.
    /// </summary>
    public int actualLevel;
    public float fadeTime;
    public AudioSource level1, level2, level3, level4;
    private bool isFading;
    

    // Start is called before the first frame update
    void Start()
    {
        actualLevel = 1;
    }


    /// <summary>
    /// Each LevelToGoN tag crossfades toward track N only when actualLevel is a neighbouring level,
    /// so a trigger for the current level does nothing.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("LevelToGo1"))
        {
            if (actualLevel == 2)
            {
                StartCoroutine(CrossFadeMusic(level1, level2));
                actualLevel = 1;
            }
        }

        if (other.CompareTag("LevelToGo2"))
        {
            if (actualLevel == 1)
            {
                StartCoroutine(CrossFadeMusic(level2, level1));
                actualLevel = 2;
            }

            else if (actualLevel == 3)
            {
                StartCoroutine(CrossFadeMusic(level2, level3));
                actualLevel = 2;
            }
        }

        if (other.CompareTag("LevelToGo3"))
        {
            if (actualLevel == 2)
            {
                StartCoroutine(CrossFadeMusic(level3, level2));
                actualLevel = 3;
            }

            else if (actualLevel == 4)
            {
                StartCoroutine(CrossFadeMusic(level3, level4));
                actualLevel = 3;
            }
        }

        if (other.CompareTag("LevelToGo4"))
        {
            if (actualLevel == 3)
            {
                StartCoroutine(CrossFadeMusic(level4, level3));
                actualLevel = 4;
            }
        }
    }

    /// <summary>
    /// The first argument fades in and the second fades out, one loop pass a frame. Each pass removes
    /// InitialVolume * deltaTime / fadeTime, so with deltaTime 0.02 and fadeTime 1 the volume drops in
    /// 50 frames. A crossfade started while another runs waits for it to end.
    /// </summary>
    private IEnumerator CrossFadeMusic(AudioSource MusicFadeIn, AudioSource MusicFadeOut)
    {
        while (isFading)
        {
            yield return null;
        }
        isFading = true;
        float InitialVolume = MusicFadeOut.volume;
        
        while (MusicFadeOut.volume > 0.0f)
        {
            MusicFadeOut.volume = MusicFadeOut.volume - InitialVolume * Time.deltaTime / fadeTime;
            yield return null;
        }

        // The source starts at volume 0, so it rises from silence up to 1.
        MusicFadeIn.Play();
        MusicFadeIn.volume = 0f;

        while (MusicFadeIn.volume < 1.0f)
        {
            MusicFadeIn.volume = MusicFadeIn.volume + Time.deltaTime / fadeTime;
            yield return null;
        }

        MusicFadeOut.Stop();
        isFading = false;
    }
}
