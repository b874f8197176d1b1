/*
 * Sets every UI label of the main game to Korean or English, using a 0/1 flag stored under the
 * PlayerPrefs key "LG". Awake stores the component in a static Instance, which other code uses to
 * reach it and its Translation toggle. Start calls LanguageInit, which reads the stored flag (1
 * when missing) and starts the matching coroutine. Translation switches the flag, starts the other
 * coroutine and saves the new value. Each coroutine writes its labels in groups, waiting for the
 * end of the frame between groups, and reads drill indexes from GM.Instance and name tables from
 * DataM.Instance for the drill and needed-item labels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds one Inspector-assigned Text per translated label. A field left unassigned makes the
/// running coroutine throw when it reaches that label, so that label and every label after it keep
/// their previous text.
/// </summary>
public class LanguageM : MonoBehaviour {

    /// <summary>
    /// Written only by Awake; if the scene holds more than one instance, the one whose Awake runs
    /// last is kept.
    /// </summary>
    private static LanguageM _instance = null;

    /// <summary>
    /// Logs a message and returns null when read before any Awake has run, so callers must not rely
    /// on it from code that can run earlier.
    /// </summary>
    public static LanguageM Instance {
        get {
            if (_instance == null) {
                Debug.Log("DataM == null");
            }
            return _instance;
        }
    }

    /// <summary>
    /// Header only groups the fields in the Inspector; it has no effect at runtime.
    /// </summary>
    [Header("Main")]
    //메인 메뉴
    public Text MainMenu;
    public Text MainGame;
    public Text MainAutoDrill;
    public Text MainAutoOpen;
    public Text MainFreeRuby;
    public Text MainEvent;
    public Text MainNowLocation;
    public Text MainRoyalZone;
    public Text MainDuplicateItem;
    public Text MainBuffToLimit1;
    public Text MainBuffToLimit2;
    public Text MainBuffAutoDrill;
    public Text MainBuffAutoOpen;
    public Text MainBuffKeyRich;
    public Text MainBuffDrillOil;
    public Text MainReplay;
    public Text MainCritical;



    [Header("Drill")]//드릴 메뉴
    public Text MenuDrill;
    public Text MenuDrillInfo;
    public Text MenuDrillName;
    public Text MenuDrillDepthLevel;//깊이 한계
    public Text MenuDrillAbility;
    public Text MenuDrillDigLevel;//발굴 능력
    public Text MenuDrillDigLevelCount;//단계
    public Text MenuDrillDigLevelUp;
    public Text MenuDrillDigLevelUpSub;
    public Text MenuDrillDigLevelMax;
    public Text MenuDrillAutoLevel;//자동 드릴
    public Text MenuDrillAutoLevelCount;//단계
    public Text MenuDrillAutoLevelUp;
    public Text MenuDrillAutoLevelUpSub;
    public Text MenuDrillAutoLevelMax;
    public Text MenuDrillUpgrade;
    public Text MenuDrillUpgradeRuby;//루비로 업글
    public Text MenuDrillUpgradeItem;//수집품으로 업글
    public Text MenuDrillNameReal;//실제 드릴값 이름
    public Text MenuDrillNeedItem;//실제 업그레이드 필요 아이템 이름



    [Header("Item")]
    public Text MenuItem;
    public Text MenuItemNormalItem;//일반 유물
    public Text MenuItemRareItem;//희귀 유물
    public Text MenuItemCritical; //크리티컬
    public Text MenuItemCriticalLevel; //크리티컬


    [Header("Challenge")]
    public Text MenuChallenge;//도전과제
    public Text MenuChallengeFirstItem;//첫 수집품 발견!
    public Text MenuChallengeFirstDrillUp;//첫 드릴 업그레이드!
    public Text MenuChallengeExcavatedBoxCount;//상자 발굴 횟수
    public Text MenuChallengeOpenedGiftBoxCount;//선물 상자 오픈 횟수
    public Text MenuChallengeExcavatedRareBoxCound;//희귀 상자 발굴 횟수
    public Text MenuChallengeRefresh; //새로고침



    [Header("Store")]
    public Text MenuStore;
    public Text MenuStoreAD1;
    public Text MenuStoreAD2;
    public Text MenuStoreAD3;
    public Text MenuStoreFreeKey;
    public Text MenuStoreKeyRich1;
    public Text MenuStoreDrillOil1;
    public Text MenuStoreKeyRich2;
    public Text MenuStoreDrillOil2;
    public Text MenuStoreChangeKey400;
    public Text MenuStoreChangeRuby10;
    public Text MenuStoreChangeRoyalKey;
    public Text MenuStoreChangeRuby;
    public Text MenuStoreChangeKey1;
    public Text MenuStoreChangeKey10;
    public Text MenuStoreChangeKey100;
    public Text MenuStoreFreeKeySub;
    public Text MenuStoreKeyRich1Sub;
    public Text MenuStoreDrillOil1Sub;
    public Text MenuStoreKeyRich2Sub;
    public Text MenuStoreDrillOil2Sub;
    public Text MenuStoreChangeKey400Sub;
    public Text MenuStoreChangeRuby10Sub;
    public Text MenuStoreChangeRoyalKeySub;
    public Text MenuStoreChangeRubySub;
    public Text MenuStoreChangeKey1Sub;
    public Text MenuStoreChangeKey10Sub;
    public Text MenuStoreChangeKey100Sub;

    [Header("Setting")]
    public Text MenuSettingSound;//사운드
    public Text MenuSettingCommunity;//커뮤니티
    public Text MenuSettingBackground;//배경
    public Text MenuSettingBgm; //배경 음악
    public Text MenuSettingCoupon; //쿠폰 입력
    public Text MenuSettingUpdate;//업데이트 내역
    public Text MenuSettingPlayMethod;//플레이방법
    public Text MenuSettingGameShare;//게임 공유하기
    public Text MenuSettingDeleteGame;//게임을 삭제해도 데이터는 사라집니다..!
    public Text MenuSettingEmail;//개발자 메일

    [Header("Constant")]
    //팝업창
    public Text FreeRubyTitle;
    public Text FreeRubySub;
    public Text FreeRubyClose;
    public Text EventTitle;
    public Text EventClose;
    public Text PopOk;
    public Text PopCancel;
    public Text ItemOk;
    public Text RoyalOk;

    //튜토리얼
    public Text TutorialOk1;
    public Text TutorialOk2;
    public Text TutorialOk3;
    public Text TutorialOk4;
    public Text Tutorial1;
    public Text Tutorial2;
    public Text Tutorial3;
    public Text Tutorial4;
    public Text Tutorial4_2;

    [Header("Grow")]
    public Text GrowItemOk;//드릴 업그레이드
    public Text GrowItemDrillUpgrade;
    public Text GrowItemDrillUpgradeSub;
    public Text GrowNewDrillOk;//새 드릴
    public Text GrowNewDrillDepth;//깊이 한계 : 
    public Text GrowRareItemOk;//희귀 아이템
    public Text GrowRareItemGet;//획득!
    public Text GrowRareItemFail;//획득 실패
    public Text GrowRareItemNext;//다음 획득 확률은 00%로 증가합니다.


    /// <summary>
    /// Language flag, overwritten from PlayerPrefs in LanguageInit whatever the Inspector holds.
    /// LanguageInit shows Korean only for 1 and English for any other value. Translation sends 1 to
    /// English and every other value to Korean, so a stored 2 shows English at start and switches
    /// to Korean on the first toggle.
    /// </summary>
    public int isKorean;

    /// <summary>
    /// Sets the singleton before any Start runs, so Start methods in the scene can read Instance.
    /// </summary>
    void Awake() {
        _instance = this;
    }

    /// <summary>
    /// Runs in Start, after the Awake calls of the scene's objects, so the singletons whose tables
    /// the coroutines read can be set by then. GC.Collect then forces a full collection right away,
    /// while the coroutine has only run up to its first yield.
    /// </summary>
    void Start() {
        LanguageInit();
                System.GC.Collect();
    }



    /// <summary>
    /// Switches language on each call. With flag 1 it starts the English coroutine and stores 0;
    /// otherwise it starts the Korean one and stores 1. StartCoroutine returns after the first
    /// label group, so the flag is saved while the remaining labels still change over the next
    /// frames. PlayerPrefs.Save writes the prefs to storage at once instead of waiting for the
    /// application to quit.
    /// </summary>
    public void Translation() {

        if ( isKorean == 1) {
            StartCoroutine(TranslationEN());
            isKorean = 0;
            PlayerPrefs.SetInt("LG", isKorean);
            PlayerPrefs.Save();
        }
        else {
            StartCoroutine(TranslationKR());
            isKorean = 1;
            PlayerPrefs.SetInt("LG", isKorean);
            PlayerPrefs.Save();
        }

                System.GC.Collect();

    }

    /// <summary>
    /// Applies the stored language without writing anything back. A key that was never written
    /// gives 1, so a first launch shows Korean.
    /// </summary>
    public void LanguageInit() {
        isKorean = PlayerPrefs.GetInt("LG", 1);

        if ( isKorean == 1 ) {
            StartCoroutine(TranslationKR());
        }
        else {
            StartCoroutine(TranslationEN());
        }
    }

    /// <summary>
    /// Writes the Korean text in eight groups split by seven end-of-frame waits, so the label
    /// updates spread across several frames instead of landing in one.
    /// </summary>
    IEnumerator TranslationKR() {
        //메인 메뉴
        MainMenu.text = "메뉴";
        MainGame.text = "게임";
        MainAutoDrill.text = "자동 드릴";
        MainAutoOpen.text = "자동 열기";
        MainFreeRuby.text = "공짜 보석";
        MainEvent.text = "이벤트";
        MainNowLocation.text = "현재 위치";
        MainRoyalZone.text = "희귀 상자\n발굴 구역";
        MainDuplicateItem.text = "중복 수집품 ";

        MainBuffToLimit1.text = "한계에 닿을 때 까지";
        MainBuffToLimit2.text = "한계에 닿을 때 까지";
        MainBuffAutoDrill.text = "자동 드릴";
        MainBuffAutoOpen.text = "자동 열기";
        MainBuffKeyRich.text = "열쇠 풍년";
        MainBuffDrillOil.text = "드릴에 기름칠";
        MainReplay.text = "다시 파기";
        MainCritical.text = "크리티컬!!\n+10M";



        // Everything below this wait, including the DataM and GM lookups, runs at the end of the
        // first frame and not inside the StartCoroutine call.
        yield return new WaitForEndOfFrame();
        //드릴 메뉴
        MenuDrill.text = "드릴";
        MenuDrillInfo.text = "드릴 정보";
        MenuDrillName.text = "이름";
        MenuDrillDepthLevel.text = "깊이 단계";
        MenuDrillAbility.text = "능력 강화";
        MenuDrillDigLevel.text = "발굴 능력";
        MenuDrillDigLevelCount.text = "단계";
        MenuDrillDigLevelUp.text = "발굴 능력 강화";
        MenuDrillDigLevelUpSub.text = "박스 획득 확률 증가";
        MenuDrillDigLevelMax.text = "(최대 46단계)";
        MenuDrillAutoLevel.text = "자동 드릴";
        MenuDrillAutoLevelCount.text = "단계";
        MenuDrillAutoLevelUp.text = "자동 드릴 강화";
        MenuDrillAutoLevelUpSub.text = "자동 드릴 속도 증가";
        MenuDrillAutoLevelMax.text = "(최대 21단계)";
        MenuDrillUpgrade.text = "드릴 업그레이드";
        MenuDrillUpgradeRuby.text = "루비로 업그레이드";
        MenuDrillUpgradeItem.text = "수집품으로 업그레이드";
        // Picks the Korean name at index GM.Instance.DrillType; an index outside DrillName throws
        // and stops every later assignment in this coroutine.
        MenuDrillNameReal.text = DataM.Instance.DrillName[GM.Instance.DrillType];
        // At the last drill type or beyond, the drill name label just set is replaced with "MAX"
        // and the needed-item label keeps its previous text. Otherwise the needed item is every
        // fifth entry of the item table: a DrillTypeMax of 3 reads ItemName[15]. With DrillNum 10,
        // any DrillTypeMax of 9 or more takes the MAX branch.
        if ( GM.Instance.DrillTypeMax >= DataM.Instance.DrillNum - 1 ) {
            MenuDrillNameReal.text = "MAX";
        }
        else {
            MenuDrillNeedItem.text = DataM.Instance.ItemName[GM.Instance.DrillTypeMax * 5];
        }


        // Same end-of-frame wait as above; each group of labels is written in its own frame.
        yield return new WaitForEndOfFrame();
        //유물 메뉴
        MenuItem.text = "수집품";
        MenuItemNormalItem.text = "일반 수집품";
        MenuItemRareItem.text = "희귀 수집품";
        MenuItemCritical.text = "크리티컬 : ";
        MenuItemCriticalLevel.text = "단계";

        yield return new WaitForEndOfFrame();
        //도전과제 메뉴
        MenuChallenge.text = "도전과제";
        MenuChallengeFirstItem.text = "첫 수집품 발견!";
        MenuChallengeFirstDrillUp.text = "첫 드릴 업그레이드!";
        MenuChallengeExcavatedBoxCount.text = "상자 발굴 횟수";
        MenuChallengeOpenedGiftBoxCount.text = "선물 상자 오픈 횟수";
        MenuChallengeExcavatedRareBoxCound.text = "희귀 상자 발굴 횟수";
        MenuChallengeRefresh.text = "새로고침";

        yield return new WaitForEndOfFrame();
        //상점 메뉴
        MenuStore.text = "상점";
        // The three ad labels use the same text and are set one by one, so adding a fourth ad
        // button needs its own field and a line in both coroutines.
        MenuStoreAD1.text = "광고 시청";
        MenuStoreAD2.text = "광고 시청";
        MenuStoreAD3.text = "광고 시청";
        MenuStoreFreeKey.text = "굴러다니는 열쇠";
        MenuStoreKeyRich1.text = "열쇠 풍년";
        MenuStoreDrillOil1.text = "드릴에 기름칠 [25%]";
        MenuStoreKeyRich2.text = "열쇠 풍년";
        MenuStoreDrillOil2.text = "드릴에 기름칠 [20%]";
        MenuStoreChangeKey400.text = "열쇠로 바꾸기 [400]";
        MenuStoreChangeRuby10.text = "루비로 바꾸기 [10]";
        MenuStoreChangeRoyalKey.text = "희귀 열쇠로 바꾸기";
        MenuStoreChangeRuby.text = "루비로 바꾸기";
        MenuStoreChangeKey1.text = "열쇠로 바꾸기 [1]";
        MenuStoreChangeKey10.text = "열쇠로 바꾸기 [10]";
        MenuStoreChangeKey100.text = "열쇠로 바꾸기 [100]";
        // The exchange and buff amounts in these descriptions are fixed text and are not read from
        // any game value.
        MenuStoreFreeKeySub.text = "무료 열쇠 30개를 얻는다.\n";
        MenuStoreKeyRich1Sub.text = "60초 동안 열쇠 상자만 나온다.\n";
        MenuStoreDrillOil1Sub.text = "60초 동안 발굴 능력을\n25%로 상승시킨다.";
        MenuStoreKeyRich2Sub.text = "60초 동안 열쇠 상자만 나온다.\n";
        MenuStoreDrillOil2Sub.text = "60초 동안 발굴 능력을\n20%로 상승시킨다.";
        MenuStoreChangeKey400Sub.text = "루비 50개를\n열쇠 400개로 바꾼다.";
        MenuStoreChangeRuby10Sub.text = "열쇠 200개를\n루비 10개로 바꾼다.";
        MenuStoreChangeRoyalKeySub.text = "열쇠 100개를\n희귀 열쇠 1개로 바꾼다.";
        MenuStoreChangeRubySub.text = "희귀 열쇠 3개를\n루비 1개로 바꾼다.";
        MenuStoreChangeKey1Sub.text = "중복 수집품 10개를\n열쇠 1개로 바꾼다.";
        MenuStoreChangeKey10Sub.text = "중복 수집품 40개를\n열쇠 10개로 바꾼다.";
        MenuStoreChangeKey100Sub.text = "중복 수집품 300개를\n열쇠 100개로 바꾼다.";
        yield return new WaitForEndOfFrame();
        //설정 메뉴
        MenuSettingSound.text = "소리";
        MenuSettingCommunity.text = "카페";
        MenuSettingBackground.text = "배경";
        MenuSettingBgm.text = "배경 음악";
        MenuSettingCoupon.text = "쿠폰 입력";
        MenuSettingUpdate.text = "업데이트 내역";
        MenuSettingPlayMethod.text = "플레이 방법";
        MenuSettingGameShare.text = "게임 공유하기";
        MenuSettingDeleteGame.text = "게임을 삭제하면 데이터도 함께 사라집니다..!";
        MenuSettingEmail.text = "개발자 이메일\ndeveloper@mail.example";

        yield return new WaitForEndOfFrame();
        //공짜 루비
        FreeRubyTitle.text = "공짜 루비";
        FreeRubySub.text = "700초에 한번씩 루비를 드립니다~!";
        FreeRubyClose.text = "닫기";
        //이벤트
        EventTitle.text = "이벤트";
        EventClose.text = "닫기";
        //공용
        PopOk.text = "확 인";
        PopCancel.text = "취 소";
        ItemOk.text = "확 인";
        RoyalOk.text = "확 인";


        // Each tutorial popup has its own confirm label, so all four must be written in both
        // coroutines.
        TutorialOk1.text = "확 인";
        TutorialOk2.text = "확 인";
        TutorialOk3.text = "확 인";
        TutorialOk4.text = "확 인";

        //튜토리얼
        Tutorial1.text = "화면을 터치하여\n상자를 발굴하고\n\" 나무조각 \" 을 얻으세요.";
        Tutorial2.text = "메뉴를 클릭하여\n다음 드릴로\n\" 업그레이드 \" 하세요.";
        Tutorial3.text = "노란 열쇠 하나를 사용하여\n상자를 열 수 있습니다.\n\n파란 열쇠는 높은 단계의\n드릴이 발굴하는 희귀상자를\n열 수 있습니다.";
        Tutorial4.text = "중복 수집품은 모아서\n상점에서 열쇠로 교환할 수\n있습니다.";
        Tutorial4_2.text = "그럼, 이제 땅을 파볼까요?!";
        // Last wait; the grow popup labels below are written in the final frame of the coroutine.
        yield return new WaitForEndOfFrame();
        //드릴 업그레이드
        GrowItemOk.text = "확 인";
        GrowItemDrillUpgrade.text = "드릴 업그레이드\n수집품 발견!";
        GrowItemDrillUpgradeSub.text = "드릴을 업그레이드하세요.";
        GrowNewDrillOk.text = "확 인";
        GrowNewDrillDepth.text = "깊이 한계";
        GrowRareItemOk.text = "확 인";
        GrowRareItemGet.text = "희귀 수집품 획득!";
        GrowRareItemFail.text = "획득 실패";
        GrowRareItemNext.text = "다음 획득 확률";


    }


    /// <summary>
    /// Writes English text to the same labels, in the same order and with the same seven waits as
    /// TranslationKR. Any label added to one coroutine must be added to the other, or it keeps the
    /// old language after a switch.
    /// </summary>
    IEnumerator TranslationEN() {
        //메인 메뉴
        MainMenu.text = "MENU";
        MainGame.text = "GAME";
        MainAutoDrill.text = "AUTO DRILL";
        MainAutoOpen.text = "AUTO OPEN";
        MainFreeRuby.text = "FREE RUBY";
        MainEvent.text = "EVENT";
        MainNowLocation.text = "NOW";
        MainRoyalZone.text = "RARE BOX\nZONE";
        MainDuplicateItem.text = "EMPTY BOX ";


        MainBuffToLimit1.text = "Until reach the limit";
        MainBuffToLimit2.text = "Until reach the limit";
        MainBuffAutoDrill.text = "Auto Drill";
        MainBuffAutoOpen.text = "Auto Open";
        MainBuffKeyRich.text = "Only key";
        MainBuffDrillOil.text = "Fast drill";
        MainReplay.text = "REPLAY";
        MainCritical.text = "CRITICAL!!\n+10M";



        yield return new WaitForEndOfFrame();
        //드릴 메뉴
        MenuDrill.text = "Drill";
        MenuDrillInfo.text = "DRILL";
        MenuDrillName.text = "Name";
        MenuDrillDepthLevel.text = "Depth Limit";
        MenuDrillAbility.text = "LEVEL";
        MenuDrillDigLevel.text = "Dig Lv";
        MenuDrillDigLevelCount.text = "LV";
        MenuDrillDigLevelUp.text = "Dig Ability Up";
        MenuDrillDigLevelUpSub.text = "box excavation up";
        MenuDrillDigLevelMax.text = "(MAX 46Lv)";
        MenuDrillAutoLevel.text = "Auto Lv";
        MenuDrillAutoLevelCount.text = "LV";
        MenuDrillAutoLevelUp.text = "Auto Drill Up";
        MenuDrillAutoLevelUpSub.text = "Auto drill speed up";
        MenuDrillAutoLevelMax.text = "(MAX 21Lv)";
        MenuDrillUpgrade.text = "DRILL UPGRADE";
        MenuDrillUpgradeRuby.text = "Upgrade with Ruby";
        MenuDrillUpgradeItem.text = "Upgrade with Item";
        // Same rule as the Korean path, but reading DrillNameEN and ItemNameEN. These tables need
        // as many entries as the Korean ones, or an index valid in Korean throws here.
        MenuDrillNameReal.text = DataM.Instance.DrillNameEN[GM.Instance.DrillType];
        // The MAX check uses the same bound as the Korean path, so "MAX" appears at the same drill
        // type in both languages.
        if (GM.Instance.DrillTypeMax >= DataM.Instance.DrillNum - 1) {
            MenuDrillNameReal.text = "MAX";
        }
        else {
            MenuDrillNeedItem.text = DataM.Instance.ItemNameEN[GM.Instance.DrillTypeMax * 5];
        }

        // Each following group lands one frame later, as in the Korean coroutine.
        yield return new WaitForEndOfFrame();
        //유물 메뉴
        MenuItem.text = "Item";
        MenuItemNormalItem.text = "Normal Item";
        MenuItemRareItem.text = "Rare Item";
        MenuItemCritical.text = "Critical : ";
        MenuItemCriticalLevel.text = "Lv";

        yield return new WaitForEndOfFrame();
        //도전과제 메뉴
        MenuChallenge.text = "Challenge";
        MenuChallengeFirstItem.text = "First collection found!";
        MenuChallengeFirstDrillUp.text = "Upgrade first drill!";
        MenuChallengeExcavatedBoxCount.text = "Excavated box count";
        MenuChallengeOpenedGiftBoxCount.text = "Opened gift box count";
        MenuChallengeExcavatedRareBoxCound.text = "Excavated rare box count";
        MenuChallengeRefresh.text = "REFRESH";

        yield return new WaitForEndOfFrame();
        //상점 메뉴
        MenuStore.text = "Shop";
        MenuStoreAD1.text = "View ad";
        MenuStoreAD2.text = "View ad";
        MenuStoreAD3.text = "View ad";
        MenuStoreFreeKey.text = "Free Key";
        MenuStoreKeyRich1.text = "Only Key";
        MenuStoreDrillOil1.text = "Fast Drill [25%]";
        MenuStoreKeyRich2.text = "Only Key";
        MenuStoreDrillOil2.text = "Fast Drill [20%]";
        MenuStoreChangeKey400.text = "Exchange to Key [400]";
        MenuStoreChangeRuby10.text = "Exchange to Ruby [10]";
        MenuStoreChangeRoyalKey.text = "Exchange to Rare Key";
        MenuStoreChangeRuby.text = "Exchange to Ruby";
        MenuStoreChangeKey1.text = "Exchange to Key [1]";
        MenuStoreChangeKey10.text = "Exchange to Key [10]";
        MenuStoreChangeKey100.text = "Exchange to Key [100]";
        MenuStoreFreeKeySub.text = "Get 30 free keys.\n";
        MenuStoreKeyRich1Sub.text = "Only the key box comes out\nfor 60 seconds.";
        MenuStoreDrillOil1Sub.text = "Increase drill speed to 25%\nfor 60 seconds.";
        MenuStoreKeyRich2Sub.text = "Only the key box comes out\nfor 60 seconds.";
        MenuStoreDrillOil2Sub.text = "Increase drill speed to 20%\nfor 60 seconds.";
        MenuStoreChangeKey400Sub.text = "Exchanging 50 rubies\nwith 400 keys.";
        MenuStoreChangeRuby10Sub.text = "Exchanging 200 keys\nwith 10 rubies.";
        MenuStoreChangeRoyalKeySub.text = "Exchanging 100 keys\nwith 1 rare keys.";
        MenuStoreChangeRubySub.text = "Exchanging 1 ruby\nwith 3 rare keys.";
        MenuStoreChangeKey1Sub.text = "Exchanging 10 empth box\nwith 1 key.";
        MenuStoreChangeKey10Sub.text = "Exchanging 40 empth boxes\nwith 10 keys.";
        MenuStoreChangeKey100Sub.text = "Exchanging 300 empth boxes\nwith 100 keys.";
        yield return new WaitForEndOfFrame();
        //설정 메뉴
        MenuSettingSound.text = "Sound";
        MenuSettingCommunity.text = "Community";
        MenuSettingBackground.text = "Skin";
        MenuSettingBgm.text = "Music";
        MenuSettingCoupon.text = "Coupon";
        MenuSettingUpdate.text = "Update History";
        MenuSettingPlayMethod.text = "Play Method";
        MenuSettingGameShare.text = "Share Game";
        MenuSettingDeleteGame.text = "Deleting a game will also delete the data..!";
        MenuSettingEmail.text = "Developer mail\ndeveloper@mail.example";

        yield return new WaitForEndOfFrame();
        //공짜 루비
        FreeRubyTitle.text = "Free Ruby";
        FreeRubySub.text = "Give one ruby \u200B\u200Bper 700 seconds~!";
        FreeRubyClose.text = "X";
        //이벤트
        EventTitle.text = "EVENT";
        EventClose.text = "X";
        //공용
        PopOk.text = "OK";
        PopCancel.text = "CANCEL";
        ItemOk.text = "OK";
        RoyalOk.text = "OK";

        // The tutorial confirm labels get the same "OK" text as the popup buttons above.
        TutorialOk1.text = "OK";
        TutorialOk2.text = "OK";
        TutorialOk3.text = "OK";
        TutorialOk4.text = "OK";


        //튜토리얼
        Tutorial1.text = "Touch the screen\nto excavate the box\nand get a \" Wood Piece \".";
        Tutorial2.text = "Click on the menu\nand \" Upgrade \"\nwith the next drill.";
        Tutorial3.text = "You can open the box\nusing one yellow key.\n\nThe blue key can open\na rare box drilling\nhigh-level drill.";
        Tutorial4.text = "Empty boxes can be\ncollected and exchanged\nfor keys in shop.";
        Tutorial4_2.text = "So, let's dig the ground now!";
        // Final wait before the grow popup labels, as in TranslationKR.
        yield return new WaitForEndOfFrame();
        //드릴 업그레이드
        GrowItemOk.text = "OK";
        GrowItemDrillUpgrade.text = "YOU FOUND AN ITEM\nTO UPGRADE THE DRILL!";
        GrowItemDrillUpgradeSub.text = "Upgrade your drill~~!";
        GrowNewDrillOk.text = "OK";
        GrowNewDrillDepth.text = "DEPTH LIMIT";
        GrowRareItemOk.text = "OK";
        GrowRareItemGet.text = "RARE ITEM!!";
        GrowRareItemFail.text = "FAIL";
        GrowRareItemNext.text = "Next probability";
    }

}
