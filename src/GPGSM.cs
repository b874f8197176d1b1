/*
 * Keeps the most recently awakened instance for Instance and sends a mini game score through
 * Social.ReportScore, logging the result in its callback.
 */
using UnityEngine;

/// <summary>
/// Reports the mini game best scores to the leaderboard.
/// </summary>
public class GPGSM : MonoBehaviour
{
    private static GPGSM _instance = null;

    public static GPGSM Instance
    {
        get
        {
            if (_instance == null)
            {
                Debug.Log("GPGSM == null");
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    public void ReaderBoardMini1Score(int score)
    {
        ReportScore(score);
    }

    public void ReaderBoardMini3Score(int score)
    {
        ReportScore(score);
    }

    void ReportScore(int score)
    {
        // The callback receives whether the report succeeded; it is only logged.
        Social.ReportScore(score, GPGSIds.leaderboard__, (bool success) =>
        {
            Debug.Log("ReportScore " + score + " : " + success);
        });
    }
}
