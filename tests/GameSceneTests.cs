/*
 * Drives the game through its button handlers, end to end: Tap takes handler names such as
 * "GM.BtnDig", optionally with an argument after a space, or a "type" step that fills an input
 * field; Wait lets timed effects such as flying keys and rubies finish; Restart builds a scene
 * again. Each test then checks the GM, DataM, MenuM, QuestM and LanguageM singletons, the saved
 * PlayerPrefs keys and the console log. Values saved through DataM methods or PlayerPrefs outlive
 * Restart, while fields set straight on GM do not, and several tests rely on that difference. The
 * starting key count of ten follows from the assertions: one key spent leaves 9.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameSceneTests : GameTest
{
    static GM gm => GM.Instance;
    static DataM data => DataM.Instance;

    /// <summary>Digs until GM enables a box, with every dig giving one.</summary>
    static BoxCtrl DigBox()
    {
        gm.BoxRate = 1;
        Tap("GM.BtnDig");
        return Find<BoxCtrl>();
    }

    [Fact]
    public void LogoShowsKoreanThenTheGameSceneAfterOneSecond()
    {
        Restart("LOGO");
        LOGO logo = Find<LOGO>();
        Assert.Equal("드릴 키우기", logo.Title.text);
        Assert.Equal("샘플 스튜디오", logo.Name.text);
        // One second is the logo's delay, so 1.1 seconds is just past the switch to the game
        // scene.
        Wait(1.1f);
        Assert.Equal("game", Engine.sceneName);
        Assert.NotNull(Find<GM>());
    }

    [Fact]
    public void DigGoesToTheDrillsLimitThenWarnsAndReplayStartsAgain()
    {
        // Ten digs reach the starting drill's depth limit, so the eleventh dig below is the one
        // refused.
        for (int i = 0; i < 10; i++)
        {
            Tap("GM.BtnDig");
        }
        Assert.Equal("10M", gm.DepthText.text);
        Assert.True(GM.isDrillDig);
        Assert.True(Find<SoundDig>().GetComponent<AudioSource>().isPlaying);
        Assert.True(gm.Piece.All(p => p.activeSelf));
        Assert.True(gm.BoxDigNum > 0);
        // The box dig count is saved under BDN as soon as it changes.
        Assert.Equal(gm.BoxDigNum, PlayerPrefs.GetInt("BDN"));
        Wait(0.2f);
        // Expected background, quad texture offset and hole positions once the dig movement has
        // played out for ten digs.
        Assert.Equal(5f, BackgroundCtrl.Instance.FirstBack.transform.position.y, 3);
        Assert.Equal(-0.22f, Find<QuadBackCtrl>().GetComponent<Renderer>().material.mainTextureOffset.y, 3);
        Assert.Equal(0.5f, BackgroundCtrl.Instance.Hole[0].transform.position.y, 3);

        Tap("GM.BtnDig");
        Assert.Equal(10, gm.Depth);
        Assert.False(GM.isDrillDig);
        Assert.Equal("깊이 한계에 도달했습니다.", gm.warningText.text);

        Tap("GM.BtnReplay");
        Assert.Equal("0M", gm.DepthText.text);
        Assert.Equal(0f, BackgroundCtrl.Instance.FirstBack.transform.position.y);
    }

    [Fact]
    public void RareBoxesAreDugFromDrill17On()
    {
        // Even with every dig giving a rare box, the starting drill gets none; only after the
        // highest drill is saved as 17 and the scene rebuilt does one appear.
        gm.RoyalBoxRate = 1;
        Tap("GM.BtnDig");
        Assert.Null(Find<RoyalBoxCtrl>());

        // Saved rather than set on GM, so that the rebuilt scene loads it.
        data.DrillTypeMax_Save(17);
        Restart("game");
        gm.RoyalBoxRate = 1;
        Tap("GM.BtnDig");
        Assert.NotNull(Find<RoyalBoxCtrl>());
    }

    [Fact]
    public void FirstBoxCostsAKeyAndGivesItemZeroAndTheFirstItemQuest()
    {
        DigBox();
        Tap("BoxCtrl.ClickBox");
        // Ten starting keys minus the one spent opening the box.
        Assert.Equal(9, gm.KeyNum);
        Assert.True(data.isItem[0]);
        Assert.Equal("나무 조각", gm.FindText.text);
        Assert.Equal("item 0", gm.FindImage.sprite.name);
        Assert.True(gm.ItemCanvas.gameObject.activeSelf);
        Assert.True(gm.FirstDrillPanel.activeSelf);
        // FIQ at 1 marks the first-item quest as claimable; the quest test below shows it turning
        // to 2 once claimed.
        Assert.Equal(1, PlayerPrefs.GetInt("FIQ"));
        Assert.Equal(1, gm.GiftOpenNum);
        // The opened box is gone once its 0.5 s or so of closing has passed, and the count of
        // boxes on screen is back to zero.
        Wait(0.6f);
        Assert.Null(Find<BoxCtrl>());
        Assert.Equal(0, gm.boxTrueNum);

        // Several names in one Tap are pressed in the given order.
        Tap("GM.BtnItemOk", "GM.BtnFirstDrillOk");
        Assert.False(gm.ItemCanvas.gameObject.activeSelf);
        Assert.False(gm.FirstDrillPanel.activeSelf);
    }

    [Fact]
    public void BoxWithoutAKeyWarnsAndStays()
    {
        // Ten keys are the whole starting stock, so this leaves none.
        gm.KeyUpdata(-10);
        BoxCtrl box = DigBox();
        Tap("BoxCtrl.ClickBox");
        // A full second later the box is still there, since nothing was opened.
        Wait(1f);
        Assert.True(box.gameObject.activeSelf);
        Assert.Equal("열쇠가 부족합니다.", gm.warningText.text);
        Assert.Equal(0, gm.GiftOpenNum);
    }

    [Fact]
    public void KeyBoxGivesThreeKeysThatLandAtTheCounter()
    {
        // Set in the tests that need a drawn box result rather than the first-box outcome shown
        // above.
        data.isGameFirst = 1;
        gm.KeyRate = 1;
        DigBox();
        Tap("BoxCtrl.ClickBox");
        // RandomItem at -1 marks the box as a key box instead of an item.
        Assert.Equal(-1, BoxCtrl.RandomItem);
        Assert.Equal(9, gm.KeyNum);
        // The three keys are added only when they land, so the count moves from 9 to 12 after the
        // flight, not at the click.
        Wait(1.3f);
        Assert.Equal(12, gm.KeyNum);
        Assert.Equal("12", gm.KeyText.text);
    }

    [Fact]
    public void DuplicateItemBecomesABoxPieceAndAutoOpenOpensAlone()
    {
        data.isGameFirst = 1;
        gm.KeyRate = 1000;
        // With items 0 to 4 already held, the item drawn from the auto-opened box comes out as a
        // duplicate and turns into a box piece, which is saved under HBP; the item panel stays
        // closed because auto-open skips it.
        for (int i = 0; i < 5; i++)
        {
            data.GetItem(i);
        }
        Tap("GM.BtnAutoOpen");
        Assert.True(GM.isAutoBox);
        DigBox();
        Wait(1.1f);
        Assert.Equal(1, gm.HasBoxPiece);
        Assert.Equal(1, PlayerPrefs.GetInt("HBP"));
        Assert.False(gm.ItemCanvas.gameObject.activeSelf);
    }

    [Fact]
    public void RareBoxNeedsARareKeyThenGivesTheDrillsRareItem()
    {
        data.DrillTypeMax_Save(18);
        Restart("game");
        gm.RoyalBoxRate = 1;
        Tap("GM.BtnDig");
        Tap("RoyalBoxCtrl.ClickBox");
        Assert.Equal("희귀 열쇠가 부족합니다.", gm.warningText.text);
        Assert.NotNull(Find<RoyalBoxCtrl>());

        gm.RoyalKeyUpdata(1);
        // A chance of 100 for item 1 makes the opening a sure hit; the next test sets item 0's
        // chance to 0 for a sure miss.
        data.ItemRoyalRange[1] = 100;
        Tap("RoyalBoxCtrl.ClickBox");
        Assert.Equal(0, gm.RoyalKeyNum);
        Assert.True(data.isItemRoyal[1]);
        Assert.Equal("무지개 꽃", gm.RoyalText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("IRON"));
        Wait(0.6f);
        Assert.Null(Find<RoyalBoxCtrl>());
    }

    [Fact]
    public void RareBoxMissRaisesTheChanceByFour()
    {
        data.DrillTypeMax_Save(17);
        Restart("game");
        gm.RoyalBoxRate = 1;
        gm.RoyalKeyUpdata(1);
        data.ItemRoyalRange[0] = 0;
        Tap("GM.BtnDig", "RoyalBoxCtrl.ClickBox");
        Assert.False(data.isItemRoyal[0]);
        // A miss at a chance of 0 raises it to 4, shown as "4%" with the fail panel open.
        Assert.Equal(4, data.ItemRoyalRange[0]);
        Assert.Equal("4%", gm.RoyalText.text);
        Assert.True(gm.RoyalFail.activeSelf);
    }

    [Fact]
    public void HundredKeysBecomeARareKeyThatFliesIn()
    {
        Tap("GM.BtnChangeRoyalKey");
        Assert.Equal("열쇠가 부족합니다.", gm.warningText.text);
        // Ten starting keys plus 90 make the exact 100 the rare key costs, leaving 0 keys; the
        // rare key itself is counted only when it has flown in after 1.3 s.
        gm.KeyUpdata(90);
        Tap("GM.BtnChangeRoyalKey");
        Assert.Equal(0, gm.KeyNum);
        Assert.Equal(0, gm.RoyalKeyNum);
        Wait(1.3f);
        Assert.Equal(1, gm.RoyalKeyNum);
        Assert.Equal(1, PlayerPrefs.GetInt("RKEY"));
    }

    [Fact]
    public void DrillUpgradeByRubiesAndByTheNeededItem()
    {
        Tap("GM.BtnDrillUpRuby");
        Assert.Equal("루비가 부족합니다.", gm.warningText.text);
        // Fifteen rubies against an upgrade price of ten leave 5, and the drill goes from 0 to 1,
        // with its image lit and the next one still black.
        gm.RubyUpdata(15);
        Tap("GM.BtnDrillUpRuby");
        Assert.Equal(5, gm.RubyNum);
        Assert.Equal(1, gm.DrillTypeMax);
        Assert.Equal(1, GM.NowDrillType);
        Assert.Equal(1, PlayerPrefs.GetInt("DTMS"));
        Assert.Equal(Color.white, data.DrillImage[1].color);
        Assert.Equal(Color.black, data.DrillImage[2].color);
        Assert.Equal(1, PlayerPrefs.GetInt("FDQ"));
        // The menu labels for the new drill are set a moment later, hence the short wait.
        Wait(0.1f);
        Assert.Equal("나무 드릴", LanguageM.Instance.MenuDrillNameReal.text);
        Assert.Equal("돌맹이", LanguageM.Instance.MenuDrillNeedItem.text);

        Tap("GM.BtnDrillUpItem");
        Assert.Equal("필요 수집품이 부족합니다.", gm.warningText.text);
        // Item 5 is the one the wood drill needs, so the second try upgrades to drill 2.
        data.GetItem(5);
        Tap("GM.BtnDrillUpItem");
        Assert.Equal(2, gm.DrillTypeMax);
        Assert.Equal(100, data.DrillRange[gm.DrillType]);

        // Drill 62 is the last one, so an item upgrade from it is refused and the level stays.
        data.DrillTypeMax_Save(62);
        Restart("game");
        Tap("GM.BtnDrillUpItem");
        Assert.Equal("마지막 드릴입니다.", gm.warningText.text);
        Assert.Equal(62, gm.DrillTypeMax);
    }

    [Fact]
    public void MenuPanelsAndItemDetails()
    {
        MenuM menu = MenuM.Instance;
        Tap("MenuM.MenuBtn");
        Assert.True(menu.MenuCanvas.gameObject.activeSelf);
        Assert.True(menu.DrillPanel.activeSelf);
        Tap("MenuM.btnItem");
        Assert.True(menu.ItemPanel.activeSelf && menu.basicPanel.activeSelf);
        Assert.False(menu.DrillPanel.activeSelf);

        // An item the player does not hold opens no detail panel; after GetItem(2) the same tap
        // shows its name.
        Tap("MenuM.BtnItemSelect 2");
        Assert.False(menu.ItemSelectPanel.gameObject.activeSelf);
        data.GetItem(2);
        Tap("MenuM.BtnItemSelect 2");
        Assert.True(menu.ItemSelectPanel.gameObject.activeSelf);
        Assert.Equal("나뭇잎", menu.ItemSelectText.text);

        Tap("MenuM.BtnRoyalPanel");
        Assert.Equal("방패 드릴부터 얻을 수 있습니다.", gm.warningText.text);
        Assert.True(menu.royalPanel.activeSelf);
        Tap("MenuM.BtnItemRoyalSelect 0");
        Assert.Equal("아직 얻을 수 없습니다.", gm.warningText.text);
        // Set straight on GM, the highest drill changes the hint from "not yet" to the shield
        // drill that can find the item.
        gm.DrillTypeMax = 17;
        Tap("MenuM.BtnItemRoyalSelect 0");
        Assert.Equal("방패 드릴로 얻을 수 있습니다.", gm.warningText.text);
        data.GetItemRoyal(0);
        Tap("MenuM.BtnItemRoyalSelect 0");
        Assert.Equal("기사단장의 방패", menu.ItemRoyalSelectText.text);

        Tap("MenuM.btnQuest", "MenuM.btnShop");
        Assert.True(menu.ShopPanel.activeSelf && !menu.QuestPanel.activeSelf);
        Tap("MenuM.MenuBtn");
        // Closing the menu takes about half a second before the canvas is hidden.
        Wait(0.6f);
        Assert.False(menu.MenuCanvas.gameObject.activeSelf);
    }

    [Fact]
    public void SettingsAreSavedAndOpenInThePlayersLanguage()
    {
        // Sound off sets the listener volume to 0 and the label to OFF.
        Tap("MenuM.MenuBtn", "MenuM.btnSetting", "MenuM.BtnSetting_Sound");
        Assert.Equal("OFF", MenuM.Instance.SettingSoundText.text);
        Assert.Equal(0f, AudioListener.volume);
        // Two presses move the background from index 0 to 2, the mine, switching which quad is
        // shown.
        Tap("MenuM.BtnSetting_Background", "MenuM.BtnSetting_Background", "MenuM.BtnSetting_BackBGM");
        Assert.Equal("[광 산]", BackgroundCtrl.Instance.BackNameText.text);
        Assert.True(BackgroundCtrl.Instance.QuadBack[2].activeSelf && !BackgroundCtrl.Instance.QuadBack[0].activeSelf);
        Assert.Equal("[bgm2]", BackBGM.Instance.BgmText.text);
        Tap("MenuM.BtnSetting_Cafe", "MenuM.BtnSetting_Share", "MenuM.BtnSetting_PlayImage");
        Assert.Contains("[OpenURL] http://cafe.naver.com/minevik", log.ToString());
        Assert.Contains("EXTRA_TEXT, 노가다와 운빨의 운명적인 만남!", log.ToString());
        Assert.True(MenuM.Instance.PlayContentKR.activeSelf && !MenuM.Instance.PlayContentEN.activeSelf);
        Tap("MenuM.BtnUpdatePlayImageOK", "MenuM.BtnSetting_Update");
        Assert.False(MenuM.Instance.PlayImage.gameObject.activeSelf);
        Assert.True(MenuM.Instance.UpdateImage.gameObject.activeSelf);

        // After Restart the sound, background index and music choices come back from the save;
        // pressing each once more wraps the background and music back to the first ones and turns
        // sound on.
        Restart("game");
        Assert.Equal("OFF", MenuM.Instance.SettingSoundText.text);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(2, BackgroundCtrl.Instance.BackIdx);
        Tap("MenuM.BtnSetting_Background", "MenuM.BtnSetting_BackBGM", "MenuM.BtnSetting_Sound");
        Assert.Equal("[하늘 땅]", BackgroundCtrl.Instance.BackNameText.text);
        Assert.Equal("[bgm1]", BackBGM.Instance.BgmText.text);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void CouponGivesHundredRubiesOnceAndTheFieldEmpties()
    {
        // A valid coupon empties the field, closes the coupon window and pays 100 rubies once its
        // flight is over.
        Tap("MenuM.BtnSetting_Coupon", "type MenuM.CouponInputField drilldrill", "MenuM.btnCouponOk");
        Assert.Equal("", MenuM.Instance.CouponInputField.text);
        Assert.False(MenuM.Instance.CouponImage.gameObject.activeSelf);
        Wait(1.6f);
        Assert.Equal(100, gm.RubyNum);

        // The same code again, or any unknown text, is refused with the same warning and the field
        // is emptied too.
        Tap("type MenuM.CouponInputField wrong", "MenuM.btnCouponOk");
        Assert.Equal("이미 사용하거나\n올바르지 않은 쿠폰입니다", gm.warningText.text);
        Assert.Equal("", MenuM.Instance.CouponInputField.text);
    }

    [Fact]
    public void UsedCouponsAreRefusedAfterARestart()
    {
        // Two different valid codes give 200 rubies; after Restart both are still refused, so used
        // codes are saved.
        Tap("type MenuM.CouponInputField drilldrill", "MenuM.btnCouponOk", "type MenuM.CouponInputField newschool", "MenuM.btnCouponOk");
        Wait(2f);
        Assert.Equal(200, gm.RubyNum);
        Restart("game");
        Tap("type MenuM.CouponInputField drilldrill", "MenuM.btnCouponOk", "type MenuM.CouponInputField newschool", "MenuM.btnCouponOk");
        Wait(2f);
        Assert.Equal(200, gm.RubyNum);
        Assert.Equal("이미 사용하거나\n올바르지 않은 쿠폰입니다", gm.warningText.text);
    }

    [Fact]
    public void FirstTimeQuestGoesLockedClaimableClaimed()
    {
        QuestM quest = QuestM.Instance;
        // Gray marks a quest that is still locked; tapping it then gives no rubies.
        Assert.Equal(Color.gray, quest.FirstItemQuestButton.GetComponent<UnityEngine.UI.Image>().color);
        Tap("QuestM.Btn_FirstItemQuest", "QuestM.Btn_FirstDrillQuest");
        Wait(1.3f);
        Assert.Equal(0, gm.RubyNum);
        DigBox();
        Tap("BoxCtrl.ClickBox");
        Assert.Equal(Color.white, quest.FirstItemQuestButton.GetComponent<UnityEngine.UI.Image>().color);
        Tap("QuestM.Btn_FirstItemQuest");
        Wait(1.3f);
        Assert.Equal(5, gm.RubyNum);
        // After claiming, the button is disabled and FIQ moves from 1 to 2.
        Assert.False(quest.FirstItemQuestButton.enabled);
        Assert.Equal(2, PlayerPrefs.GetInt("FIQ"));
    }

    [Fact]
    public void CountQuestsPayAtTheGoalAndRaiseIt()
    {
        QuestM quest = QuestM.Instance;
        // These counts are set on GM without saving, which is why after Restart the box count
        // reads 0 while the raised goal of 28 stays.
        gm.BoxDigNum = 17;
        gm.GiftOpenNum = 18;
        gm.ItemRoyalOpenNum = 9;
        for (int i = 0; i < 10; i++)
        {
            data.GetItem(i);
        }
        Tap("MenuM.btnQuest");
        Assert.Equal("17 / 10", quest.BoxGetNumText.text);
        // Nine rare items opened is short of the goal, so this button stays disabled and its tap
        // below changes nothing.
        Assert.False(quest.ItemRoyalGetNumButton.enabled);
        Tap("QuestM.Btn_ItemRoyalGetNumQuest");
        Tap("QuestM.Btn_BoxGetNumQuest");
        Assert.Equal("17 / 17", quest.BoxGetNumText.text);
        Assert.True(quest.BoxGetNumButton.enabled);
        // Each claim raises its goal, and a count below the new goal disables the button again, as
        // 17 against 28 shows; the rubies from all claims total 45 once they have flown in.
        Tap("QuestM.Btn_BoxGetNumQuest", "QuestM.Btn_GiftGetNumQuest", "QuestM.Btn_GiftGetNumQuest", "QuestM.Btn_ItemGetNumQuest");
        Assert.Equal("17 / 28", quest.BoxGetNumText.text);
        Assert.False(quest.BoxGetNumButton.enabled);
        Assert.Equal("18 / 32", quest.GiftGetNumText.text);
        Assert.Equal("10 / 20", quest.ItemGetNumText.text);
        Wait(1.3f);
        Assert.Equal(45, gm.RubyNum);
        Restart("game");
        Tap("MenuM.btnQuest");
        Assert.Equal("0 / 28", QuestM.Instance.BoxGetNumText.text);
    }

    [Fact]
    public void EventsPayOnceAndStayClaimedAfterARestart()
    {
        // Event1 pays only on the first tap; Event1 gives 50 rubies and Event8 1000 keys on top of
        // the starting ten.
        Tap("EventM.EventOpen", "EventM.Event1", "EventM.Event1", "EventM.Event8");
        Assert.Equal(50, gm.RubyNum);
        Assert.Equal(1010, gm.KeyNum);
        Restart("game");
        EventM events = Find<EventM>();
        Assert.False(events.EventButton1.enabled);
        Assert.False(events.EventButton8.enabled);
        Assert.True(events.EventButton2.enabled);
        // Claimed events stay disabled after Restart, but an unclaimed one still pays, here 100
        // more rubies.
        Tap("EventM.Event1", "EventM.Event2");
        Assert.Equal(150, gm.RubyNum);
    }

    [Fact]
    public void FreeRubyThenA700SecondWaitThatSurvivesARestart()
    {
        CheckM check = Find<CheckM>();
        // The second tap finds the button disabled, so only one ruby arrives.
        Tap("CheckM.CheckOpen", "CheckM.CheckOpen");
        Wait(1.3f);
        Assert.Equal(1, gm.RubyNum);
        Assert.False(check.ThisBtn.enabled);
        Assert.True(check.CoolImage.gameObject.activeSelf);
        Restart("game");
        check = Find<CheckM>();
        Assert.False(check.ThisBtn.enabled);
        // The 700-second wait is kept across Restart and ends after 701 seconds of waiting.
        Assert.Equal("700s", check.CoolText.text);
        Wait(701f);
        Assert.True(check.ThisBtn.enabled);
        Assert.False(check.CoolImage.gameObject.activeSelf);
    }

    [Fact]
    public void LanguageSwitchesEveryLabelAndIsSaved()
    {
        gm.RubyUpdata(10);
        Tap("GM.BtnDrillUpRuby", "LanguageM.Translation");
        Wait(0.3f);
        LanguageM lang = LanguageM.Instance;
        Assert.Equal("MENU", lang.MainMenu.text);
        Assert.Equal("Wood Drill", lang.MenuDrillNameReal.text);
        Assert.Equal("Rock", lang.MenuDrillNeedItem.text);
        Assert.Equal("Next probability", lang.GrowRareItemNext.text);
        // The default of 1 is passed so that reading 0 proves the English choice was saved.
        Assert.Equal(0, PlayerPrefs.GetInt("LG", 1));

        // The saved language also reaches the logo scene, whose title is now English.
        Restart("LOGO");
        Assert.Equal("Drill Evolution", Find<LOGO>().Title.text);
        Wait(1.3f);
        Assert.Equal("Upgrade with Item", LanguageM.Instance.MenuDrillUpgradeItem.text);
        Tap("LanguageM.Translation");
        Wait(0.3f);
        Assert.Equal("메뉴", LanguageM.Instance.MainMenu.text);
    }

    [Fact]
    public void BannerAtStartAndFullScreenAds()
    {
        // The banner is shown as soon as the scene starts.
        Assert.Contains("[Ads] banner BANNER_AD_UNIT_ID shown", log.ToString());
        Wait(0.1f);
        Tap("ADM.ShowInterstitialAds");
        Wait(0.1f);
        // Each full-screen ad is destroyed after being shown, and a second call shows another.
        Assert.Equal(1, Interstitials("shown"));
        Assert.Equal(1, Interstitials("destroyed"));
        Tap("ADM.ShowInterstitialAds");
        Wait(0.1f);
        Assert.Equal(2, Interstitials("shown"));
        // The in-game call shows an ad only some of the time, so 70 taps must give between 4 and
        // 20 more.
        for (int i = 0; i < 70; i++)
        {
            Tap("ADM.ShowInterstitialAdsGame");
            Wait(0.1f);
        }
        Assert.InRange(Interstitials("shown"), 2 + 4, 2 + 20);
        int closed = Interstitials("destroyed");
        // Releasing destroys exactly one more interstitial.
        Tap("ADM.ReleaseInterstitial");
        Assert.Equal(closed + 1, Interstitials("destroyed"));
    }

    /// <summary>
    /// Counts console lines of the form "interstitial INTERSTITIAL_AD_UNIT_ID &lt;what&gt;".
    /// </summary>
    int Interstitials(string what) => log.ToString().Split('\n').Count(l => l.Contains("interstitial INTERSTITIAL_AD_UNIT_ID " + what));

    [Fact]
    public void ClickAndDigSoundsPlayAndMuteOnTheirOwn()
    {
        AudioSource click = Find<SoundClick>().GetComponent<AudioSource>();
        AudioSource dig = Find<SoundDig>().GetComponent<AudioSource>();
        // A muted click sound still plays, at volume 0, while the dig sound keeps volume 1; muting
        // dig and unmuting click swap the two.
        Tap("SoundClick.SoundOff", "SoundClick.BtnClickSound");
        Assert.True(click.isPlaying);
        Assert.Equal(0f, click.volume);
        Assert.Equal(1f, dig.volume);
        Tap("SoundDig.SoundOff", "SoundClick.SoundOn");
        Assert.Equal(1f, click.volume);
        Assert.Equal(0f, dig.volume);
    }

    [Fact]
    public void MiniSceneOpensWithTheSameSaveAndReturns()
    {
        gm.RubyUpdata(33);
        Tap("GM.BtnMiniGame");
        Assert.Equal("mini", Engine.sceneName);
        // The 33 rubies show in the mini scene and are still there on return, and only one DataM
        // object exists afterwards.
        Assert.Equal("33", MGM.Instance.RubyText.text);
        Tap("MGM.BtnMainGame");
        Assert.Equal("game", Engine.sceneName);
        Assert.Equal(33, GM.Instance.RubyNum);
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(DataM)));
    }
}
