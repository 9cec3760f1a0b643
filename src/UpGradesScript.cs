/*
 * Upgrade shop panel that keeps every stat, its pending increment, the current price and the cash
 * in PlayerPrefs rather than in fields. Each item method writes the increments that item would add
 * and its price into "Worth", shows or hides the buy button, then calls UpdateValues to redraw the
 * texts and bars. BuyBtn_function applies whatever increments and price the last item method left
 * behind, so an item method must run before any purchase. UpdateValues also raises the static
 * UpgradedEvent with the stored mission index.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpGradesScript : MonoBehaviour
{
	public Text UpgradeNameText;
	public GameObject BuyBtn;
	public Text CashTextBuy;

	public Image SpeedBarImg;
	public Image SpeedBarIncImg;

	public Image AccBarImg;
	public Image AccBarIncImg;

	public Image StaminaImg;
	public Image StaminaIncImg;

	public Image FinishImg;
	public Image FinishIncImg;

	public Text speedValueText;
	public Text SpeedIncText;

	public Text AccValueText;
	public Text AccIncText;

	public Text StaminaText;
	public Text StaminaIncText;

	public Text FinishValText;
	public Text FinishIncText;

	/// <summary>
	/// Starts hidden and is only enabled and played through its Animator on a successful purchase.
	/// </summary>
	public GameObject CashEffect;
	/// <summary>
	/// Activated in place of a purchase when cash does not exceed the price.
	/// </summary>
	public GameObject Store;


	/// <summary>
	/// Subscribers receive the int stored under "MissionSelected" each time the stats are redrawn.
	/// </summary>
	public delegate void Upgraded (int i);
	public static event Upgraded UpgradedEvent;

	/// <summary>
	/// Harness is the item offered when the panel opens; it stores 35000 in "Worth" before that
	/// value is copied to the price label.
	/// </summary>
	void Start ()
	{
		CashEffect.SetActive (false);
		Harness ();
		CashTextBuy.text = PlayerPrefs.GetInt ("Worth").ToString ();
		Harness ();
		UpdateValues ();

	}

	void Update ()
	{
	}


	/// <summary>
	/// Redraws all four stats from PlayerPrefs: each value text shows the stored stat, and each
	/// increment text shows "+n", or is blank when the increment is zero.
	/// </summary>
	public void UpdateValues ()
	{
		speedValueText.text = PlayerPrefs.GetFloat ("SpeedValue").ToString ();
		if (PlayerPrefs.GetFloat ("SpeedIncValue") == 0) {
			SpeedIncText.text = string.Empty;
		} else {
			SpeedIncText.text = "+" + PlayerPrefs.GetFloat ("SpeedIncValue").ToString ();
		}

		AccValueText.text = PlayerPrefs.GetFloat ("AccValue").ToString ();
		if (PlayerPrefs.GetFloat ("AccIncValue") == 0) {
			AccIncText.text = string.Empty;
		} else {
			AccIncText.text = "+" + PlayerPrefs.GetFloat ("AccIncValue").ToString ();
		}

		StaminaText.text = PlayerPrefs.GetFloat ("StaminaValue").ToString ();
		if (PlayerPrefs.GetFloat ("StaminaIncValue") == 0) {
			StaminaIncText.text = string.Empty;
		} else {
			StaminaIncText.text = "+" + PlayerPrefs.GetFloat ("StaminaIncValue").ToString ();
		}

		FinishValText.text = PlayerPrefs.GetFloat ("FinishValue").ToString ();
		if (PlayerPrefs.GetFloat ("FinishIncValue") == 0) {
			FinishIncText.text = string.Empty;
		} else {
			FinishIncText.text = "+" + PlayerPrefs.GetFloat ("FinishIncValue").ToString ();
		}


		// Bars use 250 as full scale, and each Inc bar covers value plus increment. Example:
		// SpeedValue 200 and SpeedIncValue 5 give fills of 0.8 and 0.82, so the gap previews the
		// upgrade.
		SpeedBarImg.fillAmount = PlayerPrefs.GetFloat ("SpeedValue") / 250;
		SpeedBarIncImg.fillAmount = (PlayerPrefs.GetFloat ("SpeedValue") + PlayerPrefs.GetFloat ("SpeedIncValue")) / 250;

		AccBarImg.fillAmount = PlayerPrefs.GetFloat ("AccValue") / 250;
		AccBarIncImg.fillAmount = (PlayerPrefs.GetFloat ("AccValue") + PlayerPrefs.GetFloat ("AccIncValue")) / 250;

		StaminaImg.fillAmount = PlayerPrefs.GetFloat ("StaminaValue") / 250;
		StaminaIncImg.fillAmount = (PlayerPrefs.GetFloat ("StaminaValue") + PlayerPrefs.GetFloat ("StaminaIncValue")) / 250;

		FinishImg.fillAmount = PlayerPrefs.GetFloat ("FinishValue") / 250;
		FinishIncImg.fillAmount = (PlayerPrefs.GetFloat ("FinishValue") + PlayerPrefs.GetFloat ("FinishIncValue")) / 250;
		// Raised on every redraw, which includes each item selection and each purchase, not only
		// after buying.
		if (UpgradedEvent != null)
			UpgradedEvent (PlayerPrefs.GetInt ("MissionSelected"));
	}

	/// <summary>
	/// Each threshold is 251 minus its increment, so a whole-number stat never goes past the 250
	/// bar scale. SpeedValue 245 gets +5 to reach 250, while 246 gets 0.
	/// </summary>
	public void Harness ()
	{
		if (PlayerPrefs.GetFloat ("SpeedValue") < 246) {
			PlayerPrefs.SetFloat ("SpeedIncValue", 5f);
		} else {
			PlayerPrefs.SetFloat ("SpeedIncValue", 0f);
		}
		if (PlayerPrefs.GetFloat ("StaminaValue") < 241) {
			PlayerPrefs.SetFloat ("StaminaIncValue", 10f);
		} else {
			PlayerPrefs.SetFloat ("StaminaIncValue", 0f);
		}

		// The buy button stays visible while any stat this item raises is still below its
		// threshold.
		if (PlayerPrefs.GetFloat ("SpeedValue") < 246 || PlayerPrefs.GetFloat ("StaminaValue") < 241) {
			BuyBtn.SetActive (true);
		} else {
			BuyBtn.SetActive (false);
		}

		// Zeroing the stats this item does not raise stops a previous item's increments from being
		// previewed or bought with this one.
		PlayerPrefs.SetFloat ("AccIncValue", 0f);
		PlayerPrefs.SetFloat ("FinishIncValue", 0f);

		UpgradeNameText.text = "Harness";
		// This stored price is what BuyBtn_function compares with "Cash" and then deducts from it.
		PlayerPrefs.SetInt ("Worth", 35000);
		CashTextBuy.text = PlayerPrefs.GetInt ("Worth").ToString ();

		UpdateValues ();

	}

	/// <summary>
	/// Raises all four stats, and every threshold follows the 251-minus-increment rule; for
	/// example, a StaminaValue below 244 takes +7.
	/// </summary>
	public void Bridle ()
	{

		if (PlayerPrefs.GetFloat ("SpeedValue") < 246) {
			PlayerPrefs.SetFloat ("SpeedIncValue", 5f);
		} else {
			PlayerPrefs.SetFloat ("SpeedIncValue", 0f);
		}

		if (PlayerPrefs.GetFloat ("StaminaValue") < 244) {
			PlayerPrefs.SetFloat ("StaminaIncValue", 7f);
		} else {
			PlayerPrefs.SetFloat ("StaminaIncValue", 0f);
		}

		if (PlayerPrefs.GetFloat ("AccValue") < 249) {
			PlayerPrefs.SetFloat ("AccIncValue", 2f);
		} else {
			PlayerPrefs.SetFloat ("AccIncValue", 0f);
		}

		if (PlayerPrefs.GetFloat ("FinishValue") < 248) {
			PlayerPrefs.SetFloat ("FinishIncValue", 3f);
		} else {
			PlayerPrefs.SetFloat ("FinishIncValue", 0f);
		}


		if (PlayerPrefs.GetFloat ("SpeedValue") < 246 || PlayerPrefs.GetFloat ("StaminaValue") < 244 || PlayerPrefs.GetFloat ("AccValue") < 249 || PlayerPrefs.GetFloat ("FinishValue") < 248) {
			BuyBtn.SetActive (true);
		} else {
			BuyBtn.SetActive (false);
		}
		PlayerPrefs.SetInt ("Worth", 45000);
		CashTextBuy.text = PlayerPrefs.GetInt ("Worth").ToString ();
		UpgradeNameText.text = "Bridle";
		UpdateValues ();
	}

	/// <summary>
	/// Only the finish stat can rise, so the other three increments are forced to zero.
	/// </summary>
	public void Saddle ()
	{
		PlayerPrefs.SetFloat ("SpeedIncValue", 0f);
		PlayerPrefs.SetFloat ("StaminaIncValue", 0f);
		PlayerPrefs.SetFloat ("AccIncValue", 0f);

		if (PlayerPrefs.GetFloat ("FinishValue") < 241) {
			PlayerPrefs.SetFloat ("FinishIncValue", 10f);
		} else {
			PlayerPrefs.SetFloat ("FinishIncValue", 0f);
		}


		if (PlayerPrefs.GetFloat ("FinishValue") < 241) {
			BuyBtn.SetActive (true);
		} else {
			BuyBtn.SetActive (false);
		}
		UpgradeNameText.text = "Saddle";
		PlayerPrefs.SetInt ("Worth", 25000);
		CashTextBuy.text = PlayerPrefs.GetInt ("Worth").ToString ();
		UpdateValues ();
	}

	/// <summary>
	/// Acceleration only; the same AccValue check decides both the increment and whether the button
	/// shows.
	/// </summary>
	public void Stirrup ()
	{
		PlayerPrefs.SetFloat ("SpeedIncValue", 0f);
		PlayerPrefs.SetFloat ("StaminaIncValue", 0f);

		if (PlayerPrefs.GetFloat ("AccValue") < 246) {
			PlayerPrefs.SetFloat ("AccIncValue", 5f);
		} else {
			PlayerPrefs.SetFloat ("AccIncValue", 0f);
		}

		if (PlayerPrefs.GetFloat ("AccValue") < 246) {
			BuyBtn.SetActive (true);
		} else {
			BuyBtn.SetActive (false);
		}

		PlayerPrefs.SetFloat ("FinishIncValue", 0f);
		UpgradeNameText.text = "Stirrup";
		PlayerPrefs.SetInt ("Worth", 41000);
		CashTextBuy.text = PlayerPrefs.GetInt ("Worth").ToString ();
		UpdateValues ();
	}

	/// <summary>
	/// Small gains for speed and stamina, with thresholds of 249 and 247 for increments of 2 and 4.
	/// </summary>
	public void Crop ()
	{
		if (PlayerPrefs.GetFloat ("SpeedValue") < 249) {
			PlayerPrefs.SetFloat ("SpeedIncValue", 2f);
		} else {
			PlayerPrefs.SetFloat ("SpeedIncValue", 0f);
		}

		if (PlayerPrefs.GetFloat ("StaminaValue") < 247) {
			PlayerPrefs.SetFloat ("StaminaIncValue", 4f);
		} else {
			PlayerPrefs.SetFloat ("StaminaIncValue", 0f);
		}

		PlayerPrefs.SetFloat ("AccIncValue", 0f);
		PlayerPrefs.SetFloat ("FinishIncValue", 0f);

		if (PlayerPrefs.GetFloat ("SpeedValue") < 249 || PlayerPrefs.GetFloat ("StaminaValue") < 247) {
			BuyBtn.SetActive (true);
		} else {
			BuyBtn.SetActive (false);
		}

		UpgradeNameText.text = "Crop";
		PlayerPrefs.SetInt ("Worth", 15000);
		CashTextBuy.text = PlayerPrefs.GetInt ("Worth").ToString ();
		UpdateValues ();
	}

	public void Shoes ()
	{
		PlayerPrefs.SetFloat ("SpeedIncValue", 0f);
		if (PlayerPrefs.GetFloat ("StaminaValue") < 241) {
			PlayerPrefs.SetFloat ("StaminaIncValue", 10f);
		} else {
			PlayerPrefs.SetFloat ("StaminaIncValue", 0f);
		}

		PlayerPrefs.SetFloat ("AccIncValue", 0f);
		PlayerPrefs.SetFloat ("FinishIncValue", 0f);
		UpgradeNameText.text = "Shoes";
		if (PlayerPrefs.GetFloat ("StaminaValue") < 241) {
			BuyBtn.SetActive (true);
		} else {
			BuyBtn.SetActive (false);
		}

		PlayerPrefs.SetInt ("Worth", 7500);
		CashTextBuy.text = PlayerPrefs.GetInt ("Worth").ToString ();
		UpdateValues ();
	}

	/// <summary>
	/// An AccValue below 250 takes +1, so even 249 reaches 250; finish needs a value below 239 to
	/// take +12.
	/// </summary>
	public void Bit ()
	{
		PlayerPrefs.SetFloat ("SpeedIncValue", 0f);
		PlayerPrefs.SetFloat ("StaminaIncValue", 0f);

		if (PlayerPrefs.GetFloat ("AccValue") < 250) {
			PlayerPrefs.SetFloat ("AccIncValue", 1f);
		} else {
			PlayerPrefs.SetFloat ("AccIncValue", 0f);
		}
		if (PlayerPrefs.GetFloat ("FinishValue") < 239) {
			PlayerPrefs.SetFloat ("FinishIncValue", 12f);
		} else {
			PlayerPrefs.SetFloat ("FinishIncValue", 0f);
		}

		UpgradeNameText.text = "Bit";
		if (PlayerPrefs.GetFloat ("AccValue") < 250 || PlayerPrefs.GetFloat ("FinishValue") < 239) {
			BuyBtn.SetActive (true);
		} else {
			BuyBtn.SetActive (false);
		}

		PlayerPrefs.SetInt ("Worth", 10000);
		CashTextBuy.text = PlayerPrefs.GetInt ("Worth").ToString ();
		UpdateValues ();
	}


	/// <summary>
	/// Cash must strictly exceed Worth. With Cash 35000 and Worth 35000 the Store opens; with Cash
	/// 50000 after Harness, the stats rise and Cash drops to 15000.
	/// </summary>
	public void BuyBtn_function ()
	{
		if (PlayerPrefs.GetInt ("Cash") > PlayerPrefs.GetInt ("Worth")) {
			// Stats with a zero increment are rewritten unchanged, so this one path serves every
			// item.
			PlayerPrefs.SetFloat ("SpeedValue", PlayerPrefs.GetFloat ("SpeedValue") + PlayerPrefs.GetFloat ("SpeedIncValue"));
			PlayerPrefs.SetFloat ("StaminaValue", PlayerPrefs.GetFloat ("StaminaValue") + PlayerPrefs.GetFloat ("StaminaIncValue"));
			PlayerPrefs.SetFloat ("AccValue", PlayerPrefs.GetFloat ("AccValue") + PlayerPrefs.GetFloat ("AccIncValue"));
			PlayerPrefs.SetFloat ("FinishValue", PlayerPrefs.GetFloat ("FinishValue") + PlayerPrefs.GetFloat ("FinishIncValue"));
			CashEffect.SetActive (true);
			CashEffect.GetComponent<Animator> ().Play ("CashEffect");
			PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") - PlayerPrefs.GetInt ("Worth"));

			UpdateValues ();
			// The increments are not recomputed here, so the button stays hidden until an item
			// method runs again.
			BuyBtn.SetActive (false);
		} else {
			Store.SetActive (true);
		}
	}
}
