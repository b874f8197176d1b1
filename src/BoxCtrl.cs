/*
 * Drives a pooled treasure box. Each time it is enabled it counts the dig, pops upward with a
 * random impulse and, with auto-open on, opens itself after one second. Opening asks GM whether a
 * box may be opened, then either drops three key objects or rolls an item from a range that widens
 * with the drill type. A new item is recorded in DataM; a duplicate adds a box piece. BoxDestroy
 * hides the box half a second later so it can be enabled again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;
using System.Security.Cryptography;
using System;

public class BoxCtrl : MonoBehaviour {
    public Sprite BoxClose;
    public Sprite BoxOpen;

    Rigidbody2D rb2D;
    Image thisImage;
    public GameObject item;
    public GameObject KeyObj;
    float BoxX;
    float BoxY;
    bool isClick;
    int NowDrillType;
    AudioSource OpenSound;
    void Awake()
    {
        thisImage = GetComponent<Image>();
        rb2D = GetComponent<Rigidbody2D>();
        OpenSound = GetComponent<AudioSource>();
    }
    private void OnEnable()
    {
        // Runs on every activation, so the counter and its "BDN" save grow once per box shown.
        GM.Instance.BoxDigNum++;
        PlayerPrefs.SetInt("BDN", GM.Instance.BoxDigNum);
        PlayerPrefs.Save();
        BoxX = UnityEngine.Random.Range(-1f, 1f);
        // Example: BoxX = 0.5 and BoxY = 1.2 give an impulse of (2.5, 6) in SizeUp, so the box
        // jumps up and drifts sideways according to the sign of BoxX.
        BoxY = UnityEngine.Random.Range(1f, 1.5f);
        transform.position = new Vector3(BoxX,0,0);
        rb2D.gravityScale = 1f;
        SizeUp();
        // Captured at spawn, so a drill change after the box appears doesn't alter its item range.
        NowDrillType = GM.NowDrillType;
        if (GM.isAutoBox)
        {
            StartCoroutine(AutoBoxC());
        }

        // The int overload of Random.Range excludes KeyRate, so a 0 (the key drop) comes up about
        // once in KeyRate openings.
        RandomKey = UnityEngine.Random.Range(0, GM.Instance.KeyRate);
    }
    IEnumerator AutoBoxC()
    {
        yield return new WaitForSeconds(1f);
        ClickBox();
    }
    void SizeUp()
    {
        thisImage.sprite = BoxClose;
        transform.localScale = new Vector3(0f, 0f, 0f);
        transform.DOScale(1f, 0.3f);
        rb2D.AddForce(new Vector3(BoxX, BoxY, 0) * 5, ForceMode2D.Impulse);
    }
    int itemRange;
    int RandomKey;
    /// <summary>
    /// Holds the last roll; -1 means keys were dropped instead of an item.
    /// </summary>
    public static int RandomItem;
    int RandomKeyReturn;
    void ItemRangeInit()
    {
        // Example: drill type 2 gives items 0 to 14, but if that is the last drill (DrillNum 3)
        // the range shrinks to 10, items 0 to 9.
        itemRange = (NowDrillType+1)*5;
        if (NowDrillType == DataM.Instance.DrillNum-1)
        {
            itemRange = NowDrillType * 5;
        }
    }
    public void ClickBox()
    {

        // isClick blocks repeat clicks until BoxDestroy clears it; it is reset at once when
        // GM.Instance.ItemOpen() returns false.
        if (!isClick)
        {
            isClick = true;
            if (GM.Instance.ItemOpen())
            {
                GM.Instance.KeyUpdata(-1);
                OpenSound.Play();
                thisImage.sprite = BoxOpen;
                StopCoroutine("BoxDestroy");
                StartCoroutine(BoxDestroy());

                // On the first game the box always gives item 0 instead of keys. isGameFirst then
                // becomes 1 and "FS" is saved as 1.
                if (DataM.Instance.isGameFirst == 0)
                {
                    RandomKey = 1;
                }
                if (RandomKey == 0)
                {
                    RandomItem = -1;
                    Instantiate(KeyObj, new Vector3(transform.position.x, transform.position.y, 0f), Quaternion.identity);
                    Instantiate(KeyObj, new Vector3(transform.position.x, transform.position.y, 0f), Quaternion.identity);
                    Instantiate(KeyObj, new Vector3(transform.position.x, transform.position.y, 0f), Quaternion.identity);
                }
                else
                {
                    ItemRangeInit();
                    RandomItem = UnityEngine.Random.Range(0, itemRange);
                    if (DataM.Instance.isGameFirst == 0)
                    {
                        RandomItem = 0;
                        DataM.Instance.isGameFirst = 1;
                        GM.Instance.FindNeedText.gameObject.SetActive(true);
                        EncryptedPlayerPrefs.SetInt("FS", 1);
                        QuestM.Instance.FirstItemQussSuccess();
                        GM.Instance.FirstDrillFun();
                    }
                    // A new item is registered in DataM and shown in the find panel; an item
                    // already owned only adds one box piece.
                    if (DataM.Instance.isItem[RandomItem] == false)
                    {
                        GM.Instance.FindNeedText.gameObject.SetActive(false);
                        DataM.Instance.GetItem(RandomItem);
                        GM.Instance.FindImage.sprite = DataM.Instance.ItemSprite[RandomItem];
                        if (LanguageM.Instance.isKorean == 1)
                        {
                            GM.Instance.FindText.text = DataM.Instance.ItemName[RandomItem];
                        }
                        else
                        {
                            GM.Instance.FindText.text = DataM.Instance.ItemNameEN[RandomItem];
                        }
                        if (RandomItem == GM.Instance.DrillTypeMax * 5)
                        {
                            GM.Instance.FindNeedText.gameObject.SetActive(true);
                        }

                        GM.Instance.ItemCanvas.gameObject.SetActive(true);
                        GM.Instance.GrowCanvas.gameObject.SetActive(true);
                        GM.Instance.GrowCanvas.transform.localScale = new Vector3(0.01f, 0.01f, 0f);
                        GM.Instance.GrowCanvas.transform.DOScale(0.1f, 0.3f).SetEase(Ease.OutBounce);
                    }
                    else
                    {
                       GM.Instance.HasBoxPieceUpdate(1);
                    }
                    item.GetComponent<SpriteRenderer>().sprite = DataM.Instance.ItemSpriteNoLine[RandomItem];
                    item.transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
                    item.SetActive(true);
                    item.transform.DOScale(60f, 0.3f);
                    item.transform.DOMove(new Vector3(transform.position.x, transform.position.y + 0.5f, 0f), 0.5f, false).SetEase(Ease.InQuad);
                }
            }
            else
            {
                isClick = false;
                return;
            }
        }
    }
    IEnumerator BoxDestroy()
    {
        yield return new WaitForSeconds(0.5f);

        GM.Instance.boxTrueNum--;
        item.SetActive(false);
        isClick = false;
        gameObject.SetActive(false);
    }
}
