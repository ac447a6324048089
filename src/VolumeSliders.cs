/*
 * Turns 0 to 1 UI slider values into decibel levels for six exposed parameters on one AudioMixer.
 * Every method uses the same log mapping, clamped at -80 dB.
 */
using UnityEngine.Audio;
using UnityEngine;

public class VolumeSliders : MonoBehaviour
{
    /// <summary>
    /// The string names passed to SetFloat must be exposed on this mixer. SetFloat returns false
    /// and changes nothing when a name is not exposed.
    /// </summary>
    [Tooltip("Audio Mixer que controla el sonido del juego")]
    [SerializeField] private AudioMixer audioMixer;

    public void Start()
    {
        
    }

    public void ChangeMusicVolume (float sliderValue)
    {
        // Log10 times 80 gives 0 dB at slider 1 and -80 dB at 0.1. Values below 0.1, 0 included, stay
        // at -80 dB, the mixer's floor.
        audioMixer.SetFloat("MusicVol", Mathf.Max(Mathf.Log10(sliderValue) * 80, -80));
    }

    public void ChangeAmbientVolume (float sliderValue)
    {
        // The same mapping as music applies here. A slider value of 0.5 gives log10(0.5) × 80,
        // about -24 dB.
        audioMixer.SetFloat("AmbientVol", Mathf.Max(Mathf.Log10(sliderValue) * 80, -80));
    }

    public void ChangePickUpVolume(float sliderValue)
    {
        audioMixer.SetFloat("PickUpVol", Mathf.Max(Mathf.Log10(sliderValue) * 80, -80));
    }

    public void ChangePushPullVolume(float sliderValue)
    {
        audioMixer.SetFloat("PushPullVol", Mathf.Max(Mathf.Log10(sliderValue) * 80, -80));
    }

    public void ChangeSoulPickUpVolume(float sliderValue)
    {
        audioMixer.SetFloat("SoulPickUpVol", Mathf.Max(Mathf.Log10(sliderValue) * 80, -80));
    }

    public void ChangeStepfootsVolume(float sliderValue)
    {
        // Each method writes a single mixer parameter, so a slider only needs to call the method
        // for its own group.
        audioMixer.SetFloat("StepfootsVol", Mathf.Max(Mathf.Log10(sliderValue) * 80, -80));
    }


}
