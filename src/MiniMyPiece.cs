/*
 * Shows a short burst fragment below the player's object in a mini-game, using the same motion as
 * the enemy version. Each activation picks a random drift, grows from zero scale, drifts up and
 * turns over 0.5 s, fades from 0.3 s on and then deactivates itself for reuse. The only difference
 * is the sprite, which depends on the main drill index.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class MiniMyPiece : MonoBehaviour {

	private SpriteRenderer spriteRenderer;

	private float BoxX, BoxY, R;

	private GameObject MyTemp;

	void Awake () {
		spriteRenderer = GetComponent<SpriteRenderer> ();

	}

	void OnEnable(){

		MyTemp = MGM.Instance.MyObj;

		BoxX = Random.Range (-1.0f, 1.0f);
		BoxY = Random.Range (2.0f, 3.0f);
		R = Random.Range (-90.0f, 90.0f);

		// Indices below DrillNum use the shared DataM piece sprites, and higher ones use MGM's
		// hidden sprites, offset by DrillNum. For example, with DrillNum at 20, a MainDrill of 22
		// uses HiddenPieceSprite[2].
		if (MGM.Instance.MainDrill < DataM.Instance.DrillNum) {
			spriteRenderer.sprite = DataM.Instance.PieceSprite [MGM.Instance.MainDrill];
		} else {
			spriteRenderer.sprite = MGM.Instance.HiddenPieceSprite [MGM.Instance.MainDrill - DataM.Instance.DrillNum];
		}

		transform.position = new Vector3 (MyTemp.transform.position.x, MyTemp.transform.position.y - 2.0f, 0.0f);
		spriteRenderer.color = Color.white;
		SizeUp ();

		StartCoroutine (PieceDestroy ());

	}
	void SizeUp(){
		transform.localScale = new Vector3 (0, 0, 0);
		transform.DOScale (1.0f, 0.3f);
		transform.DOMove (new Vector3 (MyTemp.transform.position.x + BoxX, MyTemp.transform.position.y + BoxY - 2.0f, 0.0f), 0.5f);
		transform.DORotate (new Vector3 (0, 0, R), 0.5f, RotateMode.WorldAxisAdd);
	}

	IEnumerator PieceDestroy(){
		yield return new WaitForSeconds (0.3f);
		spriteRenderer.DOColor (new Color (1.0f, 1.0f, 1.0f, 0.0f), 0.2f);
		yield return new WaitForSeconds (0.2f);
		gameObject.SetActive (false);

	}

}
