/*
 * Runs the main digging scene as one instance, reached through Instance once Awake has set it.
 * Start loads the counts from PlayerPrefs and DataM, and each update method adds a change, saves
 * it and refreshes its text. A dig raises the depth up to the current drill's range, reactivates
 * debris and box objects from fixed rings, and may spawn a rare box. Upgrades spend rubies or need
 * a collected item, then save and reinitialize through DataM and LanguageM. Every refusal shows
 * the same timed warning.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Main game scene manager: digging, the key, ruby and rare key counts, drill upgrades and the
/// popups of the boxes.
/// </summary>
public class GM : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; reading Instance before that logs a message and returns null.
    /// </summary>
    private static GM _instance = null;

    public static GM Instance
    {
        get
        {
            if (_instance == null)
            {
                Debug.Log("GM == null");
            }
            return _instance;
        }
    }

    /// <summary>
    /// Being static, these values are not reset when a new GM is created and stay in place across
    /// scene loads.
    /// </summary>
    public static bool isDrillDig;
    public static int NowDrillType;
    public static bool isAutoBox;

    #region 보유
    [Header("HAVE")]
    public int KeyNum;
    public Text KeyText;
    public int RubyNum;
    public Text RubyText;
    public int RoyalKeyNum;
    public Text RoyalKeyText;
    public int HasBoxPiece;
    public Text HasBoxPieceText;
    public int BoxDigNum;
    public int GiftOpenNum;
    public int ItemRoyalOpenNum;
    #endregion

    #region 땅파기
    [Header("DIG")]
    public int Depth;
    public Text DepthText;
    public int DrillType;
    public int DrillTypeMax;
    public int KeyRate;
    public int BoxRate;
    public int RoyalBoxRate;
    public GameObject[] Box;
    /// <summary>
    /// BoxIdx and PieceIdx are positions in the box and piece rings and are not saved.
    /// </summary>
    int BoxIdx;
    public int boxTrueNum;
    public GameObject[] Piece;
    int PieceIdx;
    public GameObject RoyalBoxObj;
    public GameObject RoyalKeyObj;
    #endregion

    #region 팝업
    [Header("POPUP")]
    public Canvas ItemCanvas;
    public Canvas GrowCanvas;
    public Image FindImage;
    public Text FindText;
    public Text FindNeedText;
    public GameObject FirstDrillPanel;
    public Canvas RoyalCanvas;
    public Image RoyalImage;
    public Text RoyalText;
    public GameObject RoyalFail;

    public Image warningImage;
    public Text warningText;
    Coroutine WarningC;
    #endregion

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        // A new game starts with 10 keys, so the first box can be opened.
        KeyUpdata(PlayerPrefs.GetInt("KEY", 10));
        RubyUpdata(DataM.Instance.RubyGet());
        RoyalKeyUpdata(PlayerPrefs.GetInt("RKEY", 0));
        HasBoxPieceUpdate(PlayerPrefs.GetInt("HBP", 0));
        BoxDigNum = PlayerPrefs.GetInt("BDN", 0);
        GiftOpenNum = PlayerPrefs.GetInt("GON", 0);
        ItemRoyalOpenNum = PlayerPrefs.GetInt("IRON", 0);

        // The selected drill starts as the best drill owned, and DataM is initialized for that
        // drill.
        DrillTypeMax = DataM.Instance.DrillTypeMaxGet();
        DrillType = DrillTypeMax;
        NowDrillType = DrillType;
        DataM.Instance.DrillInit(DrillTypeMax);
        // Depth is not saved, so each load of the scene starts at 0 M.
        DepthText.text = Depth + "M";
    }

    #region 보유 개수

    /// <summary>
    /// Saves a count at once and shows it; returns the count.
    /// </summary>
    int CountSave(string key, int num, Text text)
    {
        // Each change is written to disk at once rather than only at quit.
        PlayerPrefs.SetInt(key, num);
        PlayerPrefs.Save();
        text.text = num.ToString();
        return num;
    }

    public void KeyUpdata(int n)
    {
        // Start passes the whole saved value as n and relies on KeyNum starting at 0: with nothing
        // saved, 0 + 10 gives 10 keys.
        KeyNum = CountSave("KEY", KeyNum + n, KeyText);
    }

    public void RubyUpdata(int n)
    {
        // Rubies are stored through DataM instead of a PlayerPrefs key of their own.
        RubyNum += n;
        DataM.Instance.RubySave(RubyNum);
        RubyText.text = RubyNum.ToString();
    }

    public void RoyalKeyUpdata(int n)
    {
        RoyalKeyNum = CountSave("RKEY", RoyalKeyNum + n, RoyalKeyText);
    }

    public void HasBoxPieceUpdate(int n)
    {
        HasBoxPiece = CountSave("HBP", HasBoxPiece + n, HasBoxPieceText);
    }

    /// <summary>
    /// Checks for a key before a box opens; an opened box is counted for the gift quest.
    /// </summary>
    public bool ItemOpen()
    {
        // This only checks that a key exists; no key is taken here.
        if (KeyNum <= 0)
        {
            if (LanguageM.Instance.isKorean == 1)
            {
                WarningText("열쇠가 부족합니다.");
            }
            else
            {
                WarningText("No enough keys.");
            }
            return false;
        }
        GiftOpenNum++;
        PlayerPrefs.SetInt("GON", GiftOpenNum);
        PlayerPrefs.Save();
        return true;
    }
    #endregion

    #region 땅파기
    public void BtnDig()
    {
        // The depth limit comes from the current drill.
        if (Depth < DataM.Instance.DrillRange[DrillType])
        {
            // With a drill range of 30, a dig at depth 29 reaches 30, and a dig at 30 is refused.
            isDrillDig = true;
            Depth++;
            DepthText.text = Depth + "M";
            SoundDig.Instance.BtnDigSound();
            PieceMake();
            BackgroundCtrl.Instance.btnBackMove();
            BoxMake();
            // Rare boxes come from drill 17, the Shield Drill, on.
            if (DrillType >= 17 && Random.Range(0, RoyalBoxRate) == 0)
            {
                // Integer Random.Range excludes its maximum, so with RoyalBoxRate 20 the draw is 0
                // about once in 20 digs; the box spawns at the origin.
                Instantiate(RoyalBoxObj, new Vector3(0f, 0f, 0f), Quaternion.identity);
            }
        }
        else
        {
            isDrillDig = false;
            if (LanguageM.Instance.isKorean == 1)
            {
                WarningText("깊이 한계에 도달했습니다.");
            }
            else
            {
                WarningText("Reached the depth limit.");
            }
        }
    }

    void PieceMake()
    {
        // The debris objects are reused in a ring.
        if (PieceIdx >= Piece.Length)
        {
            // Wrapping reuses the oldest piece: with 10 pieces, the 11th dig activates Piece[0]
            // again.
            PieceIdx = 0;
        }
        Piece[PieceIdx].SetActive(true);
        PieceIdx++;
    }

    void BoxMake()
    {
        // About one dig in BoxRate digs up a box, while a box of the ring is free; boxTrueNum counts
        // the boxes out, and BoxCtrl gives one back when it closes.
        if (boxTrueNum >= Box.Length || Random.Range(0, BoxRate) != 0)
        {
            return;
        }
        // The search needs at least one inactive box, which boxTrueNum below Box.Length stands
        // for; it starts from the last index used.
        while (Box[BoxIdx].activeSelf)
        {
            BoxIdx = (BoxIdx + 1) % Box.Length;
        }
        boxTrueNum++;
        Box[BoxIdx].SetActive(true);
    }

    public void BtnReplay()
    {
        // Replay resets only the depth and the background; the counts and the drill stay as they
        // are.
        Depth = 0;
        DepthText.text = Depth + "M";
        BackgroundCtrl.Instance.btnBackInit();
    }

    public void BtnAutoOpen()
    {
        isAutoBox = !isAutoBox;
    }
    #endregion

    #region 드릴 업그레이드
    public void BtnDrillUpRuby()
    {
        if (DrillLast())
        {
            return;
        }
        // The price is indexed by DrillTypeMax, the best drill owned, not by the selected
        // DrillType.
        if (RubyNum < DataM.Instance.DrillUpRuby[DrillTypeMax])
        {
            if (LanguageM.Instance.isKorean == 1)
            {
                WarningText("루비가 부족합니다.");
            }
            else
            {
                WarningText("No enough Ruby.");
            }
            return;
        }
        RubyUpdata(-DataM.Instance.DrillUpRuby[DrillTypeMax]);
        DrillUp();
    }

    public void BtnDrillUpItem()
    {
        if (DrillLast())
        {
            return;
        }
        // The needed item is the first of the current drill's five, the one LanguageM names.
        if (DataM.Instance.isItem[DrillTypeMax * 5] == false)
        {
            if (LanguageM.Instance.isKorean == 1)
            {
                WarningText("필요 수집품이 부족합니다.");
            }
            else
            {
                WarningText("No enough Need item.");
            }
            return;
        }
        // With DrillTypeMax 3 the needed item is isItem[15], and the item is not taken from the
        // collection.
        DrillUp();
    }

    bool DrillLast()
    {
        // With DrillNum 63 the last drill index is 62, so no upgrade goes past it.
        if (DrillTypeMax >= DataM.Instance.DrillNum - 1)
        {
            if (LanguageM.Instance.isKorean == 1)
            {
                WarningText("마지막 드릴입니다.");
            }
            else
            {
                WarningText("This is the last drill.");
            }
            return true;
        }
        return false;
    }

    void DrillUp()
    {
        // The first upgrade, from drill 0, completes the first-drill quest before the count rises.
        if (DrillTypeMax == 0)
        {
            QuestM.Instance.FirstDrillQussSuccess();
        }
        DrillTypeMax++;
        DrillType = DrillTypeMax;
        NowDrillType = DrillType;
        // The new maximum is saved before DataM and the labels are reinitialized for it.
        DataM.Instance.DrillTypeMax_Save(DrillTypeMax);
        DataM.Instance.DrillInit(DrillTypeMax);
        LanguageM.Instance.LanguageInit();
    }
    #endregion

    #region 상점
    /// <summary>
    /// 100 keys become one rare key; the flying key credits it when it lands.
    /// </summary>
    public void BtnChangeRoyalKey()
    {
        if (KeyNum < 100)
        {
            if (LanguageM.Instance.isKorean == 1)
            {
                WarningText("열쇠가 부족합니다.");
            }
            else
            {
                WarningText("No enough keys.");
            }
            return;
        }
        // The 100 keys are taken at once; the rare key object spawns at the origin.
        KeyUpdata(-100);
        Instantiate(RoyalKeyObj, new Vector3(0f, 0f, 0f), Quaternion.identity);
    }
    #endregion

    #region 팝업
    public void FirstDrillFun()
    {
        FirstDrillPanel.SetActive(true);
    }

    public void BtnFirstDrillOk()
    {
        FirstDrillPanel.SetActive(false);
    }

    public void BtnItemOk()
    {
        ItemCanvas.gameObject.SetActive(false);
        GrowCanvas.gameObject.SetActive(false);
    }

    /// <summary>
    /// A rare box gives its rare item with the item's chance in percent; a miss raises the chance.
    /// </summary>
    public void RoyalBoxOpen(int n)
    {
        // Every opened rare box is counted, whether the draw hits or misses.
        ItemRoyalOpenNum++;
        PlayerPrefs.SetInt("IRON", ItemRoyalOpenNum);
        PlayerPrefs.Save();

        RoyalCanvas.gameObject.SetActive(true);
        RoyalImage.sprite = DataM.Instance.ItemRoyalSprite[n];
        // The draw is 0 to 99, so a chance of 30 wins on draws 0 to 29, which is 30 in 100.
        if (Random.Range(0, 100) < DataM.Instance.ItemRoyalRange[n])
        {
            DataM.Instance.GetItemRoyal(n);
            RoyalImage.color = Color.white;
            RoyalFail.SetActive(false);
            if (LanguageM.Instance.isKorean == 1)
            {
                RoyalText.text = DataM.Instance.ItemRoyalName[n];
            }
            else
            {
                RoyalText.text = DataM.Instance.ItemRoyalNameEN[n];
            }
        }
        else
        {
            DataM.Instance.GetItemRoyalRange(n);
            RoyalImage.color = Color.black;
            RoyalFail.SetActive(true);
            // The text reads ItemRoyalRange after GetItemRoyalRange has been called for this item.
            RoyalText.text = DataM.Instance.ItemRoyalRange[n] + "%";
        }
    }

    public void BtnRoyalOk()
    {
        RoyalCanvas.gameObject.SetActive(false);
    }

    public void BtnMiniGame()
    {
        SceneManager.LoadScene("mini");
    }

    public void WarningText(string str)
    {
        warningText.text = str;
        warningImage.gameObject.SetActive(true);
        // A new warning restarts the 0.6 s timer.
        if (WarningC != null)
        {
            // Stopping the earlier timer keeps it from hiding the new message early.
            StopCoroutine(WarningC);
        }
        WarningC = StartCoroutine(WarningTextC());
    }

    IEnumerator WarningTextC()
    {
        yield return new WaitForSeconds(0.6f);
        warningImage.gameObject.SetActive(false);
    }
    #endregion
}
