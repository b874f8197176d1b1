/*
 * Scrolls the background quad's texture downward by tweening its material's offset. A single
 * instance registers itself in Awake. Each move call lowers a running target and tweens toward it,
 * and BackgroundInit zeroes that target.
 */
using UnityEngine;
using DG.Tweening;

public class QuadBackCtrl : MonoBehaviour {

	static QuadBackCtrl _instance = null;
	public static QuadBackCtrl Instance 
	{
		get
		{
			if (_instance == null)
			{
				Debug.Log ("BackCtrl == null");
			}

			return _instance;
		}
	}

	Material material;
	private float offsety;

	void Awake () {
		_instance = this;
	}

	// Use this for initialization
	void Start () {
		// Renderer.material gives this renderer its own material instance, so offset changes don't
		// affect other objects that share the asset.
		material = GetComponent<Renderer> ().material;
	}

	public void BackgroundMove(){
		offsety -= 0.022f;
		// Killing the unfinished tween stops rapid calls from fighting. Because the target is a
		// running total, each new tween still heads to the full sum of all moves so far.
		material.DOKill ();
		material.DOOffset (new Vector2 (0, offsety), 0.1f).SetEase(Ease.InQuad);
	}
	public void BackgroundMove10(){
		// Ten single steps in one call: 10 × 0.022 = 0.22.
		offsety -= 0.22f;
		material.DOKill ();
		material.DOOffset (new Vector2 (0, offsety), 0.1f).SetEase(Ease.InQuad);
	}
	public void BackgroundInit(){
		// Only the stored target is reset; the material's offset stays where it is until the next
		// move tweens from there.
		offsety = 0.0f;
	}


}
