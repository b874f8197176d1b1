/*
 * Selects one of three backgrounds and scrolls the scene upward while drilling. Each move step
 * raises the first backdrop, the active QuadBackCtrl layer and three recycled hole sprites by 0.5
 * units. The holes take turns being placed back below the view so they read as a continuous shaft.
 * The chosen background index is stored through EncryptedPlayerPrefs, whose keys are assigned in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BackgroundCtrl : MonoBehaviour {
    public int BackIdx;
    int BackIdxMAX = 2;
    string[] BackName;

    public GameObject FirstBack;
    SpriteRenderer sr;
    public GameObject[] QuadBack;
    QuadBackCtrl QuadBackInst;
    public Sprite[] BGFirst;

    public GameObject[] Hole;
    int NowHole;

    float Y0;
    float H0;
    float H1;
    float H2;

    public Text BackNameText;

    static BackgroundCtrl _instance = null;
    //인스턴스화
    public static BackgroundCtrl Instance
    {
        get
        {
            if (_instance == null)
            {
                Debug.Log("BackgroundCtrl == null");
            }
            return _instance;
        }
    }
    void Awake()
    {
        _instance = this;
        // Assigned in Awake so the keys are in place before any Start, this one included, reads or
        // writes EncryptedPlayerPrefs.
        EncryptedPlayerPrefs.keys = new string[3];
        EncryptedPlayerPrefs.keys[0] = "KEY_PLACEHOLDER_1";
        EncryptedPlayerPrefs.keys[1] = "KEY_PLACEHOLDER_2";
        EncryptedPlayerPrefs.keys[2] = "KEY_PLACEHOLDER_3";
    }
    // Use this for initialization
    void Start () {
        sr = FirstBack.GetComponent<SpriteRenderer>();
        // BackName, BGFirst and QuadBack are all indexed by BackIdx (0 to 2), so each needs at
        // least three entries.
        BackName = new string[3] { "하늘 땅", "바닷 속", "광 산" };
        BackIdx = EncryptedPlayerPrefs.GetInt("NowB",0);
        // BackChange must run before btnBackInit, because it caches the QuadBackCtrl that
        // btnBackInit calls.
        BackChange();
        btnBackInit();
        HoleInit();
    }
    public void BackIdxChange()
    {
        BackIdx++;
        // BackIdxMAX is inclusive, so the index cycles 0 → 1 → 2 → 0.
        if(BackIdx > BackIdxMAX)
        {
            BackIdx = 0;
        }
        EncryptedPlayerPrefs.SetInt("NowB", BackIdx);
        BackChange();
        btnBackInit();
    }
    public void BackChange()  
    {
        BackNameText.text = "[" + BackName[BackIdx] + "]";
        sr.sprite = BGFirst[BackIdx];
        QuadBack[0].SetActive(false);
        QuadBack[1].SetActive(false);
        QuadBack[2].SetActive(false);
        QuadBack[BackIdx].SetActive(true);
        QuadBackInst = QuadBack[BackIdx].GetComponent<QuadBackCtrl>();
    }

    public void btnBackMove()
    {
        if (GM.isDrillDig)
        {
                Y0 += 0.5f;
                // Killing the running tween lets rapid steps retarget to the newest Y0 instead of
                // stacking moves.
                FirstBack.transform.DOKill(false);
                FirstBack.transform.DOMove(new Vector3(0f, Y0, 0f), 0.1f, false).SetEase(Ease.InQuad);
                if (FirstBack.activeSelf)
                {
                    // Reads the backdrop's current position, which lags behind the 0.1 s tween, so
                    // it is hidden on the first step after it has actually passed y = 15 (about 30
                    // steps from 0).
                    if (FirstBack.transform.position.y > 15f)
                    {
                        FirstBack.SetActive(false);
                    }
                }
                QuadBackInst.BackgroundMove();
                HoleReturn();
                HoleMove();
        }
    }
    public void btnBackMove10()
    {
        if (GM.isDrillDig)
        {
                Y0 += 0.5f;
                FirstBack.transform.DOKill(false);
                FirstBack.transform.DOMove(new Vector3(0f, Y0, 0f), 0.1f, false).SetEase(Ease.InQuad);
                if (FirstBack.activeSelf)
                {
                    if (FirstBack.transform.position.y > 15f)
                    {
                        FirstBack.SetActive(false);
                    }
                }
                QuadBackInst.BackgroundMove();
                HoleReturn();
                HoleMove();
        }
    }
    public void btnBackInit()
    {
        FirstBack.SetActive(true);
        FirstBack.transform.position = new Vector3(0f, 0f, 0f);
        Y0 = 0f;
        QuadBack[BackIdx].SetActive(true);
        QuadBackInst.BackgroundInit();
        HoleInit();
    }
    void HoleInit()
    {
        NowHole = 0;
        Hole[0].SetActive(true);
        Hole[0].transform.position = new Vector3(0f,-4.5f,0f);
        Hole[1].transform.position = new Vector3(0f, -20f, 0f);
        Hole[2].transform.position = new Vector3(0f, -40f, 0f);
        H0 = -4.5f;
        H1 = -20f;
        H2 = -40f;
    }
    void HoleMove()
    {
        H0 += 0.5f;
        H1 += 0.5f;
        H2 += 0.5f;

        Hole[0].transform.DOMove(new Vector3(0f, H0, 0f), 0.1f, false).SetEase(Ease.InQuad);
        Hole[1].transform.DOMove(new Vector3(0f, H1, 0f), 0.1f, false).SetEase(Ease.InQuad);
        Hole[2].transform.DOMove(new Vector3(0f, H2, 0f), 0.1f, false).SetEase(Ease.InQuad);
    }
    /// <summary>
    /// Once the current hole reaches y ≥ 4, the next hole is moved to y = -4 and becomes current,
    /// giving the order 0, 1, 2, 1, 2, … Hole 0 is switched off after its first pass. Each moved
    /// hole's target is reset as well, or the next HoleMove would tween it back toward its old
    /// target. Example: hole 0 starts with target -4.5, which reaches 4 after 17 steps (-4.5 + 17 ×
    /// 0.5).
    /// </summary>
    void HoleReturn()
    {
        if (NowHole == 0)
        {
            if(Hole[0].transform.position.y >=4f)
            {
                NowHole = 1;
                Hole[1].transform.position = new Vector3(0f, -4f, 0f);
                H1 = -4f;
            }
        }
        else if (NowHole == 1)
        {
            if (Hole[1].transform.position.y >= 4f)
            {
                NowHole = 2;
                Hole[2].transform.position = new Vector3(0f, -4f, 0f);
                H2 = -4f;
                Hole[0].SetActive(false);
            }
        }
        else if (NowHole == 2)
        {
            if (Hole[2].transform.position.y >= 4f)
            {
                NowHole = 1;
                Hole[1].transform.position = new Vector3(0f, -4f, 0f);
                H1 = -4f;
            }
        }
    }
}
