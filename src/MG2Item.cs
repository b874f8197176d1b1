/*
 * Plays a short burst of a random item sprite from a pool. Each enable places it at a random x,
 * grows it from 10 to 60 over 0.3 s, and throws it with random impulse and spin. After 0.4 s it
 * fades out over 0.2 s, then deactivates. SpriteRangeInit must be called before enabling so
 * itemRange covers the unlocked sprites.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MG2Item : MonoBehaviour
{
    SpriteRenderer SR;
    Rigidbody2D rb2D;

    float R;
    int RN;

    float X;
    int itemRange;

    float BoxX;
    float BoxY;
    void Awake()
    {
        SR = GetComponent<SpriteRenderer>();
        rb2D = GetComponent<Rigidbody2D>();
    }

    void OnEnable()
    {
        BoxX = Random.Range(-0.3f, 0.3f);
        BoxY = Random.Range(0.5f, 1.5f);
        R = Random.Range(-10f, 10f);
        // If itemRange is still 0, Random.Range(0, 0) returns 0 and only the first sprite shows.
        RN = Random.Range(0, itemRange);

        SR.sprite = DataM.Instance.ItemSpriteNoLine[RN];

        X = Random.Range(-2f, 2f);
        transform.position = new Vector3(X, -1f, 0f);


        // Undoes the alpha left at 0 by the previous fade.
        SR.color = Color.white;

        SizeUp();

        StartCoroutine(MG2ItemDestroy());
    }

    void SizeUp()
    {
        transform.localScale = new Vector3(10f, 10f, 0f);
        transform.DOScale(60f, 0.3f);

        rb2D.AddForce(new Vector3(BoxX,BoxY,0f) * 7f, ForceMode2D.Impulse);
        rb2D.AddTorque(R , ForceMode2D.Impulse);
    }

    IEnumerator MG2ItemDestroy()
    {
        yield return new WaitForSeconds(0.4f);
        SR.DOColor(new Color(1f, 1f, 1f, 0f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        this.gameObject.SetActive(false);
    }

    public void SpriteRangeInit()
    {
        int MainDrill = MGM.Instance.MainDrill;
        // Clamps the index, so a MainDrill of 7 with DrillNum 5 yields 4, and then 20 rather than
        // 25.
        if (MainDrill >= DataM.Instance.DrillNum)
        {
            MainDrill = DataM.Instance.DrillNum - 1;
        }
        itemRange = (MainDrill + 1) * 5;

        if (MainDrill == DataM.Instance.DrillNum - 1)
        {
            itemRange = MainDrill * 5;
        }
    }
}
