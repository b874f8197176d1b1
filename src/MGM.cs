/*
 * Runs the mini-game menu scene: a ruby balance, a choice of representative drill, a drill-power
 * upgrade, a floor-by-floor digging race against an enemy drill, and three mini-games that each
 * have a five-minute cooldown. Start loads saved values from PlayerPrefs and DataM, draws the
 * drill and upgrade panels, restores each mini-game cooldown from the saved finish times, and
 * caches the enemy animators. After that, buttons open one mode at a time. Each mode hides
 * MiniMainPanel, runs coroutines that are started and stopped by name, and returns through an OK
 * or back button. Every ruby change goes through RubyUpdata, which also passes the new total to
 * DataM. The race and the mini-games share ScoreN, AddRuby and the coroutines on this one
 * component.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using System.Collections;
using System;
using System.Globalization;

public class MGM : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awakened MGM and read through Instance.
    /// </summary>
    private static MGM _instance = null;

    #region 데이터 클래스
    /// <summary>
    /// Last finish times of the three mini-games. They stay at the default DateTime until Get_time
    /// loads a saved string, so on a first run every cooldown counts as long expired.
    /// </summary>
    [Serializable]
    public class Data_Time
    {
        public DateTime Mini1Time;
        public DateTime Mini2Time;
        public DateTime Mini3Time;
    }
    /// <summary>
    /// Get_time replaces this object as a whole, and Set_time writes all three times back as one
    /// string after any mini-game ends.
    /// </summary>
    public Data_Time DT = new Data_Time();
    #endregion


    #region 공통
    /// <summary>
    /// Local copy of the ruby balance. Change it only through RubyUpdata so that DataM and RubyText
    /// stay in step with it.
    /// </summary>
    int RubyNum;
    public Text RubyText;
    #endregion

    public GameObject Drill;
    SpriteRenderer drillSR;
    public Text DrillName;
    /// <summary>
    /// Index of the chosen drill. Values below DataM.Instance.DrillNum select a regular drill;
    /// values from DrillNum up select hidden drill MainDrill - DrillNum. Saved under the key "MD".
    /// </summary>
    public int MainDrill;
    public GameObject MiniMainPanel;
    private DateTime NowTime;

    public  int EnemyDrill;
    /// <summary>
    /// Highest unlocked hidden drill index, or -1 when none is unlocked; saved under "HDTM". Hidden
    /// drill i counts as unlocked when i &lt;= this value.
    /// </summary>
    int HiddenDrillTypeMax;
    public Sprite[] HiddenDrillSprite;
    /// <summary>
    /// Parallel to HiddenDrillNameEN and HiddenDrillSprite: entry i in each array describes the
    /// same hidden drill.
    /// </summary>
    string[] HiddenDrillName;
    string[] HiddenDrillNameEN;
    public Image[] HiddenDrillImage;
    public Sprite[] HiddenPieceSprite;

    ShareM SHARE;

    private GameObject DataMObj;
    private GameObject ADObj;


    #region 메인게임
    [Header("MAIN")]
    public GameObject MainGamePanl;
    public int StageNum;
    public Text StageNameText;

    public Image MyDrillImage;
    public Image EnemyDrillImag;
    public Slider EnemySlider;

    /// <summary>
    /// Dig distance of the current floor. Both progress sliders divide by this value.
    /// </summary>
    public int Range;
    /// <summary>
    /// Enemy progress per 0.4 s tick; Btn_MainGameStart sets it to StageNum.
    /// </summary>
    public float Power;
    private int EnemyDigN;

    public Text MainSubText;
    public Button MyButton;
    public GameObject EnemyAniObj;

    Animator EnemyAni;
    Animator EnemyMoveAni;
    /// <summary>
    /// Enemy lead over the player in slider units, clamped in DrillMoveByEnemy.
    /// </summary>
    float Gap;

    public Slider MySlider;
    public float MyPower;
    private int MyDigN;
    /// <summary>
    /// Set by the first winning tap so that later taps cannot run the victory rewards a second
    /// time.
    /// </summary>
    private bool isVictory;
    public GameObject MyAni;
    public GameObject[] Mypieces;
    /// <summary>
    /// Round-robin cursor into Mypieces; it wraps back to 0 at 20.
    /// </summary>
    int MypiecesIdx;

    public GameObject[] Enemypieces;
    int EnemypiecesIdx;

    public Text MyPowerText;
    private int MyPowerNum;

    public GameObject GameOverPanel;
    public Text GameOverText;

    public GameObject RubyGetText;

    public GameObject NewDrillPanel; // 새로운 드릴 팻업
    public Image WhiteImage; // 흰색 이미지
    public Image NewDrillImage; // 새로운 드릴 이미지
    public Text NewDrillText; // 새로운 드릴 이름
    public Text NewDrillStageText; // x50층 돌파
    public Button NewDrillButton;


    public GameObject EnemyObj;
    public Image[] EnemyHole;
    /// <summary>
    /// Which of the two enemy hole images is currently the leading one. EnemyH0 and EnemyH1 hold
    /// the target heights of hole 0 and hole 1.
    /// </summary>
    private int EnemyNowHole;
    private float EnemyH1;
    private float EnemyH0;

    public GameObject MyObj;
    public Image[] Hole;
    /// <summary>
    /// Player counterpart of EnemyNowHole; H0 and H1 are the target heights of Hole[0] and Hole[1].
    /// </summary>
    int NowHole;
    private float H1;
    private float H0;

    // 드릴 선택 창
    private bool isDrillScroll;
    public GameObject DrillScroll;
    public GameObject DrillScrollHidden;
    public Text DrillScrollText; // 드릴 선택 버튼
    public Image DrillScrollButton; // 드릴 선택 버튼

    // 드릴 변경 용
    public Image[] DrillScrollImage;
    public Image[] HiddenDrillScrollImage;

    // 드릴 강화 용
    public Image[] NeedUpItemImage; // 드릴 강화 필요 수집품 이미지
    /// <summary>
    /// Eight distinct item indices that the next upgrade needs. The NeedUpItemIdxList0..7 fields
    /// below only carry the saved values from Start into this array.
    /// </summary>
    int[] NeedUpItemIdxList; // 드릴 강화 필요 수집품 인덱스
    int NeedUpItemIdxList0;
    int NeedUpItemIdxList1;
    int NeedUpItemIdxList2;
    int NeedUpItemIdxList3;
    int NeedUpItemIdxList4;
    int NeedUpItemIdxList5;
    int NeedUpItemIdxList6;
    int NeedUpItemIdxList7;
    /// <summary>
    /// Scratch flag: true when the newly drawn index repeats one already chosen for an earlier
    /// slot.
    /// </summary>
    bool isNeedUpItemIdx;
    int NeedUpItemIdx;

    /// <summary>
    /// Scratch flag used in BtnUp: true when any required item is not owned.
    /// </summary>
    bool isNeedItemFalse;
    private AudioSource SoundNewDrill;
    public Image UpWhiteImage; // 강화 시 흰색 이미지
    public Text UpWhiteText;
    #endregion


    #region 미니게임1
    [Header("MINI1")]
    int BestScore1;
    public GameObject MiniGame1;
    public GameObject MiniDrill1;
    public Image MiniDrillSprite1;
    public Text ScoreText;
    private int ScoreN;
    public Text Mini1SubText;
    public GameObject[] HurdleItem;
    /// <summary>
    /// Current lane in mini-game 1: 0 is left, 1 is center, 2 is right.
    /// </summary>
    int Mini1Idx = 1;
    WaitForSeconds WS04 = new WaitForSeconds(0.4f);
    WaitForSeconds WS02 = new WaitForSeconds(0.2f);
    /// <summary>
    /// TimeRun shrinks this each cycle, for example 15, then 12, then 9.6.
    /// </summary>
    public float time = 15f;

    /// <summary>
    /// Delay between hurdle activations. It is drawn again once per wave of six hurdles.
    /// </summary>
    private float timeR;

    public GameObject Mini1GameOver;
    public Text Mini1ScoreText;
    public Text Mini1RubyText;
    private int AddRuby;
    bool isMini1GameOver;

    public Button LeftButton;
    public Button RightButton;
    public Button Mini1Button;
    public Image Mini1CoolImage;
    public Text Mini1CoolText;
    int Mini1CoolTimeN;
    WaitForSeconds WS1 = new WaitForSeconds(1f);
    #endregion


    #region 미니게임2
    [Header("MINI2")]
    public GameObject MiniGame2;
    public Image MiniDrillSprite2;
    public Text Mini2SubText;
    public Text Mini2TimeText;
    /// <summary>
    /// Seconds left in mini-game 2. Inside this class, the simple name Time refers to this field,
    /// not to UnityEngine.Time.
    /// </summary>
    private int Time;
    public Text Mini2ScoreText;
    public Button Mini2ClickButton;
    public GameObject Mini2GameOver;
    public Text Mini2ScoreOverText;
    public Text Mini2RubyText;

    public GameObject[] ItemEffect;
    /// <summary>
    /// Round-robin cursor into ItemEffect; it wraps back to 0 at 10.
    /// </summary>
    private int ItemIdx;
    public Button Mini2Button;
    public Image Mini2CoolImage;
    public Text Mini2CoolText;
    int Mini2CoolTimeN;
    #endregion


    #region 미니게임3
    [Header("MINI3")]
    int BestScore3;
    public GameObject MiniGame3;
    public Image MiniDrillSprite3;
    public Text Mini3ScoreText;
    public Image[] HeadImage;
    public Button[] Mini3Btn; // 1 2 3
    /// <summary>
    /// Maps each of the three slots (0 left, 1 center, 2 right) to the HeadImage index standing in
    /// that slot. Head 1 is the one that covers the drill.
    /// </summary>
    int[] HeadPos;
    public Text Mini3SubText;

    /// <summary>
    /// The slot where head 1 ends up after shuffling, which is the correct answer for
    /// Btn_Mini3_123.
    /// </summary>
    int NowHeadidx;
    /// <summary>
    /// Each round performs Mini3stage * 5 swaps.
    /// </summary>
    int Mini3stage;
    /// <summary>
    /// Seconds per swap. It is multiplied by 0.8 after each correct pick.
    /// </summary>
    float Mini3speed;
    /// <summary>
    /// The two slots chosen for one swap. They can be equal, and then the order does not change.
    /// </summary>
    int Mini3R1;
    int Mini3R2;
    int HeadPosTemp;

    public GameObject Mini3GameOver;
    public Text Mini3ScoreOverText;
    public Text Mini3RubyText;

    public Button Mini3Button;
    public Image Mini3CoolImage;
    public Text Mini3CoolText;
    int Mini3CoolTimeN;
    #endregion


    #region _기타

    [Header("ANY")]
    public Image warningImage;
    public Text warningText;
    /// <summary>
    /// Handle of the running hide timer, kept so that a newer warning can cancel it.
    /// </summary>
    Coroutine WarningC;

    #endregion

    /// <summary>
    /// Logs when no MGM has awakened yet, but still returns null, so callers need an MGM in the
    /// scene before they use this.
    /// </summary>
    public static MGM Instance
    {
        get
        {
            if (_instance == null)
            {
                Debug.Log("MGM == null");
            }
            return _instance;
        }
    }


    private void Awake()
    {
        // Set before any Start runs, so other components can reach this one from their own Start.
        _instance = this;

        // Index i must match HiddenDrillSprite[i] and HiddenDrillNameEN[i]. NewDrillAnimation and
        // BtnHiddenDrillScrollImage index all three arrays with the same number.
        HiddenDrillName = new string[14] {
            "토끼 드릴",
            "모자 드릴",
            "블록 드릴",
            "포도 드릴",
        "좀비 드릴",
       "날개 드릴",
       "안경 드릴",
       "장미 드릴",
      "빛 드릴",
     "파라오 드릴",
     "고양이 드릴",
     "폭풍 드릴",
     "나뭇잎 드릴",
     "종이 드릴"
        };

        HiddenDrillNameEN = new string[14] {
            "Rabbit Drill",
            "Cap Drill",
            "Block Drill",
            "Grape Drill",
        "Zombie Drill",
       "Wing Drill",
       "Glasses Drill",
       "Rose Drill",
      "Light Drill",
     "Pharaoh Drill",
     "Cat Drill",
     "Storm Drill",
     "Leaf Drill",
     "Paper Drill"
        };
    }

    // Use this for initialization
    void Start()
    {
        // The same AudioSource plays both the new-drill reveal and the upgrade flash.
        SoundNewDrill = GetComponent<AudioSource>();

        SHARE = new ShareM();

        // The first RubyUpdata(0) only redraws the text and saves the unchanged total.
        RubyNum = DataM.Instance.RubyGet();
        RubyUpdata(0);
        // drillSR must be cached before the BtnDrillScrollImage call below, which writes its
        // sprite.
        drillSR = Drill.GetComponent<SpriteRenderer>();
        MainDrill = PlayerPrefs.GetInt("MD", 0);


        // -1 is the "never generated" marker that the branch below tests on the first slot.
        NeedUpItemIdxList0 = PlayerPrefs.GetInt("NUIL0", -1);
        NeedUpItemIdxList1 = PlayerPrefs.GetInt("NUIL1", -1);
        NeedUpItemIdxList2 = PlayerPrefs.GetInt("NUIL2", -1);
        NeedUpItemIdxList3 = PlayerPrefs.GetInt("NUIL3", -1);
        NeedUpItemIdxList4 = PlayerPrefs.GetInt("NUIL4", -1);
        NeedUpItemIdxList5 = PlayerPrefs.GetInt("NUIL5", -1);
        NeedUpItemIdxList6 = PlayerPrefs.GetInt("NUIL6", -1);
        NeedUpItemIdxList7 = PlayerPrefs.GetInt("NUIL7", -1);

        StageNum = PlayerPrefs.GetInt("STAGE", 1);
        MyPower = PlayerPrefs.GetFloat("MYPOWER", 0.5f);

        // Must be loaded before BtnHiddenDrillScrollImage and DrillScrollImageInit, because both
        // compare against it.
        HiddenDrillTypeMax = PlayerPrefs.GetInt("HDTM", -1);

        // 드릴 선택창 이미지 초기화
        BtnDrillScrollImage(MainDrill);
        // Only one of these two calls takes effect. A regular MainDrill gives a negative hidden
        // index, and BtnHiddenDrillScrollImage ignores negative values. A hidden MainDrill is
        // above DrillTypeMaxSave whenever DrillNum exceeds it, and then BtnDrillScrollImage
        // returns without doing anything.
        BtnHiddenDrillScrollImage(MainDrill - DataM.Instance.DrillNum);

        // 드릴 강화 이미지 초기화
        NeedUpItemIdxList = new int[8];
        // NeedUpItemIdxList must already exist here, because the image setup that follows fills or
        // reads it.
        DrillScrollImageInit(); // 드릴 변경 찾기 가능 드리 초기화


        // Slot 0 still holding -1 means no upgrade set was ever saved, so a new random set is
        // drawn and saved. Otherwise the saved set is redrawn.
        if (NeedUpItemIdxList0 < 0)
        {
            NeedUpItemImageInit();
        }
        else
        {
            NeedUpItemImageGet();
        }

        // 미니게임 시간 얻어오기
        Get_time();

        // 미니게임1 쿨타임 초기화************************
        Mini1CoolTimeN = (int)(DateTime.Now - DT.Mini1Time).TotalSeconds;
        // Elapsed seconds since the last finish are turned into the time left. For example, a game
        // finished 120 s ago restarts its countdown at 300 - 120 = 180 s, while anything past 300
        // s starts a zero-length countdown that unlocks the button right away.
        if (Mini1CoolTimeN > 300)
        {
            StartCoroutine(Mini1CoolTimeC(0));
        }
        else
        {
            StartCoroutine(Mini1CoolTimeC(300 - Mini1CoolTimeN));
        }

        // 미니게임2 쿨타임 초기화************************
        Mini2CoolTimeN = (int)(DateTime.Now - DT.Mini2Time).TotalSeconds;
        if (Mini2CoolTimeN > 300)
        {
            StartCoroutine(Mini2CoolTimeC(0));
        }
        else
        {
            StartCoroutine(Mini2CoolTimeC(300 - Mini2CoolTimeN));
        }

        // 미니게임3 쿨타임 초기화************************
        Mini3CoolTimeN = (int)(DateTime.Now - DT.Mini3Time).TotalSeconds;
        if (Mini3CoolTimeN > 300)
        {
            StartCoroutine(Mini3CoolTimeC(0));
        }
        else
        {
            StartCoroutine(Mini3CoolTimeC(300 - Mini3CoolTimeN));
        }

        // The localized floor title and the power label are drawn only after StageNum and MyPower
        // are loaded above.
        StageNameInit();
        MyPowerTextInit();

        // Cached so that GameStartC and GameOver can pause and resume the enemy animations by
        // setting their speed.
        EnemyAni = EnemyAniObj.GetComponent<Animator>();
        EnemyMoveAni = EnemyObj.GetComponent<Animator>();
    }

    #region 메인 화면

    public void RubyUpdata(int n)
    {
        // n may be negative to spend rubies. Callers check RubyNum first, so this method itself
        // does not stop the total from going below zero.
        RubyNum += n;
        DataM.Instance.RubySave(RubyNum);
        RubyText.text = RubyNum.ToString();
    }

    public void BtnMainGame()
    {
        // Both objects are looked up by name and destroyed before the "game" scene is loaded.
        ADObj = GameObject.Find("_AD");
        Destroy(ADObj);

        DataMObj = GameObject.Find("_DataM");
        Destroy(DataMObj);

        SceneManager.LoadScene("game");
    }

    void StageNameInit()
    {
        if(LanguageMini.Instance.isKorean == 1)
        {
            StageNameText.text = "지하 " + StageNum.ToString() + "층 입장";
        }
        else
        {
            StageNameText.text = "ENTER " + StageNum.ToString() + "TH FLOOR!";
        }
        
    }

    void StageUpdate()
    {
        // Saved right away, so a cleared floor stays cleared even if the app closes before any
        // other save.
        StageNum++;
        PlayerPrefs.SetInt("STAGE",StageNum);
        PlayerPrefs.Save();

        if (LanguageMini.Instance.isKorean == 1)
        {
            StageNameText.text = "지하 " + StageNum.ToString() + "층 입장";
        }
        else
        {
            StageNameText.text = "ENTER " + StageNum.ToString() + "TH FLOOR!";
        }

    }

    public void Btn_MainGameStart()
    {
        //황룡 이상부터 시작
        if(DataM.Instance.DrillTypeMaxSave <= 38)
        {
            if(LanguageMini.Instance.isKorean == 1)
            {
                WarningText("황룡 드릴부터 입장할 수 있습니다.");
            }
            else
            {
                WarningText("You can enter from YellowDragon Drill.");
            }
            return;
        }

        // Same regular-or-hidden split as MainDrill: indices from DrillNum up come from
        // HiddenDrillSprite.
        if (MainDrill < DataM.Instance.DrillNum)
        {
            MyDrillImage.sprite = DataM.Instance.DrillSprite[MainDrill];
        }
        else
        {
            MyDrillImage.sprite = HiddenDrillSprite[MainDrill - DataM.Instance.DrillNum];
        }

        // The enemy is a random regular drill in 0 to DrillTypeMaxSave - 1, because Random.Range
        // with int arguments excludes the upper bound.
        EnemyDrill = UnityEngine.Random.Range(0,DataM.Instance.DrillTypeMaxSave);
        EnemyDrillImag.sprite = DataM.Instance.DrillSprite[EnemyDrill];

        MainGamePanl.SetActive(true);
        MiniMainPanel.SetActive(false);

        MySlider.GetComponent<Slider>().enabled = false;
        MySlider.value = 0;
        MyDigN = 0;
        isVictory = false;

        // Turning the object off and on again runs its OnDisable and OnEnable, which resets its
        // components for a new race.
        EnemyObj.SetActive(false);
        EnemyObj.SetActive(true);

        EnemyObj.transform.position = new Vector3(-1.25f, 1.65f, 0);
        MyObj.transform.position = new Vector3(1.25f, 1.65f, 0);
        EnemyHoleMove();
        // Floors share a distance in blocks of five: floors 5 to 9 need 500, floors 10 to 14 need
        // 1000, and floors 1 to 4 would compute 0, so they fall back to 100.
        Range = (StageNum/5)*500;
        if (Range == 0)
        {
            Range = 100;
        }
        // Example: on floor 7 the enemy advances 7 / 500 per tick, reaches 1 after 72 ticks, and
        // so wins after about 28.8 s unless the player finishes first.
        Power = StageNum * 1f;
        MyButton.enabled = false;

        // Coroutines stopped by name must also be started by name, which is why both GameStartC
        // calls here use strings.
        StopCoroutine("GameStartC");
        StartCoroutine("GameStartC");
        // GameStartC only starts EnemyHollMoveC after its 3 s delay, so this stop only ends a hole
        // loop left over from an earlier race.
        StopCoroutine("EnemyHollMoveC");
    }


    IEnumerator GameStartC()
    {
        // Disabling the Slider component keeps players from dragging the bar; only code sets its
        // value.
        EnemySlider.GetComponent<Slider>().enabled = false;
        EnemySlider.value = 0;
        EnemyDigN = 0;
        MainSubText.gameObject.SetActive(true);

        // For 3 s the enemy is frozen, the intro text is shown, and the dig button stays disabled,
        // so neither side can move.
        EnemyAni.speed = 0;
        EnemyMoveAni.speed = 0;
        yield return new WaitForSeconds(3f);
        StartCoroutine("EnemyHollMoveC");

        EnemyAni.speed = 1;
        EnemyMoveAni.speed = 1;
        MainSubText.gameObject.SetActive(false);
        MyButton.enabled = true;

        while (true)
        {
            yield return WS04;
            EnemyDigN++;
            // The value is recomputed from the tick count rather than added to, so it does not
            // pile up float error. It reaches 1 after ceil(Range / Power) ticks.
            EnemySlider.value = EnemyDigN * Power / (float)Range;
            DrillMoveByEnemy();
            EnemyPieceMake();
            EnemyPieceMake();
            EnemyPieceMake();

            // GameOver stops this coroutine by name, but GameOverFail still runs within this same
            // step before the coroutine ends.
            if (EnemySlider.value >= 1)
            {
                GameOver();
                GameOverFail();
            }
               
        }
    }

    void DrillMoveByEnemy()
    {
        // The player's drill height follows the difference between the two progress values. The
        // clamp keeps the offset in the range -2 to +1.5 world units around the enemy.
        Gap = EnemySlider.value - MySlider.value;
        if (Gap < -0.2f)
        {
            Gap = -0.2f;
        }
        else if (Gap > 0.15f)
        {
            Gap = 0.15f;
        }

        // Killing the previous tween first keeps the 0.1 s moves from stacking up every tick.
        MyObj.transform.DOKill();
        MyObj.transform.DOMove(new Vector3(1.25f, EnemyObj.transform.position.y + Gap * 10, 0), 0.1f);
    }

    public void Btn_MyButton()
    {
        MyDigN++;
        // Example: with the default MyPower of 0.5 and Range 100, the player needs 200 taps to
        // fill the bar.
        MySlider.value = MyDigN * MyPower / (float)Range;

        // Victory is decided only on taps, so a tap that fills the bar wins even if the enemy is
        // also close to 1.
        if (MySlider.value >= 1 &&isVictory ==false)
        {
            isVictory = true;
            // GameOverVictory runs before GameOver. It shows the floor that was just cleared and
            // then increments StageNum.
            GameOverVictory();
            GameOver();
        }
        else
        {
            QuadBackCtrl.Instance.BackgroundMove();
            HoleMove();
            DrillMove();
            MyPieceMake();
        }
    }

    void DrillMove()
    {
        // Each tap snaps the animated drill back to MyObj and then nudges it 0.2 upward, which
        // gives a short jolt.
        MyAni.transform.DOKill();
        MyAni.transform.position = new Vector3(MyObj.transform.position.x, MyObj.transform.position.y);
        MyAni.transform.DOMove(new Vector3(MyObj.transform.position.x, MyObj.transform.position.y + 0.2f), 0.1f).SetEase(Ease.InQuad);
    }

    void MyPieceMake()
    {
        // Recycles 20 pooled piece objects in turn, so Mypieces needs at least 20 entries.
        if (MypiecesIdx >= 20)
        {
            MypiecesIdx = 0;
        }
        Mypieces[MypiecesIdx].SetActive(true);
        MypiecesIdx++;
    }

    void EnemyPieceMake()
    {
        // Same 20-entry pool rotation as MyPieceMake, used for the enemy's pieces.
        if (EnemypiecesIdx >= 20)
        {
            EnemypiecesIdx = 0;
        }
        Enemypieces[EnemypiecesIdx].SetActive(true);
        EnemypiecesIdx++;
    }

    void MyPowerTextInit()
    {
        // "N1" shows one decimal place, for example 0.8P after one upgrade from 0.5.
        MyPowerText.text = MyPower.ToString("N1") +"P";
    }

    public void MyPowerUpdate()
    {
        // Each upgrade adds 0.3, so the fourth upgrade from 0.5 reaches 1.7.
        MyPower += 0.3f;

        PlayerPrefs.SetFloat("MYPOWER", MyPower);
        PlayerPrefs.Save();

        MyPowerTextInit();
    }

    /// <summary>
    /// Shared by win and loss: it freezes input and the enemy animations and stops both race
    /// coroutines. The panel text is filled in by GameOverFail or GameOverVictory.
    /// </summary>
    void GameOver()
    {
        GameOverPanel.SetActive(true);
        MyButton.enabled = false;
        EnemyAni.speed = 0;
        EnemyMoveAni.speed = 0;

        StopCoroutine("GameStartC");
        StopCoroutine("EnemyHollMoveC");
    }

    void GameOverFail()
    {
        if (LanguageMini.Instance.isKorean == 1)
        {
            GameOverText.text = "돌파 실패...";
        }
        else
        {
            GameOverText.text = "FAIL...";
        }
        RubyGetText.SetActive(false);
    }

    void GameOverVictory()
    {
        if (LanguageMini.Instance.isKorean == 1)
        {
            GameOverText.text = "지하 " + StageNum.ToString() + "층 돌파!";
        }
        else
        {
            GameOverText.text = "PASS " + StageNum.ToString() + "TH FLOOR!";
        }
        
        RubyGetText.SetActive(true);
        RubyUpdata(5);

        // Must run before StageUpdate, because the unlock test compares against the floor that was
        // just cleared.
        NewHiddenDrillGet();

        StageUpdate();
    }

    void NewHiddenDrillGet()
    {
        // Returns when the last slot of the hidden drill list is already unlocked.
        if (HiddenDrillTypeMax >= HiddenDrillScrollImage.Length-1)
        {
            return;
        }

        // The next hidden drill unlocks at floor (HiddenDrillTypeMax + 2) * 50. Starting from -1,
        // the first one needs floor 50, the next floor 100, and so on. Only one drill can unlock
        // per victory.
        if ((HiddenDrillTypeMax + 2) * 50 <= StageNum)
        {
            HiddenDrillTypeMax++;
            PlayerPrefs.SetInt("HDTM",HiddenDrillTypeMax);
            PlayerPrefs.Save();

            DrillScrollImageInit(); // 드릴 변경 찾기 가능 드리 초기화

            StartCoroutine(NewDrillAnimation());
        }
    }

    /// <summary>
    /// The 0.1 s delay lets the game-over panel appear first. After that, the new drill appears as
    /// a black silhouette that grows from 0.1 to full size while spinning four full turns (1440°)
    /// over 1.7 s.
    /// </summary>
    IEnumerator NewDrillAnimation()
    {
        yield return new WaitForSeconds(0.1f);
        NewDrillPanel.SetActive(true);
        NewDrillImage.sprite = HiddenDrillSprite[HiddenDrillTypeMax];
        NewDrillText.text = "??????";
        if (LanguageM.Instance.isKorean == 1)
        {
            NewDrillStageText.text = ((HiddenDrillTypeMax + 1) * 50) + "층 돌파! 지하 드릴!";
        }
        else
        {
            NewDrillStageText.text = "PASS" +((HiddenDrillTypeMax + 1) * 50) + "TH! NEW DRILL!";
        }
        
        WhiteImage.GetComponent<Image>().color = Color.white;
        WhiteImage.gameObject.SetActive(false);
        NewDrillButton.gameObject.SetActive(false);

        NewDrillImage.GetComponent<Image>().color = Color.black;
        NewDrillImage.GetComponent<Image>().rectTransform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        NewDrillImage.GetComponent<Image>().rectTransform.DOScale(1, 1.7f);
        NewDrillImage.GetComponent<Image>().rectTransform.DORotate(new Vector3(0, 1440, 0), 1.7f, RotateMode.FastBeyond360);
        yield return new WaitForSeconds(1.7f);
        // After the spin, a white flash covers the panel and fades out over 0.8 s while the real
        // colors and the localized name are shown. The OK button only appears at this point.
        WhiteImage.gameObject.SetActive(true);
        NewDrillButton.gameObject.SetActive(true);
        NewDrillImage.GetComponent<Image>().color = Color.white;
        if (LanguageM.Instance.isKorean == 1)
        {
            NewDrillText.text = HiddenDrillName[HiddenDrillTypeMax];
        }
        else
        {
            NewDrillText.text = HiddenDrillNameEN[HiddenDrillTypeMax];
        }
        WhiteImage.DOColor(new Color(1, 1, 1, 0), 0.8f).SetEase(Ease.OutSine);
        SoundNewDrill.Play();
        yield return new WaitForSeconds(0.8f);
        WhiteImage.gameObject.SetActive(false);
    }

    public void NewDrillOK()
    {
        NewDrillPanel.SetActive(false);
    }

    //====================================
    public void Btn_BackMove()
    {
        // Both race loops are stopped, so the enemy stops advancing while the menu is shown.
        StopCoroutine("EnemyHollMoveC");
        StopCoroutine("GameStartC");

        MainGamePanl.SetActive(false);
        MiniMainPanel.SetActive(true);
        GameOverPanel.SetActive(false);
    }

    /// <summary>
    /// Called once when a race starts and then every 0.2 s by EnemyHollMoveC. Both holes rise 0.5
    /// per call with 0.1 s tweens.
    /// </summary>
    void EnemyHoleMove()
    {
        EnemyHoleReturn();
        EnemyH0 += 0.5f;
        EnemyH1 += 0.5f;
        EnemyHole[0].rectTransform.DOKill();
        EnemyHole[1].rectTransform.DOKill();
        EnemyHole[0].rectTransform.DOMove(new Vector3(EnemyObj.transform.position.x, EnemyH0, 0), 0.1f);
        EnemyHole[1].rectTransform.DOMove(new Vector3(EnemyObj.transform.position.x, EnemyH1, 0), 0.1f);
    }

    /// <summary>
    /// Once the leading hole is 3 units above the drill, the other hole takes the lead, the tracked
    /// height is reset to 2 below the drill, and a hole is snapped there, so the two images take
    /// turns scrolling.
    /// </summary>
    void EnemyHoleReturn()
    {
        if (EnemyNowHole == 0 && EnemyHole[0].rectTransform.position.y >= EnemyObj.transform.position.y + 3)
        {
            EnemyNowHole = 1;
            EnemyH1 = EnemyObj.transform.position.y - 2;
            EnemyHole[0].transform.position = new Vector3(EnemyObj.transform.position.x, EnemyH1, 0);

        }
        else if (EnemyNowHole == 1 && EnemyHole[1].rectTransform.position.y >= EnemyObj.transform.position.y + 3)
        {
            EnemyNowHole = 0;
            EnemyH0 = EnemyObj.transform.position.y - 2;
            EnemyHole[1].transform.position = new Vector3(EnemyObj.transform.position.x, EnemyH0, 0);
            
        }
    }

    IEnumerator EnemyHollMoveC()
    {
        while (true)
        {
            yield return WS02;
            EnemyHoleMove();
        }
    }

    /// <summary>
    /// Player counterpart of EnemyHoleMove. It runs once per tap instead of on a timer, and it uses
    /// an InQuad ease.
    /// </summary>
    void HoleMove()
    {
        HoleReturn();
        H0 += 0.5f;
        H1 += 0.5f;
        Hole[0].rectTransform.DOKill();
        Hole[1].rectTransform.DOKill();
        Hole[0].rectTransform.DOMove(new Vector3(MyObj.transform.position.x, H0, 0), 0.1f).SetEase(Ease.InQuad);
        Hole[1].rectTransform.DOMove(new Vector3(MyObj.transform.position.x, H1, 0), 0.1f).SetEase(Ease.InQuad);
    }

    void HoleReturn()
    {
        if (NowHole == 0 && Hole[0].rectTransform.position.y >= MyObj.transform.position.y + 3)
        {
            NowHole = 1;
            H1 = MyObj.transform.position.y - 2;
            Hole[0].transform.position = new Vector3(MyObj.transform.position.x, H1, 0);
            
        }
        else if (NowHole == 1 && Hole[1].rectTransform.position.y >= MyObj.transform.position.y + 3)
        {
            NowHole = 0;
            H0 = MyObj.transform.position.y - 2;
            Hole[1].transform.position = new Vector3(MyObj.transform.position.x, H0, 0);
        }
    }

    // 드릴 선택 창
    public void BtnDrillScroll()
    {
        if (isDrillScroll == false)
        {
            isDrillScroll = true;
            DrillScroll.SetActive(true);
            DrillScrollHidden.SetActive(true);
            DrillScrollButton.color = Color.yellow;
            if (LanguageMini.Instance.isKorean == 1)
            {
                DrillScrollText.text = "닫기";
            }
            else
            {
                DrillScrollText.text = "Close";
            }
        }
        else
        {
            isDrillScroll = false;
            DrillScroll.SetActive(false);
            DrillScrollHidden.SetActive(false);
            DrillScrollButton.color = Color.white;
            if (LanguageMini.Instance.isKorean == 1)
            {
                DrillScrollText.text = "대표 드릴 선택";
            } 
            else
            {
                DrillScrollText.text = "Select Drill";
            }
        }
    }

    /// <summary>
    /// Regular drills up to DrillTypeMaxSave and hidden drills up to HiddenDrillTypeMax are shown
    /// in white; all others are shown in black as locked.
    /// </summary>
    void DrillScrollImageInit()
    {
        // 기본 드릴
        for (int i = 0; i < DrillScrollImage.Length; i++)
        {
            if (i <= DataM.Instance.DrillTypeMaxSave)
            {
                DrillScrollImage[i].color = Color.white;
            }
            else
            {
                DrillScrollImage[i].color = Color.black;
            }
        }

        // 숨겨진 드릴
        for (int i = 0; i < HiddenDrillScrollImage.Length; i++)
        {
            if (i <= HiddenDrillTypeMax)
            {
                HiddenDrillScrollImage[i].color = Color.white;
            }
            else
            {
                HiddenDrillScrollImage[i].color = Color.black;
            }
        }
    }

    public void BtnDrillScrollImage(int n)
    {
        // Locked regular drills are ignored, so tapping a black entry changes nothing.
        if(n> DataM.Instance.DrillTypeMaxSave)
        {
            return;
        }

        MainDrill = n;
        // PlayerPrefs.Save is not called here; the value reaches disk at a later Save call.
        PlayerPrefs.SetInt("MD", MainDrill);
        drillSR.sprite = DataM.Instance.DrillSprite[n];

        if (LanguageMini.Instance.isKorean == 1)
        {
            DrillName.text = DataM.Instance.DrillName[n];
        }
        else
        {
            DrillName.text = DataM.Instance.DrillNameEN[n];
        }
        
        // Each of the 10 ItemEffect objects has its MG2Item.SpriteRangeInit called, so ItemEffect
        // needs at least 10 entries.
        for(int i=0; i < 10; i++)
        {
            ItemEffect[i].GetComponent<MG2Item>().SpriteRangeInit();
        }
    }

    public void BtnHiddenDrillScrollImage(int n)
    {
        // Rejects locked and negative indices. Start relies on the negative case to skip regular
        // drills.
        if (n > HiddenDrillTypeMax || n<0)
        {
            return;
        }

        drillSR.sprite = HiddenDrillSprite[n];

        if(LanguageM.Instance.isKorean == 1)
        {
            DrillName.text = HiddenDrillName[n];
        }
        else
        {
            DrillName.text = HiddenDrillNameEN[n];
        }
        
        
        // Stored with the DrillNum offset so that the rest of the class can tell hidden drills
        // apart from regular ones.
        MainDrill = n + DataM.Instance.DrillNum;
        PlayerPrefs.SetInt("MD", MainDrill);

        for (int i = 0; i < 10; i++)
        {
            ItemEffect[i].GetComponent<MG2Item>().SpriteRangeInit();
        }
    }

    //필요 아이템 화면 초기화
    void NeedUpItemImageInit()
    {
        // Draws eight different item indices by retrying duplicates: a repeat sets i back by one,
        // so the slot is drawn again. DataM.Instance.ItemNum must be at least 8, or the loop never
        // finishes.
        for (int i = 0; i < 8; i++)
        {
            NeedUpItemIdx = UnityEngine.Random.Range(0, DataM.Instance.ItemNum);
            isNeedUpItemIdx = false;
            for(int j = 0; j < i; j++) // 전에 선택한 아이템과 겹치는지 체크해준다.
            {
                if(NeedUpItemIdxList[j] == NeedUpItemIdx)
                {
                    isNeedUpItemIdx = true;
                }
            }

            if (isNeedUpItemIdx == false)
            {
                NeedUpItemIdxList[i] = NeedUpItemIdx;
                NeedUpItemImage[i].sprite = DataM.Instance.ItemSprite[NeedUpItemIdx];
                // Items that are not owned show as black silhouettes.
                if(DataM.Instance.isItem[NeedUpItemIdx] == false)
                {
                    NeedUpItemImage[i].color = Color.black;
                }
            }
            else // 겹치면 i-- 하고 다시 한다.
            {
                i--;
            }
        }

        // 저장한다.
        PlayerPrefs.SetInt("NUIL0", NeedUpItemIdxList[0]);
        PlayerPrefs.SetInt("NUIL1", NeedUpItemIdxList[1]);
        PlayerPrefs.SetInt("NUIL2", NeedUpItemIdxList[2]);
        PlayerPrefs.SetInt("NUIL3", NeedUpItemIdxList[3]);
        PlayerPrefs.SetInt("NUIL4", NeedUpItemIdxList[4]);
        PlayerPrefs.SetInt("NUIL5", NeedUpItemIdxList[5]);
        PlayerPrefs.SetInt("NUIL6", NeedUpItemIdxList[6]);
        PlayerPrefs.SetInt("NUIL7", NeedUpItemIdxList[7]);
        PlayerPrefs.Save();
   }

    /// <summary>
    /// Copies the eight saved indices into the array and draws them, using the same
    /// black-for-missing rule as when a new set is generated.
    /// </summary>
    void NeedUpItemImageGet()
    {
        NeedUpItemIdxList[0] = NeedUpItemIdxList0;
        NeedUpItemIdxList[1] = NeedUpItemIdxList1;
        NeedUpItemIdxList[2] = NeedUpItemIdxList2;
        NeedUpItemIdxList[3] = NeedUpItemIdxList3;
        NeedUpItemIdxList[4] = NeedUpItemIdxList4;
        NeedUpItemIdxList[5] = NeedUpItemIdxList5;
        NeedUpItemIdxList[6] = NeedUpItemIdxList6;
        NeedUpItemIdxList[7] = NeedUpItemIdxList7;

        for (int i = 0; i < 8; i++)
        {
            NeedUpItemImage[i].sprite = DataM.Instance.ItemSprite[NeedUpItemIdxList[i]];
            if (DataM.Instance.isItem[NeedUpItemIdxList[i]] == false)
            {
                NeedUpItemImage[i].color = Color.black;
            }
        }

    }

    //드릴 강화하기
    public void BtnUp()
    {
        isNeedItemFalse = false;
        // All eight items must be owned; a single missing item blocks the upgrade.
        for (int i = 0; i < 8; i++)
        {
            if (DataM.Instance.isItem[NeedUpItemIdxList[i]] == false)
            {
                isNeedItemFalse = true;
            }
        }
        if (isNeedItemFalse == false)
        {
            //루비 체크
            if (RubyNum < 10)
            {
                if (LanguageMini.Instance.isKorean == 1)
                {
                    WarningText("루비가 부족합니다.");
                }
                else
                {
                    WarningText("No enough Ruby.");
                }
                return;
            }

            // Order of steps: pay 10 rubies, raise the power, pass each used index to
            // DataM.ItemFalse, then draw and save a new set of eight.
            RubyUpdata(-10);
            MyPowerUpdate();
            NeedUpItemFalse();
            NeedUpItemImageInit();
            StartCoroutine(UpWhite());
            
        }
        else
        {
            if (LanguageMini.Instance.isKorean == 1)
            {
                WarningText("필요 수집품이 부족합니다.");
            }
            else
            {
                WarningText("No enough Need item.");
            }
        }
    }

    /// <summary>
    /// Full-screen white flash and red text fade to transparent over 1 s, with the same sound as a
    /// new drill.
    /// </summary>
    IEnumerator UpWhite()
    {
        UpWhiteImage.color = Color.white;
        UpWhiteText.color = Color.red;
        UpWhiteImage.gameObject.SetActive(true);
        UpWhiteText.gameObject.SetActive(true);
        UpWhiteImage.DOColor(new Color(1, 1, 1, 0), 1).SetEase(Ease.OutSine);
        UpWhiteText.DOColor(new Color(1, 0, 0, 0), 1).SetEase(Ease.OutSine);
        SoundNewDrill.Play();
        yield return new WaitForSeconds(1f);
        UpWhiteImage.gameObject.SetActive(false);
    }

    void NeedUpItemFalse()
    {
        // Called only after BtnUp has confirmed that every one of these eight items is owned.
        for (int i = 0; i < 8; i++)
        {
            DataM.Instance.ItemFalse(NeedUpItemIdxList[i]);
        }
    }

    #endregion


    #region 미니게임1

    // 시작===========================
    public void Btn_Mini1Start()
    {
        // Each mini-game costs 1 ruby, checked before anything else starts.
        if (RubyNum < 1)
        {
            if (LanguageMini.Instance.isKorean == 1)
            {
                WarningText("루비가 부족합니다.");
            }
            else
            {
                WarningText("No enough Ruby.");
            }
            return;
        }
        // The best score is read fresh at each start, so Mini11GameOver compares against the saved
        // value.
        BestScore1 = PlayerPrefs.GetInt("MNBS1", 0);
        RubyUpdata(-1);

        LeftButton.enabled = true;
        RightButton.enabled = true;

        if (MainDrill < DataM.Instance.DrillNum)
        {
            MiniDrillSprite1.sprite = DataM.Instance.DrillSprite[MainDrill];
        }
        else
        {
            MiniDrillSprite1.sprite = HiddenDrillSprite[MainDrill- DataM.Instance.DrillNum]; 
        }

        MiniGame1.SetActive(true);
        MiniMainPanel.SetActive(false);
        isMini1GameOver = false;

        // Resets the run: center lane, score 0, drill at (0, 3), and all six hurdles hidden.
        time = 15f;
        Mini1Idx = 1;
        ScoreN = 0;

        ScoreText.text = "0";
        MiniDrill1.transform.position = new Vector3(0, 3, 0);

        for (int i = 0; i < 6; i++)
        {
            HurdleItem[i].SetActive(false);
        }

        // Both loops are started by name so that Mini11GameOver can stop them by name.
        StartCoroutine("TimeRun");
        StartCoroutine("HurdleCreate");
    }
    //===========================================

    // 왼쪽으로 이동
    public void Btn_Mini1Left()
    {
        // Lanes sit at x = -1.9, 0 and 1.9. Moving left from lane 0 replays the move to the left
        // lane, so the drill stays at the edge.
        if (Mini1Idx == 0)
        {
            Mini1Idx = 0;

            MiniDrill1.transform.DOKill();
            MiniDrill1.transform.DOMove(new Vector3(-1.9f, 3, 0), 0.05f);
        }
        else if(Mini1Idx == 1)
        {
            Mini1Idx = 0;

            MiniDrill1.transform.DOKill();
            MiniDrill1.transform.DOMove(new Vector3(-1.9f, 3, 0), 0.05f);
        }
        else if(Mini1Idx == 2)
        {
            Mini1Idx = 1;

            MiniDrill1.transform.DOKill();
            MiniDrill1.transform.DOMove(new Vector3(0, 3, 0), 0.05f);
        }
    }

    // 오른쪽으로 이동
    public void Btn_Mini1Right()
    {
        // Mirror of Btn_Mini1Left; moving right from lane 2 keeps the drill at the right edge.
        if (Mini1Idx == 0)
        {
            Mini1Idx = 1;

            MiniDrill1.transform.DOKill();
            MiniDrill1.transform.DOMove(new Vector3(0, 3, 0), 0.05f);
        }
        else if (Mini1Idx == 1)
        {
            Mini1Idx = 2;

            MiniDrill1.transform.DOKill();
            MiniDrill1.transform.DOMove(new Vector3(1.9f, 3, 0), 0.05f);
        }
        else if (Mini1Idx == 2)
        {
            Mini1Idx = 2;

            MiniDrill1.transform.DOKill();
            MiniDrill1.transform.DOMove(new Vector3(1.9f, 3, 0), 0.05f);
        }
    }

    public void ScoreUpdate()
    {
        ScoreN++;
        ScoreText.text = ScoreN.ToString();
        
    }

    /// <summary>
    /// After 3 s, time is cut by 20% before each wait: 12 s, then 9.6 s, then 7.68 s, and so on.
    /// </summary>
    IEnumerator TimeRun()
    {
        yield return new WaitForSeconds(3);
        while (true)
        {
            time *= 0.8f;
            yield return new WaitForSeconds(time);
        }
    }

    /// <summary>
    /// Shows the intro text for 3 s. After that it activates the six hurdles in order, one every
    /// timeR seconds, and repeats forever with a new random gap of 0.5 to 0.8 s for each wave.
    /// </summary>
    IEnumerator HurdleCreate()
    {
        Mini1SubText.gameObject.SetActive(true);
        yield return new WaitForSeconds(3);
        Mini1SubText.gameObject.SetActive(false);

        while (true)
        {
            timeR = UnityEngine.Random.Range(0.5f, 0.8f);
            yield return new WaitForSeconds(timeR);
            HurdleItem[0].SetActive(true);
            yield return new WaitForSeconds(timeR);
            HurdleItem[1].SetActive(true);
            yield return new WaitForSeconds(timeR);
            HurdleItem[2].SetActive(true);
            yield return new WaitForSeconds(timeR);
            HurdleItem[3].SetActive(true);
            yield return new WaitForSeconds(timeR);
            HurdleItem[4].SetActive(true);
            yield return new WaitForSeconds(timeR);
            HurdleItem[5].SetActive(true);
        }
        
    }

    public void Mini11GameOver()
    {
        // The isMini1GameOver flag makes every call after the first one do nothing for the same
        // run.
        if(isMini1GameOver == false)
        {
            if (BestScore1 < ScoreN)
            {
                BestScore1 = ScoreN;
                PlayerPrefs.SetInt("MNBS1", BestScore1);
                PlayerPrefs.Save();
            }

            // The best score is passed on every time, even when this run did not beat it.
            GPGSM.Instance.ReaderBoardMini1Score(BestScore1);
            
            LeftButton.enabled = false;
            RightButton.enabled = false;

            // The cooldown starts at the full 300 s, and the finish time is saved so that Start
            // can resume the countdown after a restart.
            StartCoroutine(Mini1CoolTimeC(300));
            DT.Mini1Time = DateTime.Now;
            Set_time();
            
            isMini1GameOver = true;
            // Stopping the spawner and calling GameOver on each hurdle freezes the field as it is.
            StopCoroutine("TimeRun");
            StopCoroutine("HurdleCreate");

            for (int i = 0; i < 6; i++)
            {
                HurdleItem[i].GetComponent<MG1HurdleCtrl>().GameOver();
            }

            if (LanguageMini.Instance.isKorean == 1)
            {
                Mini1ScoreText.text = "점수 : " + ScoreN.ToString()+" 점";
            }
            else
            {
                Mini1ScoreText.text = "SCORE : " + ScoreN.ToString();
            }

            Mini1GameOver.SetActive(true);

            // One ruby plus one more per full 10 points: a score of 25 gives 3, and a score of 0
            // still gives 1.
            AddRuby = (ScoreN / 10) + 1;
            RubyUpdata(AddRuby);
            if (LanguageMini.Instance.isKorean == 1)
            {
                Mini1RubyText.text = "획득 루비 : " + AddRuby.ToString()+" 개";
            }
            else
            {
                Mini1RubyText.text = "RUBY : " + AddRuby.ToString();
            }
            
        }
    }

    /// <summary>
    /// Hides the result and returns to the menu. The run state stays as it was until the next
    /// Btn_Mini1Start.
    /// </summary>
    public void Btn_Mini1OK()
    {
        Mini1GameOver.SetActive(false);
        MiniGame1.SetActive(false);
        MiniMainPanel.SetActive(true);
    }

    public void Btn_Mini1Share()
    {
        if (LanguageMini.Instance.isKorean == 1)
        {
            SHARE.shareText("드릴키우기", "[드릴 피하기] 내 점수는~??\n  " + ScoreN + "점!!! ^3^\n https://play.google.com/store/apps/details?id=com.minevik.drill");
        }
        else
        {
            SHARE.shareText("Drill Evolution", "[Avoid Drill] My Score!!\n  " + ScoreN + "^3^\n https://play.google.com/store/apps/details?id=com.minevik.drill");
        }
       
    }

    public void Btn_Mini1Chart()
    {
    }

    //n초에 한번가능
    IEnumerator Mini1CoolTimeC(int timen)
    {
        // Shared cooldown pattern for all three mini-games: the start button is disabled and a
        // countdown is shown, one step per second for timen seconds. With timen 0 the loop is
        // skipped and the button unlocks at once.
        Mini1Button.enabled = false;
        Mini1CoolImage.gameObject.SetActive(true);

        Mini1CoolTimeN = timen;
        for (int i = 0; i < timen; i++)
        {
            // Decremented before display, so a 300 s cooldown shows 299s first and 0s last.
            Mini1CoolTimeN--;
            Mini1CoolText.text = string.Format("{0}s", Mini1CoolTimeN);
            yield return WS1;
        }

        Mini1Button.enabled = true;
        Mini1CoolImage.gameObject.SetActive(false);
    }
    #endregion


    #region 미니게임2
    public void Btn_Mini2Start()
    {
        if (RubyNum < 1)
        {
            if (LanguageMini.Instance.isKorean == 1)
            {
                WarningText("루비가 부족합니다.");
            }
            else
            {
                WarningText("No enough Ruby.");
            }
            return;
        }
        RubyUpdata(-1);

        // Uses the same regular-or-hidden drill split as the race.
        if (MainDrill < DataM.Instance.DrillNum)
        {
            MiniDrillSprite2.sprite = DataM.Instance.DrillSprite[MainDrill];
        }
        else
        {
            MiniDrillSprite2.sprite = HiddenDrillSprite[MainDrill - DataM.Instance.DrillNum];
        }

        MiniGame2.SetActive(true);
        MiniMainPanel.SetActive(false);

        ScoreN = 0;
        Mini2ScoreText.text = "0회";

        // Hides the 10 pooled click effects left over from an earlier run.
        for(int i = 0; i < 10; i++)
        {
            ItemEffect[i].SetActive(false);
        }

        StartCoroutine("TimeDown");
    }

    IEnumerator TimeDown()
    {
        // After a 3 s intro with clicks disabled, clicking is open for 30 one-second steps. Then
        // the button is disabled again and the game ends.
        Time = 30;
        Mini2ClickButton.enabled = false;
        Mini2SubText.gameObject.SetActive(true);
        yield return new WaitForSeconds(3f);
        Mini2SubText.gameObject.SetActive(false);
        
        Mini2ClickButton.enabled = true;
        for (int i = 0; i < 30; i++)
        {
            yield return WS1;
            Time--;
            Mini2TimeText.text = Time.ToString();
        }
        Mini2ClickButton.enabled = false;
        Mini21GameOver();
    }

    /// <summary>
    /// Every click scores one and shows the next pooled effect.
    /// </summary>
    public void Btn_Mini2btn()
    {
        ScoreN++;
        Mini2ScoreText.text = ScoreN + "회";

        PieceMake();
    }

    public void Mini21GameOver()
    {
        // Cooldown and finish time are recorded the same way as in mini-game 1.
        StartCoroutine(Mini2CoolTimeC(300));
        DT.Mini2Time = DateTime.Now;
        Set_time();

        if (LanguageMini.Instance.isKorean == 1)
        {
            Mini2ScoreOverText.text = "점수 : " + ScoreN.ToString()+" 점";
        }
        else
        {
            Mini2ScoreOverText.text = "SCORE : " + ScoreN.ToString();
        }   

        Mini2GameOver.SetActive(true);

        // One ruby plus one per full 100 clicks: 250 clicks give 3.
        AddRuby = (ScoreN / 100)+1;
        RubyUpdata(AddRuby);
        if (LanguageMini.Instance.isKorean == 1)
        {
            Mini2RubyText.text = "획득 루비 : " + AddRuby.ToString() +" 개";
        }
        else
        {
            Mini2RubyText.text = "RUBY : " + AddRuby.ToString();
        }
        
    }

    public void Btn_Mini2OK()
    {
        Mini2GameOver.SetActive(false);
        MiniGame2.SetActive(false);
        MiniMainPanel.SetActive(true);
    }

    public void Btn_Mini2Share()
    {
        if (LanguageMini.Instance.isKorean == 1)
        {
            SHARE.shareText("드릴키우기", "[드릴 누르기] 내 점수는~??\n  " + ScoreN + "점!!! ^3^\n https://play.google.com/store/apps/details?id=com.minevik.drill");
        }
        else
        {
            SHARE.shareText("Drill Evolution", "[Click Drill] My Score!!\n  " + ScoreN + "^3^\n https://play.google.com/store/apps/details?id=com.minevik.drill");
        }
        
    }

    void PieceMake()
    {
        // Ten effects are recycled in turn, so rapid clicks restart the oldest ones.
        if (ItemIdx >= 10)
        {
            ItemIdx = 0;
        }
        ItemEffect[ItemIdx].SetActive(true);
        ItemIdx++;
    }

    //n초에 한번가능
    IEnumerator Mini2CoolTimeC(int timen)
    {
        Mini2Button.enabled = false;
        Mini2CoolImage.gameObject.SetActive(true);

        Mini2CoolTimeN = timen;
        for (int i = 0; i < timen; i++)
        {
            Mini2CoolTimeN--;
            Mini2CoolText.text = string.Format("{0}s", Mini2CoolTimeN);
            yield return WS1;
        }

        Mini2Button.enabled = true;
        Mini2CoolImage.gameObject.SetActive(false);
    }
    #endregion


    #region 미니게임3
    public void Btn_Mini3Start()
    {
        if (RubyNum < 1)
        {
            if (LanguageMini.Instance.isKorean == 1)
            {
                WarningText("루비가 부족합니다.");
            }
            else
            {
                WarningText("No enough Ruby.");
            }
            return;
        }
        BestScore3 = PlayerPrefs.GetInt("MNBS3", 0);
        RubyUpdata(-1);

        if (MainDrill < DataM.Instance.DrillNum)
        {
            MiniDrillSprite3.sprite = DataM.Instance.DrillSprite[MainDrill];
        }
        else
        {
            MiniDrillSprite3.sprite = HiddenDrillSprite[MainDrill - DataM.Instance.DrillNum];
        }
        MiniGame3.SetActive(true);
        MiniMainPanel.SetActive(false);

        // Puts heads 0 and 2 on the left and right slots, lifts head 1 above the center slot, and
        // fills HeadPos with the matching identity order.
        HeadImage[0].transform.position = new Vector3(-1.6f, 0.5f, 0);
        HeadImage[1].transform.position = new Vector3(0f, 3.4f, 0);
        HeadImage[2].transform.position = new Vector3(1.6f, 0.5f, 0);
        HeadPos = new int[3]{ 0,1,2};
        Mini3Btn[0].enabled = false;
        Mini3Btn[1].enabled = false;
        Mini3Btn[2].enabled = false;
        MiniDrillSprite3.transform.position = Vector3.zero;
        ScoreN = 0;
        Mini3ScoreText.text = "0";
        // Round 1 makes 5 swaps of 1 s each; the pick buttons stay disabled until the shuffle
        // ends.
        NowHeadidx = 1;
        Mini3stage = 1;
        Mini3speed = 1f;
        Mini3Btn[0].GetComponent<Outline>().enabled = false;
        Mini3Btn[1].GetComponent<Outline>().enabled = false;
        Mini3Btn[2].GetComponent<Outline>().enabled = false;
        StartCoroutine("Mini3start");
    }

    IEnumerator Mini3start()
    {
        Mini3SubText.gameObject.SetActive(true);
        yield return new WaitForSeconds(3);
        Mini3SubText.gameObject.SetActive(false);
        StartCoroutine("Mini3HeadStart");
    }

    /// <summary>
    /// The drill drops to y = -3, then head 1 comes down over it at the center, and after that the
    /// shuffling begins.
    /// </summary>
    IEnumerator Mini3HeadStart()
    {
        yield return null;
        MiniDrillSprite3.transform.DOMove(new Vector3(0, -3f, 0), 0.5f);
        yield return new WaitForSeconds(0.5f);
        HeadImage[1].transform.DOMove(new Vector3(0, 0.5f, 0), 0.5f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(0.5f);
        StartCoroutine("Mini3HeadMove");
    }

    /// <summary>
    /// Each swap sends the heads in two random slots to each other's x position, (slot - 1) * 1.6,
    /// and swaps their HeadPos entries so that HeadPos keeps matching what is on screen.
    /// </summary>
    IEnumerator Mini3HeadMove()
    {
        for (int i = 0; i < Mini3stage*5; i++)
        {
            Mini3R1 = UnityEngine.Random.Range(0, 3);
            Mini3R2 = UnityEngine.Random.Range(0, 3);

            HeadImage[HeadPos[Mini3R1]].transform.DOMove(new Vector3((Mini3R2- 1) * 1.6f, 0.5f, 0), Mini3speed);
            HeadImage[HeadPos[Mini3R2]].transform.DOMove(new Vector3((Mini3R1-1) * 1.6f, 0.5f, 0), Mini3speed);

            HeadPosTemp = HeadPos[Mini3R1];
            HeadPos[Mini3R1] = HeadPos[Mini3R2];
            HeadPos[Mini3R2] = HeadPosTemp;
            yield return new WaitForSeconds(Mini3speed);
        }

        // Scans the slots for head 1 to record the correct answer before the buttons are enabled.
        NowHeadidx = 0;
        while (NowHeadidx < 3)
        {
            if (HeadPos[NowHeadidx] == 1)
            {
                break;
            }
            NowHeadidx++;
        }

        Mini3Btn[0].enabled = true;
        Mini3Btn[1].enabled = true;
        Mini3Btn[2].enabled = true;

        Mini3Btn[0].GetComponent<Outline>().enabled = true;
        Mini3Btn[1].GetComponent<Outline>().enabled = true;
        Mini3Btn[2].GetComponent<Outline>().enabled = true;

    }

    IEnumerator Mini3Success()
    {
        // Lifts head 1 from the slot that was picked, raises the drill to y = 0 and back to -3,
        // and covers it again. Then it adds a point and shuffles the next, longer round.
        HeadImage[1].transform.DOMove(new Vector3((NowHeadidx - 1) * 1.6f, 3.4f, 0), 0.5f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(0.5f);

        MiniDrillSprite3.transform.DOMove(new Vector3((NowHeadidx - 1) * 1.6f, 0, 0), 0.2f);
        yield return new WaitForSeconds(0.7f);

        MiniDrillSprite3.transform.DOMove(new Vector3((NowHeadidx - 1) * 1.6f, -3, 0), 0.3f);

        yield return new WaitForSeconds(0.3f);
        HeadImage[1].transform.DOMove(new Vector3((NowHeadidx - 1) * 1.6f, 0.5f, 0), 0.5f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(0.5f);
        ScoreN++;
        Mini3ScoreText.text = ScoreN.ToString();
        StartCoroutine("Mini3HeadMove");
    }

    IEnumerator Mini3Fail(int n)
    {
        // Saves and reports the best score before the losing animation; the cooldown and rewards
        // follow 1 s later.
        if (BestScore3 < ScoreN)
        {
            BestScore3 = ScoreN;
            PlayerPrefs.SetInt("MNBS3",BestScore3);
            PlayerPrefs.Save();
        }

        GPGSM.Instance.ReaderBoardMini3Score(BestScore3);

        // Lifts the wrongly picked head so the player can see it.
        HeadImage[HeadPos[n]].transform.DOMove(new Vector3((n - 1) * 1.6f, 3.4f, 0), 0.5f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(1f);

        StartCoroutine(Mini3CoolTimeC(300));
        DT.Mini3Time = DateTime.Now;
        Set_time();

        if (LanguageMini.Instance.isKorean == 1)
        {
            Mini3ScoreOverText.text = "점수 : " + ScoreN.ToString() + " 점";
        }
        else
        {
            Mini3ScoreOverText.text = "SCORE : " + ScoreN.ToString();
        }
        
        Mini3GameOver.SetActive(true);

        // One ruby per correct pick plus one, so 4 correct picks pay 5.
        AddRuby = ScoreN + 1;
        RubyUpdata(AddRuby);
        if (LanguageMini.Instance.isKorean == 1)
        {
            Mini3RubyText.text = "획득 루비 : " + AddRuby.ToString() + " 개";
        }
        else
        {
            Mini3RubyText.text = "RUBY : " + AddRuby.ToString();
        }
    }

    public void Btn_Mini3OK()
    {
        Mini3GameOver.SetActive(false);
        MiniGame3.SetActive(false);
        MiniMainPanel.SetActive(true);
    }

    public void Btn_Mini3Share()
    {
        if (LanguageMini.Instance.isKorean == 1)
        {
            SHARE.shareText("드릴키우기", "[드릴 찾기] 내 점수는~??\n  " + ScoreN + "점!!! ^3^\n https://play.google.com/store/apps/details?id=com.minevik.drill");
        }
        else
        {
            SHARE.shareText("Drill Evolution", "[Find Drill] My Score!!\n  " + ScoreN + "^3^\n https://play.google.com/store/apps/details?id=com.minevik.drill");
        }
    }

    /// <summary>
    /// n is the slot the player tapped: 0, 1 or 2. Every button and outline is turned off first, so
    /// the answer cannot be submitted twice.
    /// </summary>
    public void Btn_Mini3_123(int n)
    {
        Mini3Btn[0].enabled = false;
        Mini3Btn[1].enabled = false;
        Mini3Btn[2].enabled = false;

        Mini3Btn[0].GetComponent<Outline>().enabled = false;
        Mini3Btn[1].GetComponent<Outline>().enabled = false;
        Mini3Btn[2].GetComponent<Outline>().enabled = false;

        if (n == NowHeadidx)
        {
            // 문제없을 시
            Mini3stage++;
            Mini3speed *= 0.8f;
            StartCoroutine("Mini3Success");
        }
        else
        {
            StartCoroutine(Mini3Fail(n));
        }
    }

    //n초에 한번가능
    IEnumerator Mini3CoolTimeC(int timen)
    {
        Mini3Button.enabled = false;
        Mini3CoolImage.gameObject.SetActive(true);

        Mini3CoolTimeN = timen;
        for (int i = 0; i < timen; i++)
        {
            Mini3CoolTimeN--;
            Mini3CoolText.text = string.Format("{0}s", Mini3CoolTimeN);
            yield return WS1;
        }

        Mini3Button.enabled = true;
        Mini3CoolImage.gameObject.SetActive(false);
    }

    #endregion


    #region 기타

    public void WarningText(string str) // 알림창 호출
    {
        // A new message replaces the current one and restarts the 0.6 s hide timer, so an older
        // timer cannot hide the newer message early.
        warningText.text = str;
        warningImage.gameObject.SetActive(true);
        if (WarningC != null)
        {
            StopCoroutine(WarningC);
        }
        WarningC = StartCoroutine(WarningTextC());
    }

    WaitForSeconds WS06 = new WaitForSeconds(0.6f);
    IEnumerator WarningTextC()
    {
        yield return WS06;
        warningImage.gameObject.SetActive(false);
    }

    public void RANK() //랭킹보기 버튼
    {
        WarningText("준비 중입니다.");
    }

    // 미니게임 시간 저장하기
    public void Set_time()
    {
        // Each DateTime is stored as its ToBinary value, written with the invariant culture and
        // joined by commas. PlayerPrefs.Save is not called here.
        string str = DT.Mini1Time.ToBinary().ToString(CultureInfo.InvariantCulture) + ","
            + DT.Mini2Time.ToBinary().ToString(CultureInfo.InvariantCulture) + ","
            + DT.Mini3Time.ToBinary().ToString(CultureInfo.InvariantCulture);
        PlayerPrefs.SetString("DATATIME", str);
    }

    public void Get_time()
    {
        string str = PlayerPrefs.GetString("DATATIME");
        if (!string.IsNullOrEmpty(str))
        {
            string[] parts = str.Split(',');
            long t1, t2, t3;
            // The saved string is used only if it has exactly three parts and each part parses as
            // a long. Anything else leaves DT with its current values.
            if (parts.Length == 3
                && long.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out t1)
                && long.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out t2)
                && long.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out t3))
            {
                // FromBinary can throw ArgumentException on an out-of-range value. Catching it
                // keeps the earlier DT, because DT is only replaced after all three values load.
                try
                {
                    Data_Time loaded = new Data_Time();
                    loaded.Mini1Time = DateTime.FromBinary(t1);
                    loaded.Mini2Time = DateTime.FromBinary(t2);
                    loaded.Mini3Time = DateTime.FromBinary(t3);
                    DT = loaded;
                }
                catch (ArgumentException)
                {
                }
            }
        }
    }
    #endregion

}
