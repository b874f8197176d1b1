/*
 * Shows a short burst fragment below the enemy object in a mini-game, using the enemy drill's
 * piece sprite from DataM. Each activation picks a random drift, grows from zero scale, drifts
 * upward while turning, fades out, then deactivates itself. Nothing is destroyed, so reactivating
 * the object runs OnEnable again with fresh random values.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class MiniEnemyPiece : MonoBehaviour {

	private SpriteRenderer spriteRenderer;

	private float BoxX, BoxY, R;

	private GameObject EnemyTemp;

	void Awake () {
		spriteRenderer = GetComponent<SpriteRenderer> ();

	}

	void OnEnable(){

		// The enemy's position is read both here and again in SizeUp, so both the start point and
		// the end point follow the enemy.
		EnemyTemp = MGM.Instance.EnemyObj;

		BoxX = Random.Range (-1.0f, 1.0f);
		BoxY = Random.Range (2.0f, 3.0f);
		R = Random.Range (-90.0f, 90.0f);

		spriteRenderer.sprite = DataM.Instance.PieceSprite[MGM.Instance.EnemyDrill];

		// Example: with the enemy at (0, 3), the piece starts at (0, 1) and drifts to somewhere
		// between (-1, 3) and (1, 4), turning up to 90 degrees either way.
		transform.position = new Vector3 (EnemyTemp.transform.position.x, EnemyTemp.transform.position.y - 2.0f, 0.0f);
		spriteRenderer.color = Color.white;
		SizeUp ();

		StartCoroutine (PieceDestroy ());

	}
	void SizeUp(){
		transform.localScale = new Vector3 (0, 0, 0);
		transform.DOScale (1.0f, 0.3f);
		transform.DOMove (new Vector3 (EnemyTemp.transform.position.x + BoxX, EnemyTemp.transform.position.y + BoxY - 2.0f, 0.0f), 0.5f);
		transform.DORotate (new Vector3 (0, 0, R), 0.5f, RotateMode.WorldAxisAdd);
	}

	IEnumerator PieceDestroy(){
		// The fade starts at 0.3 s and lasts 0.2 s, so the piece disappears exactly when its 0.5 s
		// move and rotation tweens end.
		yield return new WaitForSeconds (0.3f);
		spriteRenderer.DOColor (new Color (1.0f, 1.0f, 1.0f, 0.0f), 0.2f);
		yield return new WaitForSeconds (0.2f);
		gameObject.SetActive (false);

	}

}
