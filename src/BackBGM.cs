/*
 * Switches the background music between two clips, remembers the choice under the "BGM"
 * PlayerPrefs key, and labels it in a UI text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BackBGM : MonoBehaviour {
    AudioSource SoundBgm;

    public AudioClip bgm1;
    public AudioClip bgm2;
    int BgmIdx;

    public Text BgmText;
    static BackBGM _instance = null;
    //인스턴스화
    public static BackBGM Instance
    {
        get
        {
            if (_instance == null)
            {
                Debug.Log("BackBGM == null");
            }
            return _instance;
        }
    }
    void Awake()
    {
        _instance = this;
    }
    // Use this for initialization
    void Start () {
        BgmIdx = PlayerPrefs.GetInt("BGM", 0);
        SoundBgm = GetComponent<AudioSource>();
        BgmUpdate();	
	}
    public void BgmChange()
    {
        // Cycles 0 → 1 → 0, and the new index is saved immediately so the next Start restores it.
        BgmIdx++;
        if (BgmIdx >= 2)
        {
            BgmIdx = 0;
        }
        PlayerPrefs.SetInt("BGM", BgmIdx);
        PlayerPrefs.Save();
        BgmUpdate();
    }
    void BgmUpdate()
    {
        // Any stored value other than 0 selects bgm2, and the chosen clip plays again from its
        // beginning.
        if (BgmIdx == 0)
        {
            SoundBgm.Stop();
            SoundBgm.clip = bgm1;
            BgmText.text = "[bgm1]";
            SoundBgm.Play();
        }
        else
        {
            SoundBgm.Stop();
            SoundBgm.clip = bgm2;
            BgmText.text = "[bgm2]";
            SoundBgm.Play();
        }
    }
}
