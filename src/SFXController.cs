using System.Collections;
using UnityEngine;

public class SFXController : MonoBehaviour
{
    public AudioClip[] footstepFiles = new AudioClip[4];
    public AudioClip pickUp;
    public AudioClip pickUpSpectral;
    public AudioClip PushPullEnd;
    public AudioClip PushPullStart;
    public AudioSource AmbientNormal, AmbientSpectral, footstepAS, pickUpAS, pushPullAS, spectralPickUpAS;
    private bool isFading;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayFootstepSFX()
    {
        // The int overload of Random.Range excludes its upper bound, so this gives 0 to 3 and
        // footstepFiles needs at least four clips.
        int RdmIndex = Random.Range(0, 4);
        footstepAS.PlayOneShot(footstepFiles[RdmIndex]);
    }

    /// <summary>
    /// 1 plays the normal pickup and 2 the spectral one. Any other value plays nothing.
    /// </summary>
    public void PlayPickUpSFX(int pickUpType)
    {
        if (pickUpType == 1)
        {
            pickUpAS.PlayOneShot(pickUp);
        }
        else if (pickUpType == 2)
        {
            spectralPickUpAS.PlayOneShot(pickUpSpectral);
        }
    }

    /// <summary>
    /// Switches to whichever ambient track is not playing, one loop pass a frame. If neither is playing,
    /// nothing happens. A change started while another runs waits for it to end.
    /// </summary>
    public IEnumerator ChangeAmbient(float FadeTime)
    {
        while (isFading)
        {
            yield return null;
        }
        isFading = true;
        if (AmbientNormal.isPlaying)
        {
            float InitialVolume = AmbientNormal.volume;

            while (AmbientNormal.volume > 0.0f)
            {
                // Each pass removes the same fraction of the starting volume, so the loop ends
                // after about FadeTime / deltaTime frames.
                AmbientNormal.volume = AmbientNormal.volume - InitialVolume * Time.deltaTime / FadeTime;
                yield return null;
            }

            AmbientSpectral.Play();
            // Set after Play so the spectral track starts from silence and rises to 1.
            AmbientSpectral.volume = 0f;

            while (AmbientSpectral.volume < 1.0f)
            {
                AmbientSpectral.volume = AmbientSpectral.volume + Time.deltaTime / FadeTime;
                yield return null;
            }

            AmbientNormal.Stop();
        }

        else if (AmbientSpectral.isPlaying)
        {
            float InitialVolume = AmbientSpectral.volume;

            while (AmbientSpectral.volume > 0.0f)
            {
                AmbientSpectral.volume = AmbientSpectral.volume - InitialVolume * Time.deltaTime / FadeTime;
                yield return null;
            }

            AmbientNormal.Play();
            AmbientNormal.volume = 0f;

            while (AmbientNormal.volume < 1.0f)
            {
                AmbientNormal.volume = AmbientNormal.volume + Time.deltaTime / FadeTime;
                yield return null;
            }

            AmbientSpectral.Stop();
        }
        isFading = false;
    }
}
