/*
 * Drives the mini-game scene with typed taps and timed waits, then checks its panels, texts,
 * rubies and saved PlayerPrefs keys. It covers the floor race, the avoid, tap and find games,
 * drill choice, the power-up, waits that outlast a restart, and two small demo scenes. Most tests
 * enter through OpenMini, which saves the best drill and sets rubies before tapping the game
 * scene's mini-game button. Dodge and RightSlot read object positions to pick the next tap, so
 * their lane widths must match where the scene places hurdles and heads.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniSceneTests : GameTest
{
    /// <summary>
    /// Reads MGM.Instance on every use, so after Restart and reopening the scene it gives the new
    /// instance, not the one from before.
    /// </summary>
    static MGM mgm => MGM.Instance;

    /// <summary>Opens the mini scene from the game scene with a best drill and rubies.</summary>
    static void OpenMini(int drillTypeMax, int rubies)
    {
        DataM.Instance.DrillTypeMax_Save(drillTypeMax);
        GM.Instance.RubyUpdata(rubies);
        Tap("GM.BtnMiniGame");
    }

    /// <summary>
    /// Repeats one tap n times; with n of zero nothing is tapped.
    /// </summary>
    static void Taps(string tap, int n)
    {
        for (int i = 0; i < n; i++)
        {
            Tap(tap);
        }
    }

    [Fact]
    public void RaceWinPaysFiveRubiesAndOpensTheNextFloor()
    {
        OpenMini(38, 0);
        Tap("MGM.Btn_MainGameStart");
        // With a best drill of 38 the race is refused with a warning and its panel stays closed.
        Assert.Equal("황룡 드릴부터 입장할 수 있습니다.", mgm.warningText.text);
        Assert.False(mgm.MainGamePanl.activeSelf);

        // Saving 39 without reopening the scene is enough, so the entry check reads the saved best
        // drill when the button is tapped.
        DataM.Instance.DrillTypeMax_Save(39);
        Tap("MGM.Btn_MainGameStart");
        Assert.True(mgm.MainGamePanl.activeSelf);
        // The player's button stays off through a 3-second countdown.
        Assert.False(mgm.MyButton.enabled);
        Wait(3f);
        Assert.True(mgm.MyButton.enabled);
        // After 200 taps the race is expected to be won from zero rubies, paying 5 and moving
        // STAGE from 1 to 2.
        Taps("MGM.Btn_MyButton", 200);
        Assert.True(mgm.GameOverPanel.activeSelf);
        Assert.Equal("지하 1층 돌파!", mgm.GameOverText.text);
        Assert.Equal("5", mgm.RubyText.text);
        Assert.Equal(2, PlayerPrefs.GetInt("STAGE"));
        Assert.Equal("지하 2층 입장", mgm.StageNameText.text);
        Tap("MGM.Btn_BackMove");
        Assert.True(mgm.MiniMainPanel.activeSelf && !mgm.MainGamePanl.activeSelf);
    }

    [Fact]
    public void RaceIsLostWhenTheRivalsBarFills()
    {
        OpenMini(39, 0);
        Tap("MGM.Btn_MainGameStart");
        // After the 3 s countdown the rival's bar needs 100 steps of 0.4 s. At 3 + 99 × 0.4 = 42.6
        // s the race is still running, and one more step ends it.
        Wait(3f + 99 * 0.4f);
        Assert.False(mgm.GameOverPanel.activeSelf);
        Wait(0.4f);
        Assert.True(mgm.GameOverPanel.activeSelf);
        Assert.Equal("돌파 실패...", mgm.GameOverText.text);
        // A loss shows no ruby gain, turns the player's button off and stops the rival's
        // animation.
        Assert.False(mgm.RubyGetText.activeSelf);
        Assert.False(mgm.MyButton.enabled);
        Assert.Equal(0, mgm.EnemyAniObj.GetComponent<Animator>().speed);
    }

    [Fact]
    public void HiddenDrillUnlocksOnClearingFloor50()
    {
        // Starting on floor 49 with power 50 lets 90 taps clear the floor. That reaches floor 50
        // but leaves HDTM unset; the -1 default tells unset apart from 0.
        PlayerPrefs.SetInt("STAGE", 49);
        PlayerPrefs.SetFloat("MYPOWER", 50f);
        OpenMini(39, 0);
        Tap("MGM.Btn_MainGameStart");
        Wait(3f);
        Taps("MGM.Btn_MyButton", 90);
        Assert.Equal(50, PlayerPrefs.GetInt("STAGE"));
        Assert.Equal(-1, PlayerPrefs.GetInt("HDTM", -1));

        // Back and start again to race floor 50.
        Tap("MGM.Btn_BackMove", "MGM.Btn_MainGameStart");
        Wait(3f);
        Taps("MGM.Btn_MyButton", 100);
        // Clearing floor 50 saves HDTM as 0, turns the first hidden drill image white and leaves
        // the second black.
        Assert.Equal(0, PlayerPrefs.GetInt("HDTM"));
        Assert.Equal(Color.white, mgm.HiddenDrillScrollImage[0].color);
        Assert.Equal(Color.black, mgm.HiddenDrillScrollImage[1].color);
        // The new-drill panel shows only after a further 2 s.
        Wait(2f);
        Assert.True(mgm.NewDrillPanel.activeSelf);
        Assert.Equal("토끼 드릴", mgm.NewDrillText.text);
        Assert.Equal("50층 돌파! 지하 드릴!", mgm.NewDrillStageText.text);
        Tap("MGM.NewDrillOK");
        Assert.False(mgm.NewDrillPanel.activeSelf);
    }

    [Fact]
    public void AvoidGameScoresPassingHurdlesAndEndsOnAHit()
    {
        OpenMini(5, 0);
        Tap("MGM.Btn_Mini1Start");
        Assert.Equal("루비가 부족합니다.", mgm.warningText.text);
        // Three rubies, less the one that starting costs, leave "2".
        mgm.RubyUpdata(3);
        Tap("MGM.Btn_Mini1Start");
        Assert.Equal("2", mgm.RubyText.text);
        Assert.Equal("drill 0", mgm.MiniDrillSprite1.sprite.name);
        // Runs at most 7200 rounds. Each round either taps to move or waits one frame, and the
        // loop stops early once the game-over panel shows.
        for (int frame = 0; frame < 60 * 120 && !mgm.Mini1GameOver.activeSelf; frame++)
        {
            Dodge();
        }
        Assert.True(mgm.Mini1GameOver.activeSelf);
        int score = int.Parse(mgm.ScoreText.text);
        Assert.True(score > 0);
        Assert.Equal("점수 : " + score + " 점", mgm.Mini1ScoreText.text);
        // Payout on top of the 2 rubies left is score / 10 + 1. For example, a score of 25 gives 2
        // + 2 + 1 = 5.
        Assert.Equal(2 + score / 10 + 1, DataM.Instance.RubyGet());
        Assert.Equal(score, PlayerPrefs.GetInt("MNBS1"));
        Assert.Contains("[Social] ReportScore " + score + " to YOUR_LEADERBOARD_ID: not signed in", log.ToString());
        Assert.False(mgm.Mini1Button.enabled);
        Assert.False(mgm.LeftButton.enabled);

        Tap("MGM.Btn_Mini1Share", "MGM.Btn_Mini1OK");
        Assert.Contains("[드릴 피하기] 내 점수는~??\n  " + score + "점!!!", log.ToString());
        Assert.True(mgm.MiniMainPanel.activeSelf);
        Tap("MGM.Btn_Mini1Start");
        // Tapping start again logs that the button is off, so the game's wait has begun.
        Assert.Contains("(Mini1Button is off)", log.ToString());
    }

    /// <summary>Moves the drill out of a lane that a hurdle is about to pass.</summary>
    static void Dodge()
    {
        // Lanes come from x / 1.9 rounded, plus 1, so x of -1.9, 0 and 1.9 are lanes 0, 1 and 2.
        float x = mgm.MiniDrill1.transform.position.x;
        bool[] blocked = new bool[3];
        foreach (GameObject h in mgm.HurdleItem.Where(h => h.activeSelf))
        {
            Vector3 p = h.transform.position;
            // Only hurdles with y between 0.5 and 2.5 count as about to reach the drill.
            if (p.y > 0.5f && p.y < 2.5f)
            {
                blocked[(int)Math.Round(p.x / 1.9f) + 1] = true;
            }
        }
        int lane = (int)Math.Round(x / 1.9f) + 1;
        if (blocked[lane])
        {
            // Moves left when the lane to the left is free, or when in lane 2, where left is the
            // only way. Otherwise it moves right. For example, in lane 1 with lane 0 blocked it
            // moves right.
            Tap(lane > 0 && !blocked[lane - 1] || lane == 2 ? "MGM.Btn_Mini1Left" : "MGM.Btn_Mini1Right");
        }
        else
        {
            Wait(Engine.FrameTime);
        }
    }

    [Fact]
    public void TapGamePaysTapsOverHundredAfterThirtySeconds()
    {
        // The single ruby pays the start, so the balance reads "0".
        OpenMini(5, 1);
        Tap("MGM.Btn_Mini2Start");
        Assert.Equal("0", mgm.RubyText.text);
        // A tap during the countdown finds the button off and is only logged.
        Tap("MGM.Btn_Mini2btn");
        Assert.Contains("(Mini2ClickButton is off)", log.ToString());
        Wait(3f);
        Taps("MGM.Btn_Mini2btn", 150);
        Assert.Contains(mgm.ItemEffect, i => i.activeSelf);
        Wait(30f);
        Assert.True(mgm.Mini2GameOver.activeSelf);
        Assert.Equal("점수 : 150 점", mgm.Mini2ScoreOverText.text);
        // 150 taps pay 2 rubies, taking the balance from 0 to 2.
        Assert.Equal("획득 루비 : 2 개", mgm.Mini2RubyText.text);
        Assert.Equal("2", mgm.RubyText.text);
        Assert.False(mgm.Mini2Button.enabled);
        Tap("MGM.Btn_Mini2Share", "MGM.Btn_Mini2OK");
        Assert.Contains("[드릴 누르기] 내 점수는~??\n  150점!!!", log.ToString());
        Assert.False(mgm.MiniGame2.activeSelf);
    }

    [Fact]
    public void FindGameGoesOnAfterARightPickAndPaysAfterAWrongOne()
    {
        OpenMini(5, 1);
        Tap("MGM.Btn_Mini3Start");
        // The pick buttons turn on only after about 9 s.
        Wait(9.1f);
        Assert.True(mgm.Mini3Btn.All(b => b.enabled));
        Tap("MGM.Btn_Mini3_123 " + RightSlot());
        Wait(2.1f);
        Assert.Equal("1", mgm.Mini3ScoreText.text);
        Wait(8f);
        // (slot + 1) % 3 is always another slot; for example, 2 becomes 0, so this pick is wrong.
        Tap("MGM.Btn_Mini3_123 " + ((RightSlot() + 1) % 3));
        Wait(1.1f);
        Assert.True(mgm.Mini3GameOver.activeSelf);
        // A score of 1 pays 2 rubies and is saved as the best under MNBS3.
        Assert.Equal("획득 루비 : 2 개", mgm.Mini3RubyText.text);
        Assert.Equal("2", mgm.RubyText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("MNBS3"));
        Assert.Contains("[Social] ReportScore 1 to YOUR_LEADERBOARD_ID", log.ToString());
        Assert.False(mgm.Mini3Button.enabled);
        Tap("MGM.Btn_Mini3Share", "MGM.Btn_Mini3OK");
        Assert.Contains("[드릴 찾기] 내 점수는~??\n  1점!!!", log.ToString());
    }

    /// <summary>The slot whose head sits over the drill, read from where the heads are.</summary>
    static int RightSlot() => (int)Math.Round(mgm.HeadImage[1].transform.position.x / 1.6f) + 1;

    [Fact]
    public void OnlyUnlockedDrillsCanBeChosenAndTheChoiceIsUsed()
    {
        OpenMini(3, 1);
        // With best drill 3, taps on drill 4 and on a hidden drill still locked are ignored, so
        // MainDrill stays 0.
        Tap("MGM.BtnDrillScroll", "MGM.BtnDrillScrollImage 4", "MGM.BtnHiddenDrillScrollImage 0");
        Assert.True(mgm.DrillScroll.activeSelf);
        Assert.Equal(0, mgm.MainDrill);
        // Picking drill 3 and tapping the scroll button again closes the list with drill 3 chosen.
        Tap("MGM.BtnDrillScrollImage 3", "MGM.BtnDrillScroll");
        Assert.Equal("유리 드릴", mgm.DrillName.text);
        Assert.False(mgm.DrillScroll.activeSelf);
        Tap("MGM.Btn_Mini2Start");
        Assert.Equal("drill 3", mgm.MiniDrillSprite2.sprite.name);

        // HDTM 1 makes hidden drill 1 selectable, and going to the main scene and back keeps the
        // earlier choice.
        PlayerPrefs.SetInt("HDTM", 1);
        Tap("MGM.BtnMainGame", "GM.BtnMiniGame");
        Assert.Equal("유리 드릴", MGM.Instance.DrillName.text);
        Tap("MGM.BtnHiddenDrillScrollImage 1");
        // Choosing hidden drill 1 saves MD as 63 + 1.
        Assert.Equal(63 + 1, PlayerPrefs.GetInt("MD"));
        Assert.Equal("모자 드릴", MGM.Instance.DrillName.text);
    }

    [Fact]
    public void PowerUpNeedsTheEightItemsAndTenRubies()
    {
        OpenMini(5, 9);
        Tap("MGM.BtnUp");
        Assert.Equal("필요 수집품이 부족합니다.", mgm.warningText.text);
        // The eight required items are read from keys NUIL0 to NUIL7.
        int[] needed = Enumerable.Range(0, 8).Select(i => PlayerPrefs.GetInt("NUIL" + i)).ToArray();
        foreach (int n in needed)
        {
            DataM.Instance.GetItem(n);
        }
        Tap("MGM.BtnUp");
        Assert.Equal("루비가 부족합니다.", mgm.warningText.text);
        // 9 + 1 = 10 rubies; the power-up spends all 10, leaving "0".
        mgm.RubyUpdata(1);
        Tap("MGM.BtnUp");
        Assert.Equal("0.8P", mgm.MyPowerText.text);
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("MYPOWER"), 3);
        Assert.Equal("0", mgm.RubyText.text);
        // The collected items are used up, and a different set of required items is drawn.
        Assert.True(needed.All(n => !DataM.Instance.isItem[n]));
        Assert.NotEqual(needed, Enumerable.Range(0, 8).Select(i => PlayerPrefs.GetInt("NUIL" + i)).ToArray());
    }

    [Fact]
    public void WaitsSurviveARestartAndLabelsFollowTheSavedLanguage()
    {
        OpenMini(5, 0);
        Assert.Equal("미니 게임", Find<LanguageMini>().MainMiniGameTitle.text);
        Assert.Equal("지하 1층 입장", mgm.StageNameText.text);
        Tap("MGM.RANK");
        Assert.Equal("준비 중입니다.", mgm.warningText.text);

        // DATATIME holds three comma-separated DateTime.ToBinary values, one per mini game.
        // MinValue counts as long past, while a time 100 s ago leaves game 2 with 199 s still to
        // wait.
        long now = DateTime.Now.AddSeconds(-100).ToBinary(), old = DateTime.MinValue.ToBinary();
        PlayerPrefs.SetString("DATATIME", string.Join(",", old, now, old));
        // LG 0 switches the labels to the English texts checked below. Saving before Restart lets
        // the new run read both keys.
        PlayerPrefs.SetInt("LG", 0);
        PlayerPrefs.Save();
        Restart("game");
        OpenMini(5, 0);
        Assert.True(mgm.Mini1Button.enabled);
        Assert.False(mgm.Mini2Button.enabled);
        Assert.Equal("199s", mgm.Mini2CoolText.text);
        Assert.True(mgm.Mini3Button.enabled);
        Assert.Equal("MINI GAME", Find<LanguageMini>().MainMiniGameTitle.text);
        Assert.Equal("ENTER 1TH FLOOR!", mgm.StageNameText.text);
    }

    [Fact]
    public void BadWaitTimesAreIgnored()
    {
        // Covers too few fields, non-numeric fields and a value that is not a valid binary
        // DateTime. Each restart must leave all three games open.
        foreach (string bad in new[] { "1,2", "x,y,z", long.MaxValue + ",0,0" })
        {
            PlayerPrefs.SetString("DATATIME", bad);
            PlayerPrefs.Save();
            Restart("game");
            OpenMini(5, 0);
            Assert.True(mgm.Mini1Button.enabled && mgm.Mini2Button.enabled && mgm.Mini3Button.enabled);
        }
    }

    [Fact]
    public void BasicsCubesMoveByTheOffsetAndBackForEver()
    {
        // cubeA moves 2 left and cubeB 2 up over 1 s, and both are back by 2 s. At 11 s they are
        // where they were at 1 s, so the motion repeats every 2 s.
        Restart("Basics");
        Basics basics = Find<Basics>();
        Vector3 a = basics.cubeA.position, b = basics.cubeB.position;
        Wait(1f);
        Assert.Equal(a.x - 2f, basics.cubeA.position.x, 2);
        Assert.Equal(b.y + 2f, basics.cubeB.position.y, 2);
        Wait(1f);
        Assert.Equal(a.y, basics.cubeA.position.y, 2);
        Assert.Equal(b.x, basics.cubeB.position.x, 2);
        Wait(9f);
        Assert.Equal(a.x - 2f, basics.cubeA.position.x, 2);
    }

    [Fact]
    public void SequenceRisesTurnsFlattensAndSlidesFourTimesBackAndForth()
    {
        // By 2 s the target has risen to 2, turned to 135°, flattened to 0.2 and slid to x 4. It
        // then slides back and forth every 2 s, and by 10 s it is down at 0 and back at x 0.
        Restart("Sequences");
        Transform target = Find<Sequences>().target;
        Wait(2f);
        Assert.Equal(2f, target.position.y, 2);
        Assert.Equal(135f, target.eulerAngles.y, 1);
        Assert.Equal(0.2f, target.localScale.y, 2);
        Assert.Equal(4f, target.position.x, 2);
        Wait(2f);
        Assert.Equal(0f, target.position.x, 2);
        Assert.Equal(1f, target.localScale.y, 2);
        Wait(2f);
        Assert.Equal(4f, target.position.x, 2);
        Wait(4f);
        Assert.Equal(0f, target.position.y, 2);
        Assert.Equal(0f, target.position.x, 2);
    }
}
