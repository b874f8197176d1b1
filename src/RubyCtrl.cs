/*
 * Tosses a ruby that flies to (-2.45, 4.2) and destroys itself 1.2 s after spawning. It credits
 * nothing itself; the spawner adds the rubies.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
public class RubyCtrl : MonoBehaviour {
    private float X;
    private float Y;
    private float R;
    private AudioSource OpenSound;
    void Start () {
        X = Random.Range(-1f, 1f);
        Y = Random.Range(1f, 2f);
        // The spin range is narrower than the royal key's ±5.
        R = Random.Range(-2f, 2f);
        GetComponent<Rigidbody2D>().AddForce(new Vector3(X,Y,0f) * 4f, ForceMode2D.Impulse);
        GetComponent<Rigidbody2D>().AddTorque(R, ForceMode2D.Impulse);

        OpenSound = GetComponent<AudioSource>();

        StartCoroutine(Move());
        StartCoroutine(Sound());
    }

    IEnumerator Move()
    {
        yield return new WaitForSeconds(0.5f);
        transform.DOMove(new Vector3(-2.45f, 4.2f, 0f), 0.7f, false).SetEase(Ease.InOutBack);
        transform.DOScale(0.3f, 0.7f).SetEase(Ease.InBack);
        yield return new WaitForSeconds(0.7f);
        Destroy(gameObject);
    }

    /// <summary>
    /// Each instance waits its own random 0 to 0.3 s before playing, so rubies spawned together
    /// play at staggered times.
    /// </summary>
    IEnumerator Sound()
    {
        yield return new WaitForSeconds(Random.Range(0f, 0.3f));
        OpenSound.Play();
    }
}
