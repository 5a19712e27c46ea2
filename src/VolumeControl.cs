/*
 * Restores and saves two volumes: music on this object's AudioSource under "CurVol" and the global
 * AudioListener volume under "Sound", both defaulting to 1. Sliders are set from the saved values
 * on Awake, and their values are written back every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeControl : MonoBehaviour
{
    public Slider MusicSlider;
    public Slider soundSlider;
    private void Awake()
    {
       
            GetComponent<AudioSource>().Play();
       
        // The music volume is restored only when a music slider is assigned; otherwise the
        // AudioSource keeps its own volume.
        if (MusicSlider)
        {
            GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("CurVol", 1);
            MusicSlider.value = GetComponent<AudioSource>().volume;
           
        }
        else
        {
            Debug.Log("No Slider Dectected");
        }
        if (soundSlider)
        {
            AudioListener.volume = PlayerPrefs.GetFloat("Sound", 1);
            soundSlider.value = AudioListener.volume;


        }
      
    }

    private void Update()
    { 
        if (MusicSlider)
        {
            // Runs every frame, so PlayerPrefs is written even when the slider has not moved.
            VolumControl(MusicSlider.value);
        }
      if(soundSlider)
        {
            SoundControl(soundSlider.value);
        }

    }

 public void VolumControl(float volumControl)
    {
        GetComponent<AudioSource>().volume = volumControl;
       PlayerPrefs.SetFloat("CurVol", volumControl);
    }
    public void SoundControl(float SoundControl)
    {
        AudioListener.volume = SoundControl;
        PlayerPrefs.SetFloat("Sound", SoundControl);
    }
    private void OnApplicationQuit()
    {
        // Stores both volumes again on quit and saves them to disk.
        PlayerPrefs.SetFloat("CurVol", GetComponent<AudioSource>().volume);
        PlayerPrefs.Save();
        PlayerPrefs.SetFloat("Sound", AudioListener.volume);
        PlayerPrefs.Save();
        PlayerPrefs.Save();


    }

}
