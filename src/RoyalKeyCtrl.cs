/*
 * Tosses a royal key with a random impulse and spin. After 0.5 s it flies to (-2.45, 4.5) while
 * shrinking over 0.7 s. It then adds one key to GM and destroys itself, so the key counts only
 * after its flight ends.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
public class RoyalKeyCtrl : MonoBehaviour
{
    private float X;
    private float Y;
    private float R;
    private AudioSource OpenSound;
    void Start()
    {
        // After the ×4 below, the upward impulse is 4 to 8 and the sideways impulse is up to 4.
        // Spin is up to 5 either way.
        X = Random.Range(-1f, 1f);
        Y = Random.Range(1f, 2f);
        R = Random.Range(-5f, 5f);
        GetComponent<Rigidbody2D>().AddForce(new Vector3(X, Y, 0f) * 4f, ForceMode2D.Impulse);
        GetComponent<Rigidbody2D>().AddTorque(R, ForceMode2D.Impulse);

        OpenSound = GetComponent<AudioSource>();

        StartCoroutine(Move());
        OpenSound.Play();
    }
    IEnumerator Move()
    {
        yield return new WaitForSeconds(0.5f);
        transform.DOMove(new Vector3(-2.45f,4.5f,0f), 0.7f, false).SetEase(Ease.InOutBack);
        transform.DOScale(0.3f, 0.7f).SetEase(Ease.InBack);
        yield return new WaitForSeconds(0.7f);
        GM.Instance.RoyalKeyUpdata(1);
        Destroy(gameObject);
    }
}
