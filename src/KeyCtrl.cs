/*
 * Flings a spawned key with a random upward impulse and spin, then after 0.5 s tweens it to a
 * fixed point while shrinking, credits one key through GM.Instance.KeyUpdata and destroys it; a
 * second coroutine plays its sound after a random delay.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class KeyCtrl : MonoBehaviour
{

    float X;
    float Y;
    float R;
    AudioSource OpenSound;

    // Use this for initialization
    void Start()
    {

        X = Random.Range(-1f, 1f);
        Y = Random.Range(1f, 2f);
        R = Random.Range(-5f, 5f);
        GetComponent<Rigidbody2D>().AddForce(new Vector3(X, Y, 0) * 4, ForceMode2D.Impulse);
        GetComponent<Rigidbody2D>().AddTorque(R, ForceMode2D.Impulse);
        OpenSound = GetComponent<AudioSource>();
        StartCoroutine(Move());
        StartCoroutine(Sound());
    }

    IEnumerator Move()
    {
        yield return new WaitForSeconds(0.5f);
        transform.DOMove(new Vector3(-2.45f, 4.7f, 0), 0.7f).SetEase(Ease.InOutBack);
        transform.DOScale(0.3f, 0.7f).SetEase(Ease.InBack);
        // Waits out the 0.7 s tweens so the key is credited only once it has arrived.
        yield return new WaitForSeconds(0.7f);
        GM.Instance.KeyUpdata(1);
        Destroy(this.gameObject);
    }

    IEnumerator Sound()
    {
        yield return new WaitForSeconds(Random.Range(0f, 0.3f));
        OpenSound.Play();
    }
}
