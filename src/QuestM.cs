/*
 * Runs the quest panel: two one-time quests plus four count quests whose progress and targets
 * persist in PlayerPrefs. The one-time quests store a state (0 locked, 1 claimable, 2 claimed) and
 * tint their buttons gray, white or yellow to match. Each count quest compares a counter read from
 * DataM or GM against its stored target, shows it as text and a slider ratio, and raises the
 * target when claimed. Awake publishes the singleton, Start loads the prefs, and QuestInit must be
 * called separately to refresh the count quests. Each claim goes through QuestRuby, which spawns a
 * ruby and credits GM after a delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class QuestM : MonoBehaviour
{
    /// <summary>
    /// Prefab spawned once per reward payout.
    /// </summary>
    public GameObject RubyObj;
    /// <summary>
    /// Holds only the most recently spawned ruby; each payout overwrites it.
    /// </summary>
    private GameObject ruby;

    public Button FirstItemQuestButton;
    public Button FirstDrillQuestButton;
    public Slider ItemGetNumSlider;
    public Text ItemGetNumText;
    public Button ItemGetNumButton;
    public Slider BoxGetNumSlider;
    public Text BoxGetNumText;
    public Button BoxGetNumButton;
    public Slider GiftGetNumSlider;
    public Text GiftGetNumText;
    public Button GiftGetNumButton;
    public Slider ItemRoyalGetNumSlider;
    public Text ItemRoyalGetNumText;
    public Button ItemRoyalGetNumButton;

    static private QuestM _instance = null;

    /// <summary>
    /// The first two fields hold quest states 0, 1 or 2. The other four hold the current target
    /// counts.
    /// </summary>
    private int FirstItemQuest;
    private int FirstDrillQuest;
    private int ItemGetNumQuest;
    private int BoxGetNumQuest;
    private int GiftGetNumQuest;
    private int ItemRoyalGetNumQuest;

    /// <summary>
    /// Logs and still returns null if no QuestM has run Awake yet.
    /// </summary>
    static public QuestM Instance
    {
        get
        {
            if (_instance == null)
                Debug.Log("GM == null");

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
        // A missing key reads as 0, so on a first run both one-time quests start locked.
        FirstItemQuest = PlayerPrefs.GetInt("FIQ", 0);
        FirstDrillQuest = PlayerPrefs.GetInt("FDQ", 0);

        // Every count quest starts with a target of 10 until a claim raises and saves it.
        ItemGetNumQuest = PlayerPrefs.GetInt("IGNQ", 10);
        BoxGetNumQuest = PlayerPrefs.GetInt("BGNQ", 10);
        GiftGetNumQuest = PlayerPrefs.GetInt("GGNQ", 10);
        ItemRoyalGetNumQuest = PlayerPrefs.GetInt("IRGNQ", 10);

        // This must run after the fields above are loaded. It reads DataM.Instance and
        // GM.Instance, so both must exist by this Start.
        FirstQuestInit();
    }

    /// <summary>
    /// Start does not call this, so the count-quest text and sliders stay unset until another
    /// script calls it.
    /// </summary>
    public void QuestInit()
    {
        ItemGetNumQuestInit();
        BoxGetNumQuestInit();
        GiftGetNumQuestInit();
        ItemRoyalGetNumQuestInit();
    }
    /// <summary>
    /// Only states 0, 1 and 2 change the buttons; any other stored value leaves them as they are.
    /// </summary>
    void FirstQuestInit()
    {
        if (FirstItemQuest == 0)
        {
            FirstItemQuestButton.GetComponent<Image>().color = Color.gray;
        }
        else if (FirstItemQuest == 1)
        {
            FirstItemQuestButton.GetComponent<Image>().color = Color.white;
        }
        else if (FirstItemQuest == 2)
        {
            FirstItemQuestButton.GetComponent<Image>().color = Color.yellow;
            FirstItemQuestButton.enabled = false;
        }

        if (FirstDrillQuest == 0)
        {
            FirstDrillQuestButton.GetComponent<Image>().color = Color.gray;
        }
        else if (FirstDrillQuest == 1)
        {
            FirstDrillQuestButton.GetComponent<Image>().color = Color.white;
        }
        else if (FirstDrillQuest == 2)
        {
            FirstDrillQuestButton.GetComponent<Image>().color = Color.yellow;
            FirstDrillQuestButton.enabled = false;
        }


        // Only a locked quest is promoted, so a claimed quest is never reset. The FirstItemQuest
        // field stays 0; the claim buttons read PlayerPrefs instead.
        if (FirstItemQuest == 0 && DataM.Instance.isGameFirst == 1)
        {
            PlayerPrefs.SetInt("FIQ", 1);
            PlayerPrefs.Save();
            FirstItemQuestButton.GetComponent<Image>().color = Color.white;
        }


        // Unlocks once any drill beyond type 0 is owned, by the same rule: only from state 0, and
        // saved to prefs only.
        if (FirstDrillQuest == 0 && GM.Instance.DrillTypeMax >= 1)
        {
            PlayerPrefs.SetInt("FDQ", 1);
            PlayerPrefs.Save();
            FirstDrillQuestButton.GetComponent<Image>().color = Color.white;
        }
    }

    /// <summary>
    /// Reads PlayerPrefs rather than the field, because unlocking here and in FirstItemQussSuccess
    /// writes only the pref. A claim pays 5 rubies and moves the quest to state 2 permanently.
    /// </summary>
    public void Btn_FirstItemQuest()
    {
        // A locked (0) or claimed (2) quest pays nothing.
        if (PlayerPrefs.GetInt("FIQ", 0) != 1)
        {
            return;
        }
        QuestRuby(5);
        PlayerPrefs.SetInt("FIQ", 2);
        PlayerPrefs.Save();
        FirstItemQuestButton.GetComponent<Image>().color = Color.yellow;
        FirstItemQuestButton.enabled = false;
    }

    public void Btn_FirstDrillQuest()
    {
        // A locked (0) or claimed (2) quest pays nothing.
        if (PlayerPrefs.GetInt("FDQ", 0) != 1)
        {
            return;
        }
        QuestRuby(5);
        PlayerPrefs.SetInt("FDQ", 2);
        PlayerPrefs.Save();
        FirstDrillQuestButton.GetComponent<Image>().color = Color.yellow;
        FirstDrillQuestButton.enabled = false;
    }
    /// <summary>
    /// Sets the quest claimable from outside the panel without checking its current state. The
    /// payout still happens only through the button.
    /// </summary>
    public void FirstItemQussSuccess()
    {
        PlayerPrefs.SetInt("FIQ", 1);
        PlayerPrefs.Save();
        FirstItemQuestButton.GetComponent<Image>().color = Color.white;
    }
    public void FirstDrillQussSuccess()
    {
        PlayerPrefs.SetInt("FDQ", 1);
        PlayerPrefs.Save();
        FirstDrillQuestButton.GetComponent<Image>().color = Color.white;
    }
    /// <summary>
    /// Progress is HasItem divided by the target. For example, 7 items against 10 shows "7 / 10"
    /// and a slider value of 0.7. Below the target the button is left as it was.
    /// </summary>
    void ItemGetNumQuestInit()
    {
        ItemGetNumText.text = string.Format("{0} / {1}", DataM.Instance.HasItem, ItemGetNumQuest);
        ItemGetNumSlider.value = (float)DataM.Instance.HasItem / (float)ItemGetNumQuest;
        if (ItemGetNumSlider.value >= 1)
        {
            ItemGetNumButton.GetComponent<Image>().color = Color.white;
            ItemGetNumButton.enabled = true;
        }

    }
    /// <summary>
    /// The claim pays 5 and adds 10 to the target, then redraws. The second check re-enables the
    /// button if the counter still covers the new target. For example, with 25 items, the target
    /// goes from 10 to 20, the ratio is 1.25, and the button turns white for another claim.
    /// </summary>
    public void Btn_ItemGetNumQuest()
    {
        if (ItemGetNumSlider.value >= 1)
        {
            ItemGetNumButton.enabled = false;
            ItemGetNumButton.GetComponent<Image>().color = Color.yellow;
            QuestRuby(5);
            ItemGetNumQuest += 10;

            PlayerPrefs.SetInt("IGNQ", ItemGetNumQuest);
            PlayerPrefs.Save();
            ItemGetNumText.text = string.Format("{0} / {1}", DataM.Instance.HasItem, ItemGetNumQuest);
            ItemGetNumSlider.value = (float)DataM.Instance.HasItem / (float)ItemGetNumQuest;
        }
        if (ItemGetNumSlider.value >= 1)
        {
            ItemGetNumButton.GetComponent<Image>().color = Color.white;
            ItemGetNumButton.enabled = true;
        }
    }
    /// <summary>
    /// Progress counts boxes dug, from GM.BoxDigNum.
    /// </summary>
    void BoxGetNumQuestInit()
    {
        BoxGetNumText.text = string.Format("{0} / {1}", GM.Instance.BoxDigNum, BoxGetNumQuest);
        BoxGetNumSlider.value = (float)GM.Instance.BoxDigNum / (float)BoxGetNumQuest;
        if (BoxGetNumSlider.value >= 1)
        {
            BoxGetNumButton.GetComponent<Image>().color = Color.white;
            BoxGetNumButton.enabled = true;
        }
    }
    /// <summary>
    /// The target grows by 1.7 and is truncated to an int: 10 becomes 17, then 28 (from 28.9), then
    /// 47. Each claim pays 10 rubies.
    /// </summary>
    public void Btn_BoxGetNumQuest()
    {
        if (BoxGetNumSlider.value >= 1)
        {
            BoxGetNumButton.enabled = false;
            BoxGetNumButton.GetComponent<Image>().color = Color.yellow;
            QuestRuby(10);
            BoxGetNumQuest = (int)(BoxGetNumQuest * 1.7f);

            PlayerPrefs.SetInt("BGNQ", BoxGetNumQuest);
            PlayerPrefs.Save();
            BoxGetNumText.text = string.Format("{0} / {1}", GM.Instance.BoxDigNum, BoxGetNumQuest);
            BoxGetNumSlider.value = (float)GM.Instance.BoxDigNum / (float)BoxGetNumQuest;
        }
        if (BoxGetNumSlider.value >= 1)
        {
            BoxGetNumButton.GetComponent<Image>().color = Color.white;
            BoxGetNumButton.enabled = true;
        }
    }
    /// <summary>
    /// Progress counts gifts opened, from GM.GiftOpenNum.
    /// </summary>
    void GiftGetNumQuestInit()
    {
        GiftGetNumText.text = string.Format("{0} / {1}", GM.Instance.GiftOpenNum, GiftGetNumQuest);
        GiftGetNumSlider.value = (float)GM.Instance.GiftOpenNum / (float)GiftGetNumQuest;
        if (GiftGetNumSlider.value >= 1)
        {
            GiftGetNumButton.GetComponent<Image>().color = Color.white;
            GiftGetNumButton.enabled = true;
        }
    }
    /// <summary>
    /// The target grows by 1.8 and is truncated: 10 becomes 18, then 32 (from 32.4). Each claim
    /// pays 10.
    /// </summary>
    public void Btn_GiftGetNumQuest()
    {
        if (GiftGetNumSlider.value >= 1)
        {
            GiftGetNumButton.enabled = false;
            GiftGetNumButton.GetComponent<Image>().color = Color.yellow;
            QuestRuby(10);
            GiftGetNumQuest = (int)(GiftGetNumQuest * 1.8f);

            PlayerPrefs.SetInt("GGNQ", GiftGetNumQuest);
            PlayerPrefs.Save();
            GiftGetNumText.text = string.Format("{0} / {1}", GM.Instance.GiftOpenNum, GiftGetNumQuest);
            GiftGetNumSlider.value = (float)GM.Instance.GiftOpenNum / (float)GiftGetNumQuest;
        }
        if (GiftGetNumSlider.value >= 1)
        {
            GiftGetNumButton.GetComponent<Image>().color = Color.white;
            GiftGetNumButton.enabled = true;
        }
    }

    /// <summary>
    /// Progress counts royal boxes opened, from GM.ItemRoyalOpenNum.
    /// </summary>
    void ItemRoyalGetNumQuestInit()
    {
        ItemRoyalGetNumText.text = string.Format("{0} / {1}", GM.Instance.ItemRoyalOpenNum, ItemRoyalGetNumQuest);
        ItemRoyalGetNumSlider.value = (float)GM.Instance.ItemRoyalOpenNum / (float)ItemRoyalGetNumQuest;
        if (ItemRoyalGetNumSlider.value >= 1)
        {
            ItemRoyalGetNumButton.GetComponent<Image>().color = Color.white;
            ItemRoyalGetNumButton.enabled = true;
        }
    }
    /// <summary>
    /// Uses the same 1.8 growth and 10-ruby payout as the gift quest, saved under IRGNQ.
    /// </summary>
    public void Btn_ItemRoyalGetNumQuest()
    {
        if (ItemRoyalGetNumSlider.value >= 1)
        {
            ItemRoyalGetNumButton.enabled = false;
            ItemRoyalGetNumButton.GetComponent<Image>().color = Color.yellow;
            QuestRuby(10);
            ItemRoyalGetNumQuest = (int)(ItemRoyalGetNumQuest * 1.8f);

            PlayerPrefs.SetInt("IRGNQ", ItemRoyalGetNumQuest);
            PlayerPrefs.Save();
            ItemRoyalGetNumText.text = string.Format("{0} / {1}", GM.Instance.ItemRoyalOpenNum, ItemRoyalGetNumQuest);
            ItemRoyalGetNumSlider.value = (float)GM.Instance.ItemRoyalOpenNum / (float)ItemRoyalGetNumQuest;
        }
        if (ItemRoyalGetNumSlider.value >= 1)
        {
            ItemRoyalGetNumButton.GetComponent<Image>().color = Color.white;
            ItemRoyalGetNumButton.enabled = true;
        }
    }
    /// <summary>
    /// The ruby is only a visual at the origin, scaled by 1.3. The amount is credited later by the
    /// coroutine below.
    /// </summary>
    void QuestRuby(int n)
    {
        ruby = Instantiate(RubyObj, new Vector3(0f, 0f, 0f), Quaternion.identity);
        ruby.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        StartCoroutine(rubyC(n));
    }
    /// <summary>
    /// The 1.2 s wait equals the 0.5 s pause plus the 0.7 s flight in RubyCtrl.Move. The credit
    /// runs on this component's coroutine, so it lands only if this object stays active that long.
    /// </summary>
    IEnumerator rubyC(int n)
    {
        yield return new WaitForSeconds(1.2f);
        GM.Instance.RubyUpdata(n);
    }
}
