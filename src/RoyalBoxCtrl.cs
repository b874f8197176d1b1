/*
 * Drives a royal box that pops out on spawn and opens when clicked. Start tosses it and plays the
 * spawn sound. ClickBox spends one royal key, shows the open sprite, asks GM to open the box for
 * this box's index, and then destroys the object after 0.5 s. isClick blocks repeat clicks during
 * that window.
 */
using UnityEngine;
using System.Collections;

using DG.Tweening;

public class RoyalBoxCtrl : MonoBehaviour
{
    public Sprite BoxClose;
    public Sprite BoxOpen;
    private SpriteRenderer spriteRenderer;
    private Rigidbody2D rb2D;
    private AudioSource OpenSound;
    public AudioClip FirstSoundClip;
    public AudioClip OpenSoundClip;
    private bool isClick;

    private int thisItemRoyalIdx;
    private float BoxX;
    private float BoxY;
    // Use this for initialization
    void Start()
    {
        rb2D = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        OpenSound = GetComponent<AudioSource>();

        // The index is captured once at spawn, so later drill changes don't affect this box. For
        // example, drill type 17 gives index 0.
        thisItemRoyalIdx = GM.NowDrillType - 17;
        rb2D.gravityScale = 1f;

        SizeUp();

        OpenSound.clip = FirstSoundClip;
        OpenSound.Play();
    }

    void SizeUp()
    {
        // Random.Range on floats includes both ends. After the ×5 below, the toss is 5 to 7.5
        // upward with up to 5 sideways.
        BoxX = Random.Range(-1f, 1f);
        BoxY = Random.Range(1f, 1.5f);

        // Starts invisible and grows to 0.6 scale over 0.3 s while flying.
        transform.localScale = new Vector3(0f, 0f, 0f);
        transform.DOScale(0.6f, 0.3f);

        rb2D.AddForce(new Vector3(BoxX,BoxY,0f) * 5f, ForceMode2D.Impulse);
    }


    public void ClickBox()
    {
        if(!isClick)
        {
            // Without a key, only a warning shows. isClick stays false, so the box can be clicked
            // again.
            if (GM.Instance.RoyalKeyNum <= 0)
            {
                if (LanguageM.Instance.isKorean == 1)
                {
                    GM.Instance.WarningText("희귀 열쇠가 부족합니다.");
                }
                else
                {
                    GM.Instance.WarningText("No enough Rare keys.");
                }
                return;
            }
            // Set before the GM calls so that a second click in the 0.5 s before destruction does
            // nothing.
            isClick = true;
            OpenSound.clip = OpenSoundClip;
            OpenSound.Play();
            GM.Instance.RoyalKeyUpdata(-1);
            spriteRenderer.sprite = BoxOpen;
            GM.Instance.RoyalBoxOpen(thisItemRoyalIdx);
            StartCoroutine(BoxDestroy());
        }
    }

    IEnumerator BoxDestroy()
    {
        yield return new WaitForSeconds(0.5f);
        isClick = false;
        Destroy(gameObject);
    }
}
