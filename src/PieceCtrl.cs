/*
 * Shows a debris piece thrown by physics, with its sprite chosen by the current GM.DrillType. Each
 * activation places it at a random x near -2 in height, grows it to 0.8 scale, and gives it one
 * upward impulse and a small spin. It fades from 0.4 s and deactivates at 0.6 s, so OnEnable can
 * run again on reuse.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class PieceCtrl : MonoBehaviour {

	private SpriteRenderer spriteRenderer;
	private Rigidbody2D rb2D;

	private float BoxX, BoxY, R;

	public Sprite[] piecesImage;

	void Awake () {
		spriteRenderer = GetComponent<SpriteRenderer> ();
		rb2D = GetComponent<Rigidbody2D> ();

	}

	void OnEnable(){

		BoxX = Random.Range (-0.5f, 0.5f);
		BoxY = Random.Range (1.0f, 1.5f);
		R = Random.Range (-5.0f, 5.0f);

		spriteRenderer.sprite = piecesImage[GM.Instance.DrillType];

		transform.position = new Vector3 (BoxX, -2.0f, 0.0f);
		spriteRenderer.color = Color.white;
		SizeUp ();

		StartCoroutine (PieceDestroy ());

	}
	void SizeUp(){
		transform.localScale = new Vector3 (0, 0, 0);
		transform.DOScale (0.8f, 0.3f);
		// The impulse is (BoxX, BoxY) scaled by 7, giving an x between -3.5 and 3.5 and a y
		// between 7 and 10.5. The sideways push has the same sign as the start offset, so pieces
		// spread away from the center.
		rb2D.AddForce (new Vector3(BoxX,BoxY,0.0f)*7, ForceMode2D.Impulse);
		rb2D.AddTorque (R, ForceMode2D.Impulse);
	}

	IEnumerator PieceDestroy(){
		yield return new WaitForSeconds (0.4f);
		spriteRenderer.DOColor (new Color (1.0f, 1.0f, 1.0f, 0.0f), 0.2f);
		yield return new WaitForSeconds (0.2f);
		gameObject.SetActive (false);

	}

}
