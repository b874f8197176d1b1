/*
 * Sets the mini-game screen's labels to Korean or English once, in Start, from the same "LG"
 * PlayerPrefs flag that LanguageM writes, with 1 or a missing key meaning Korean. Awake stores the
 * component in a static Instance. The chosen coroutine writes the menu labels, waits for the end
 * of the frame, then writes the mini-game and result labels. Nothing here changes or saves the
 * flag, so a language change made elsewhere shows only when this component starts again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Every Text field must be assigned in the Inspector. A missing one throws inside the coroutine
/// and leaves the labels after it unchanged.
/// </summary>
public class LanguageMini : MonoBehaviour {

    private static LanguageMini _instance = null;

    /// <summary>
    /// Logs a message and returns null when read before Awake has run.
    /// </summary>
    public static LanguageMini Instance {
        get {
            if (_instance == null) {
                Debug.Log("DataM == null");
            }
            return _instance;
        }
    }




    [Header("Main")]
    public Text MainBack;
    public Text MainMiniGameTitle;
    public Text MainMiniGame1;
    public Text MainMiniGame2;
    public Text MainMiniGame3;
    public Text MainMiniGame1Ranking;
    public Text MainMiniGame3Ranking;

    //보유루비
    public Text MainHaveRuby;

    //드릴파워
    public Text MainDrillPower;

    public Text MainDrillName;

    //대표드릴 골라주세요
    public Text MainDrillSelect;

    //무한의 땅 따라하기
    public Text MainDungeon;

    //무한의 땅 랭킹
    public Text MainDungeonRanking;

    //드릴 강화
    public Text MainPowerUp;
    //필요 수집품
    public Text MainPowerUpItem;
    //소모
    public Text MainPowerUpItemSub;
    //드릴강화 버튼
    public Text MainPowerUpButton;

    [Header("Mini")]
    public Text Mini1Sub;
    public Text Mini1Left;
    public Text Mini1Right;
    public Text Mini1Share;
    public Text Mini1Ok;
    public Text Mini2Sub;
    public Text Mini2Share;
    public Text Mini2Ok;
    public Text Mini3Sub;
    public Text Mini3Share;
    public Text Mini3Ok;


    public Text MainSub;
    public Text MainName;
    public Text MainExit;
    public Text MainOk;
    public Text MainRuby5;

    public Text NewDrillOk;

    /// <summary>
    /// Copied from PlayerPrefs in Start and never written back.
    /// </summary>
    public int isKorean;

    void Awake() {
        _instance = this;
    }

    /// <summary>
    /// Only the value 1 selects Korean; any other stored value, such as 0 or 2, gives English.
    /// GC.Collect runs after only the first label group, because the coroutine pauses at its first
    /// yield.
    /// </summary>
    void Start() {
        isKorean = PlayerPrefs.GetInt("LG", 1);
        if ( isKorean == 1 ) {
            StartCoroutine(TranslationKR());
        }
        else {
            StartCoroutine(TranslationEN());
        }

                System.GC.Collect();
    }



    /// <summary>
    /// Writes the menu labels, then after one end-of-frame wait the mini-game and result labels.
    /// MainDrillName and MainDungeon are not written by either coroutine, so they keep the text set
    /// in the scene.
    /// </summary>
    IEnumerator TranslationKR() {


        //매인 뒤로가기
        MainBack.text = "땅 파러 가기";
        MainMiniGameTitle.text = "미니 게임";
        MainMiniGame1.text = "드릴 피하기";
        MainMiniGame2.text = "드릴 누르기";
        MainMiniGame3.text = "드릴 찾기";
        MainMiniGame1Ranking.text = "랭킹";
        MainMiniGame3Ranking.text = "랭킹";
        MainHaveRuby.text = "보유 루비";
        MainDrillPower.text = "드릴력" ;
        MainDrillSelect.text = "대표 드릴 선택";
        MainDungeonRanking.text = "랭킹";
        MainPowerUp.text = "드릴 강화";
        MainPowerUpItem.text = "필요 수집품";
        MainPowerUpItemSub.text = "(소모)";
        MainPowerUpButton.text = "드릴 강화";



        // Single wait; the mini-game and result labels below are written one frame later.
        yield return new WaitForEndOfFrame();

        Mini1Sub.text = "장애물을 피해\n최대한 멀리 가세요~!";
        Mini1Left.text = "왼쪽으로";
        Mini1Right.text = "오른쪽으로";
        Mini1Share.text = "공유";
        Mini1Ok.text = "확 인";
        Mini2Sub.text = "제한 시간 내에\n최대한 많이 연타해보세요~!";
        Mini2Share.text = "공유";
        Mini2Ok.text = "확 인";
        Mini3Sub.text = "드릴을 찾아주세요~!";
        Mini3Share.text = "공유";
        Mini3Ok.text = "확 인";

        MainSub.text = "상대 드릴보다 더 빠르게\n땅을 파주세요!";
        MainName.text = "나";
        MainExit.text = "나가기";
        MainOk.text = "보상 루비 5개";
        MainRuby5.text = "확 인";

        NewDrillOk.text = "확 인";
    }


    /// <summary>
    /// Writes English text to the same labels as TranslationKR, with the same single wait.
    /// </summary>
    IEnumerator TranslationEN() {
        //메인 뒤로가기
        MainBack.text = "GO GROUND";
        MainMiniGameTitle.text = "MINI GAME";
        MainMiniGame1.text = "Avoid Drill";
        MainMiniGame2.text = "Click Drill";
        MainMiniGame3.text = "Find Drill";
        MainMiniGame1Ranking.text = "ranking";
        MainMiniGame3Ranking.text = "ranking";

        MainHaveRuby.text = "RUBY" ;

        MainDrillPower.text = "DRILL POWER" ;

        MainDrillSelect.text = "Select Drill ";
        MainDungeonRanking.text = "ranking";
        MainPowerUp.text = "DRILL POWER UP";
        MainPowerUpItem.text = "Need item";
        MainPowerUpItemSub.text = "(cost)";
        MainPowerUpButton.text = "Power UP";

        yield return new WaitForEndOfFrame();

        Mini1Sub.text = "Avoid obstacles\nas far as possible ~!";
        Mini1Left.text = "LEFT";
        Mini1Right.text = "RIGHT";
        Mini1Share.text = "share";
        Mini1Ok.text = "OK";
        Mini2Sub.text = "Click as many times as\nyou can within the time limit ~!";
        Mini2Share.text = "share";
        Mini2Ok.text = "OK";
        Mini3Sub.text = "Find the drill ~!";
        Mini3Share.text = "share";
        Mini3Ok.text = "OK";

        MainSub.text = "Dig the ground faster\nthan a computer drill!";
        MainName.text = "I";
        MainExit.text = "EXIT";
        MainOk.text = "Ruby 5";
        MainRuby5.text = "OK";

        NewDrillOk.text = "OK";

    }

}
