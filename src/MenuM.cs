/*
 * Runs the slide-in menu canvas, its five tabs, the item detail popups, the settings buttons and
 * coupon redemption. Awake registers the single instance behind Instance, and UI buttons call the
 * public handlers. Item popups read unlock flags, sprites and names from DataM, choosing Korean or
 * English text by LanguageM.isKorean. Locked or rejected actions report through GM.WarningText.
 * Rewards spawn RubyObj effects over several frames before crediting rubies through GM.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public class MenuM : MonoBehaviour {

	static MenuM _instance = null;
	public static MenuM Instance 
	{
		get
		{
			// Only logs when Awake has not yet run; the null is still returned, so callers that
			// early get null.
			if (_instance == null)
			{
				Debug.Log ("GM == null");
			}

			return _instance;
		}
	}

	public GameObject DrillPanel;
	public GameObject ItemPanel;
	public GameObject QuestPanel;
	public GameObject ShopPanel;
	public GameObject SettingPanel;
	public Canvas MenuCanvas;

	/// <summary>
	/// True from the moment MenuBtn starts opening the menu until it starts closing it; MenuBtn
	/// reads it to choose between opening and closing.
	/// </summary>
	public bool isMenuClick;

	public Image ItemSelectPanel;
	public Image ItemSelectImage;
	public Text ItemSelectText;

	public Image ItemRoyalSelectPanel;
	public Image ItemRoyalSelectImage;
	public Text ItemRoyalSelectText;

	public GameObject basicPanel;
	public GameObject royalPanel;

	public Text SettingSoundText;
	/// <summary>
	/// 1 means sound on and 0 means off; it mirrors the PlayerPrefs key SOF.
	/// </summary>
	private int isSound;

	public Image CouponImage;
	public InputField CouponInputField;
	private string GetCoupen;

	public GameObject RubyObj;
	/// <summary>
	/// Scratch spawn position written by both ruby coroutines just before each Instantiate.
	/// </summary>
	private float x, y;
	/// <summary>
	/// Cached so the per-frame yields in the ruby coroutines don't allocate a new wait object every
	/// frame.
	/// </summary>
	private WaitForEndOfFrame WF = new WaitForEndOfFrame ();

	public Image UpdateImage;
	public Image PlayImage;
	public GameObject PlayContentKR;
	public GameObject PlayContentEN;



	void Awake () {
		_instance = this;
	}

	void Start () {

		// The default of 1 turns sound on at first launch, before SOF has ever been saved.
		isSound = PlayerPrefs.GetInt ("SOF", 1);

		if (isSound == 0) {
			SettingSoundText.text = "OFF";
			SoundM.Instance.SoundOFF ();
		} else {
			SettingSoundText.text = "ON";
			SoundM.Instance.SoundON ();
		}

	}
	public void MenuBtn(){
		if (!isMenuClick) {
			// Cancels a pending hide, so reopening within 0.5 s of a close doesn't deactivate the
			// canvas after it slides back in. The by-name stop works because MenuFalseC is also
			// started by name.
			StopCoroutine ("MenuFalseC");
			System.GC.Collect ();
			MenuCanvas.gameObject.SetActive (true);
			// Each opening resets the menu to the drill tab, whatever tab was last shown.
			btnDrill ();
			isMenuClick = true;
			MenuCanvas.transform.DOMove (new Vector3 (0, 0, 0), 0.5f).SetEase (Ease.OutBounce);
		} else {
			isMenuClick = false;
			StartCoroutine ("MenuFalseC");
			// The canvas slides out to x = 6.5 over 0.5 s; MenuFalseC deactivates it once the
			// slide ends.
			MenuCanvas.transform.DOMove (new Vector3 (6.5f, 0, 0), 0.5f).SetEase (Ease.OutBounce);
		}
	}
	IEnumerator MenuFalseC(){
		// The 0.5 s wait matches the slide-out tween in MenuBtn, so the canvas stays visible until
		// it is off screen.
		yield return new WaitForSeconds (0.5f);
		MenuCanvas.gameObject.SetActive (false);
	}

	/// <summary>
	/// Each tab handler enables exactly one of the five panels and disables the other four.
	/// </summary>
	public void btnDrill(){
		DrillPanel.SetActive (true);
		ItemPanel.SetActive (false);
		QuestPanel.SetActive (false);
		ShopPanel.SetActive (false);
		SettingPanel.SetActive (false);
	}
	public void btnItem(){
		DrillPanel.SetActive (false);
		ItemPanel.SetActive (true);
		QuestPanel.SetActive (false);
		ShopPanel.SetActive (false);
		SettingPanel.SetActive (false);
		// The item tab always opens on the basic sub-panel.
		BtnBasicPanel ();
	}
	public void btnQuest(){
		DrillPanel.SetActive (false);
		ItemPanel.SetActive (false);
		QuestPanel.SetActive (true);
		ShopPanel.SetActive (false);
		SettingPanel.SetActive (false);
		// QuestM rebuilds its quest view every time this tab opens.
		QuestM.Instance.QuestInit ();
	}
	public void btnShop(){
		DrillPanel.SetActive (false);
		ItemPanel.SetActive (false);
		QuestPanel.SetActive (false);
		ShopPanel.SetActive (true);
		SettingPanel.SetActive (false);
	}
	public void btnSetting(){
		DrillPanel.SetActive (false);
		ItemPanel.SetActive (false);
		QuestPanel.SetActive (false);
		ShopPanel.SetActive (false);
		SettingPanel.SetActive (true);
	}



	public void BtnItemSelect(int n){
		// A locked basic item is ignored silently: no popup and no warning.
		if (!DataM.Instance.isItem [n]) {
			return;
		}
		ItemSelectPanel.gameObject.SetActive (true);
		ItemSelectImage.sprite = DataM.Instance.ItemSprite [n];

		if (LanguageM.Instance.isKorean == 1) {
			ItemSelectText.text = DataM.Instance.ItemName [n];
		} else {
			ItemSelectText.text = DataM.Instance.ItemNameEN [n];
		}
	}
	public void BtnItemSelectOk(){
		ItemSelectPanel.gameObject.SetActive (false);
	}


	public void BtnItemRoyalSelect(int n){
		if (!DataM.Instance.isItemRoyal[n]) {
			// Royal item n comes from drill type n + 17. For example, n = 2 points at drill 19,
			// which is named only once DrillTypeMax has reached 19; otherwise a generic not-yet
			// warning is shown.
			if (n + 17 <= GM.Instance.DrillTypeMax) {
				if (LanguageM.Instance.isKorean == 1) {
					GM.Instance.WarningText (DataM.Instance.DrillName [n + 17] + "로 얻을 수 있습니다.");
				} else {
					GM.Instance.WarningText ("You can get by " + DataM.Instance.DrillNameEN [n + 17]);
				}
			} else {
				if (LanguageM.Instance.isKorean == 1) {
					GM.Instance.WarningText ("아직 얻을 수 없습니다.");
				} else {
					GM.Instance.WarningText ("You can't get it yet.");
				}
			}
			return;
		}
		ItemRoyalSelectPanel.gameObject.SetActive (true);
		ItemRoyalSelectImage.sprite = DataM.Instance.ItemRoyalSprite [n];

		if (LanguageM.Instance.isKorean == 1) {
			ItemRoyalSelectText.text = DataM.Instance.ItemRoyalName [n];
		} else {
			ItemRoyalSelectText.text = DataM.Instance.ItemRoyalNameEN [n];
		}
	}
	public void BtnItemRoyalSelectOk(){
		ItemRoyalSelectPanel.gameObject.SetActive (false);
	}

	public void BtnBasicPanel(){
		basicPanel.SetActive (true);
		royalPanel.SetActive (false);
	}

	public void BtnRoyalPanel(){
		// The warning doesn't block anything: the royal panel opens either way. A DrillTypeMax of
		// 16 or lower means no royal item can be unlocked yet, because the first one needs drill
		// 17.
		if (GM.Instance.DrillTypeMax <= 16) {
			if (LanguageM.Instance.isKorean == 1) {
				GM.Instance.WarningText ("방패 드릴부터 얻을 수 있습니다.");
			} else {
				GM.Instance.WarningText ("You can get it from the Shield Drill.");
			}
		}
		basicPanel.SetActive (false);
		royalPanel.SetActive (true);
	}



	public void BtnSetting_Sound(){
		// Flips between on and off, applies the change to SoundM and saves it right away under
		// SOF.
		if (isSound == 1) {
			SettingSoundText.text = "OFF";
			SoundM.Instance.SoundOFF ();
			isSound = 0;
			PlayerPrefs.SetInt ("SOF", isSound);
			PlayerPrefs.Save ();
		} else {
			SettingSoundText.text = "ON";
			SoundM.Instance.SoundON ();
			isSound = 1;
			PlayerPrefs.SetInt ("SOF", isSound);
			PlayerPrefs.Save ();
		}
	}
	public void BtnSetting_Background(){
		BackgroundCtrl.Instance.BackIdxChange ();
	}
	public void BtnSetting_BackBGM(){
		BackBGM.Instance.BgmChange ();
	}

	public void BtnSetting_Coupon(){
		CouponImage.gameObject.SetActive (true);
	}
	/// <summary>
	/// Each coupon matches only its exact, case-sensitive text and only while its DataM flag is
	/// still 0. A second use of the same code falls through to the warning. The first two flags are
	/// saved through EncryptedPlayerPrefs and the third through plain PlayerPrefs with an explicit
	/// Save.
	/// </summary>
	public void btnCouponOk(){
		GetCoupen = CouponInputField.text;
		if (GetCoupen.Equals ("drilldrill") && DataM.Instance.isCoupon_drilldrill == 0) {
			EncryptedPlayerPrefs.SetInt ("CP1", 1);
			DataM.Instance.isCoupon_drilldrill = 1;
			StartCoroutine (CouponRuby100 ());
			CouponImage.gameObject.SetActive (false);
		} else if (GetCoupen.Equals ("indies777") && DataM.Instance.isCoupon_indies777 == 0) {
			EncryptedPlayerPrefs.SetInt ("CP2", 1);
			DataM.Instance.isCoupon_indies777 = 1;
			StartCoroutine (CouponRuby100 ());
			CouponImage.gameObject.SetActive (false);
		} else if (GetCoupen.Equals ("newschool") && DataM.Instance.isCoupon_newSchool == 0) {
			PlayerPrefs.SetInt ("CP3", 1);
			PlayerPrefs.Save ();
			DataM.Instance.isCoupon_newSchool = 1;
			StartCoroutine (CouponRuby100 ());
			CouponImage.gameObject.SetActive (false);
		} else {
			if (LanguageM.Instance.isKorean == 1) {
				GM.Instance.WarningText ("이미 사용하거나\n올바르지 않은 쿠폰입니다");
			} else {
				GM.Instance.WarningText ("Coupon already \nin use or not valid");
			}
		}
		// Cleared whether or not the coupon was accepted.
		CouponInputField.text = string.Empty;
	}
	public void btnCouponCl(){
		CouponImage.gameObject.SetActive (false);
		CouponInputField.text = string.Empty;
	}
	/// <summary>
	/// Spawns 30 ruby effects, one per frame, at random points in the square from -1 to 1. After
	/// one more second it credits 100 rubies, so the number of effects shown is not the amount
	/// awarded.
	/// </summary>
	IEnumerator CouponRuby100(){
		for (int i = 0; i < 30; i++) {
			x = Random.Range (-1.0f, 1.0f);
			y = Random.Range (-1.0f, 1.0f);
			yield return WF;
			Instantiate (RubyObj, new Vector2 (x, y), Quaternion.identity);
		}
		yield return new WaitForSeconds (1);
		GM.Instance.RubyUpdata (100);
	}
	/// <summary>
	/// Same pattern as CouponRuby100, except that n sets both the number of effects and the rubies
	/// credited.
	/// </summary>
	IEnumerator QuestRuby(int n){
		for (int i = 0; i < n; i++) {
			x = Random.Range (-1.0f, 1.0f);
			y = Random.Range (-1.0f, 1.0f);
			yield return WF;
			Instantiate (RubyObj, new Vector2 (x, y), Quaternion.identity);
		}
		yield return new WaitForSeconds (1);
		GM.Instance.RubyUpdata (n);
	}
		
	public void BtnSetting_Cafe(){
		Application.OpenURL ("http://cafe.naver.com/minevik");
	}
	public void BtnSetting_Share(){

		ShareM share = new ShareM ();

		share.shareText ("드릴키우기", "노가다와 운빨의 운명적인 만남! ^3^ 당신의 운은 어디까지인가!!\n https://play.google.com/store/apps/details?id=com.minevik.drill");

	}


	public void BtnSetting_Update(){
		
		UpdateImage.gameObject.SetActive (true);

	}
	public void BtnUpdateImageOK(){
		UpdateImage.gameObject.SetActive (false);
	}



	/// <summary>
	/// Opens the play-guide popup and shows only the content object for the current language.
	/// </summary>
	public void BtnSetting_PlayImage(){

		PlayImage.gameObject.SetActive (true);

		if (LanguageM.Instance.isKorean == 1) {
			PlayContentKR.SetActive (true);
			PlayContentEN.SetActive (false);
		} else {
			PlayContentKR.SetActive (false);
			PlayContentEN.SetActive (true);
		}
	}

	public void BtnUpdatePlayImageOK(){
		PlayImage.gameObject.SetActive (false);
	}
}
