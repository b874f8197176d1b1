/*
 * Singleton that mutes or unmutes all audio through AudioListener.volume. This acts globally,
 * unlike the per-source volume in SoundClick and SoundDig.
 */
using UnityEngine;

public class SoundM : MonoBehaviour
{
    static private SoundM _instance = null;

    static public SoundM Instance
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

    public void SoundOFF()
    {
        AudioListener.volume = 0f;
    }

    public void SoundON()
    {
        AudioListener.volume = 1f;
    }
}
