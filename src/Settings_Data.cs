/*
 * Restores saved settings when the scene starts and records later choices. Start reads PlayerPrefs
 * keys for sound, music, quality, control scheme and distance, then applies them to the quality
 * level, two audio sources, the indicator objects and the slider. The public setters only write
 * PlayerPrefs. Training is polled every frame by Update; the other choices reach these objects
 * only when Start runs again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings_Data : MonoBehaviour
{
    public GameObject Sound_Off;
    public GameObject Sound_On;

    public GameObject Music_Off;
    public GameObject Music_On;
    public GameObject Training_Off;
    public GameObject Training_On;

    public GameObject Tilt;
    public GameObject Wheel;
    public GameObject Arrow;

    public Slider Distance_Slider_Val;

    public GameObject LowIMG;
    public GameObject MidIMG;
    public GameObject HighIMG;
    public GameObject UltraIMG;


    public AudioSource FromMainCam;            //SoundCheck From Main Camera

    void Start()
    {
        // GetInt returns 0 for a missing key, so on a first run sound, music and training default
        // to on (1), and the flag keeps later choices from being overwritten.
        if (PlayerPrefs.GetInt("FrstTimeLoad") == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
            PlayerPrefs.SetInt("Music", 1);
            PlayerPrefs.SetInt("Training", 1);

            PlayerPrefs.SetInt("FrstTimeLoad", 1);
        }

        // Only stored values 0, 1, 3 and 5 change the level, and true also applies the expensive
        // changes. A missing key gives 0, and a value such as 2 leaves the current level in place.
        if (PlayerPrefs.GetInt("Quality") == 0)
            QualitySettings.SetQualityLevel(0, true);

        if (PlayerPrefs.GetInt("Quality") == 1)
            QualitySettings.SetQualityLevel(1, true);

        if (PlayerPrefs.GetInt("Quality") == 3)
            QualitySettings.SetQualityLevel(3, true);

        if (PlayerPrefs.GetInt("Quality") == 5)
            QualitySettings.SetQualityLevel(5, true);

        // Each branch activates only its own indicator and never hides the other. A value other
        // than 0 or 1 leaves both the indicators and the audio source unchanged.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            Sound_Off.SetActive(true);
            FromMainCam.enabled = false;                //SoundCheck From Main Camera
        }

        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            Sound_On.SetActive(true);
            FromMainCam.enabled = true;                 //SoundCheck From Main Camera
        }

        if (PlayerPrefs.GetInt("Music") == 0)
        {
            Music_Off.SetActive(true);
            // Music is switched through the audio source held by the GoogleMobileAdsDemoScript
            // singleton, whose Instance must already be set here.
            GoogleMobileAdsDemoScript.Instance.CanVs_AudioSource.enabled = false;
        }

        if (PlayerPrefs.GetInt("Music") == 1)
        {
            Music_On.SetActive(true);
            GoogleMobileAdsDemoScript.Instance.CanVs_AudioSource.enabled = true;
        }

        // The codes are 1 for tilt, 0 for wheel and 2 for arrow. A missing key gives the wheel,
        // and any other value leaves all three as they are.
        if (PlayerPrefs.GetInt("CarController") == 1)
        {
            Tilt.SetActive(true);
            Wheel.SetActive(false);
            Arrow.SetActive(false);
        }

        if (PlayerPrefs.GetInt("CarController") == 0)
        {
            Tilt.SetActive(false);
            Wheel.SetActive(true);
            Arrow.SetActive(false);
        }

        if (PlayerPrefs.GetInt("CarController") == 2)
        {
            Tilt.SetActive(false);
            Wheel.SetActive(false);
            Arrow.SetActive(true);
        }

        // Quality icons follow the levels applied above: 0 is low, 1 mid, 3 high and 5 ultra. Any
        // other stored value changes none of them.
        if (PlayerPrefs.GetInt("Quality") == 0)
        {
            LowIMG.SetActive(true);
            MidIMG.SetActive(false);
            HighIMG.SetActive(false);
            UltraIMG.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Quality") == 1)
        {
            LowIMG.SetActive(false);
            MidIMG.SetActive(true);
            HighIMG.SetActive(false);
            UltraIMG.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Quality") == 3)
        {
            LowIMG.SetActive(false);
            MidIMG.SetActive(false);
            HighIMG.SetActive(true);
            UltraIMG.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Quality") == 5)
        {
            LowIMG.SetActive(false);
            MidIMG.SetActive(false);
            HighIMG.SetActive(false);
            UltraIMG.SetActive(true);
        }

        // A missing key reads as 0f, so the slider starts at 0 until Distance_Chnge stores a
        // value.
        Distance_Slider_Val.value = PlayerPrefs.GetFloat("Distance_Val");
    }

    void Update()
    {
        // The null checks allow either indicator to be unassigned, and a Training_Data call shows
        // up on the next frame.
        if ((PlayerPrefs.GetInt("Training") == 0) && Training_Off && (!Training_Off.activeSelf))
        {
            Training_Off.SetActive(true);
        }

        if ((PlayerPrefs.GetInt("Training") == 1) && Training_On && (!Training_On.activeSelf))
        {
            Training_On.SetActive(true);
        }
    }

    public void Sound_Data(int snd)
    {
        PlayerPrefs.SetInt("Sound", snd);
    }
    public void Music_Data(int mus)
    {
        PlayerPrefs.SetInt("Music", mus);
    }

    public void Training_Data(int Trng)
    {
        PlayerPrefs.SetInt("Training", Trng);
    }

    public void Distance_Chnge()
    {
        PlayerPrefs.SetFloat("Distance_Val", Distance_Slider_Val.value);
    }

    /// <summary>
    /// The value is stored unchecked, and the level is applied on the next Start.
    /// </summary>
    public void Texture_Quality(int qual)
    {
        PlayerPrefs.SetInt("Quality", qual);
    }

    public void SelectTilt()
    {
        PlayerPrefs.SetInt("CarController", 1);
    }

    public void SelectWheel()
    {
        PlayerPrefs.SetInt("CarController", 0);
    }

    public void SelectArrow()
    {
        PlayerPrefs.SetInt("CarController", 2);
    }
}
