/*
 * Singleton around this object's AudioSource for button clicks. Muting sets the volume to 0
 * without stopping playback. The source is fetched in Start, so it is unset until then.
 */
using UnityEngine;

public class SoundClick : MonoBehaviour
{
    static private SoundClick _instance = null;

    private AudioSource Sound;
    static public SoundClick Instance
    {
        get
        {
            if (_instance == null)
                Debug.Log("SoundM == null");

            return _instance;
        }
    }

    void Awake()
    {

        _instance = this;
    }
    // Use this for initialization
    void Start()
    {
        Sound = GetComponent<AudioSource>();
    }

    public void BtnClickSound()
    {
        Sound.Play();
    }

    public void SoundOff()
    {
        Sound.volume = 0f;
    }
    public void SoundOn()
    {
        Sound.volume = 1f;
    }
}
