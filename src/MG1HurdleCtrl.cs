/*
 * Spawns a hurdle that carries a random item sprite in one of three lanes and sends it upward,
 * used from a pool that re-enables the object. Each enable picks a lane, then a sprite, then
 * starts a linear tween and a coroutine of the same length. When the coroutine ends, it adds score
 * and deactivates the hurdle. Touching a collider tagged MINI1 ends the game, and GameOver halts
 * both the tween and the timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MG1HurdleCtrl : MonoBehaviour
{
    private SpriteRenderer SR;

    private int R;
    private float X;

    private int itemRange;
    private int RandomItem;

    void Awake()
    {
        SR = GetComponent<SpriteRenderer>();
    }

    void OnEnable()
    {
        positionInit();
        SpriteInit();

        HurdleMove();
    }

    void positionInit()
    {
        // The integer overload excludes 3, so each of the three lanes is equally likely.
        R = Random.Range(0, 3);
        if (R == 0)
        {
            X = -1.9f;
            transform.position = new Vector3(X, -1.2f, 0f);
        }
        else if (R == 1)
        {
            X = 0;
            transform.position = new Vector3(X, -1.2f, 0f);
        }
        else
        {
            X = 1.9f;
            transform.position = new Vector3(X, -1.2f, 0f);
        }
    }

    void SpriteInit()
    {
        // The last drill index narrows the range. With DrillNum 4, a save of 1 gives 10 (indices
        // 0–9), while a save of 3 gives 15, not 20.
        itemRange = (DataM.Instance.DrillTypeMaxSave + 1) * 5;
        if (DataM.Instance.DrillTypeMaxSave == DataM.Instance.DrillNum - 1)
        {
            itemRange = DataM.Instance.DrillTypeMaxSave * 5;
        }

        RandomItem = Random.Range(0, itemRange);
        SR.sprite = DataM.Instance.ItemSpriteNoLine[RandomItem];
    }

    void HurdleMove()
    {
        // Kills any tween still running on a reused object, so two moves don't fight.
        transform.DOKill();
        transform.DOMove(new Vector3(X, 6f, 0f), MGM.Instance.time * 0.1f + 0.2f).SetEase(Ease.Linear);
        StartCoroutine(OFF());
    }

    IEnumerator OFF()
    {
        // Matches the tween duration, so scoring happens as the hurdle reaches y 6.
        yield return new WaitForSeconds(MGM.Instance.time * 0.1f + 0.2f);
        MGM.Instance.ScoreUpdate();
        this.gameObject.SetActive(false);
    }

    public void GameOver()
    {
        transform.DOKill();
        StopAllCoroutines();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "MINI1")
        {
            MGM.Instance.Mini11GameOver();
        }
    }
}
