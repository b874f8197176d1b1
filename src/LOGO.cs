/*
 * Fills the logo screen's three texts in Korean or English, chosen by the saved "LG" preference,
 * then loads the "game" scene after one second.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class LOGO : MonoBehaviour {

    public Text Title;
    public Text Sub;
    public Text Name;

    int isKorean;

	// Use this for initialization
	void Start () {
        // A missing "LG" key defaults to 1, so Korean shows on first launch; any stored value
        // other than 1 gives English.
        isKorean = PlayerPrefs.GetInt("LG", 1);

        if (isKorean == 1)
        {
            Title.text = "드릴 키우기";
            Sub.text = "노가다와 운빨의 운명적인 만남";
            Name.text = "샘플 스튜디오";
        }
        else
        {
            Title.text = "Drill Evolution";
            Sub.text = "The destiny combination of repetition and luck";
            Name.text = "Sample Studio";
        }
        StartCoroutine(gostart());
	}

    IEnumerator gostart()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("game");
    }
}
