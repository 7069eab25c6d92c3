/*
 * Runs the vehicle select screen. Left and Right step BusNumber through six vehicles in Busues and
 * show the matching price. They show Lock and UnlockBtn when that vehicle's "V{n}L" key reads 0.
 * Buying deducts the price from the saved coin total, sets that key to 1 and asks MainUtill to
 * play the purchase sound. Next saves the current index under "VS" and leaves the screen. Busues
 * and VehicalPrices are indexed 0 to 5, so each needs at least six entries.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class VehicalSelection : MonoBehaviour {

	public float[] SpeedArr=new float[0];
	public float[] ACCArr=new float[0];
	public float[] HandArr=new float[0];
	public float[] PowerArr=new float[0];
	/// <summary>
	/// Price per vehicle, indexed by BusNumber; shown in priceTxt and checked in OnclickBuy.
	/// </summary>
	public int[] VehicalPrices=new int[0];
	public GameObject Current;
	public GameObject Next;
	public GameObject Back;
	public GameObject BlackScreen;
	public GameObject insufficent;
	string unlockKey = "";
	/// <summary>
	/// Index of the vehicle on display, 0 to 5; it starts at 0 because an int field defaults to
	/// zero.
	/// </summary>
	int BusNumber;
	public Text userCoin;
	public Image Speed;
	public Image Acceleration;
	public Image Hand;
	public Image Power;
	public Text priceTxt;

	public GameObject Lock;
	public GameObject UnlockBtn;
	public GameObject[] Busues = new GameObject[0];
	/// <summary>
	/// Cached coin total, which OnclickBuy reads again from PlayerPrefs before use.
	/// </summary>
	int playercoins;
	bool Greater;
	bool lesser;
	bool Inc;
	bool Dec;




	void OnEnable()
	{
		
		LeanTween.alpha (BlackScreen.GetComponent<RectTransform> (), 0.0f, 0.25f);
		Invoke ("DisableBlackScreen", 0.25f);
	}

	void DisableBlackScreen()
	{
		BlackScreen.SetActive (false);
	}

	void Start () {
		playercoins = PlayerPrefs.GetInt ("PlayerCoins");
		userCoin.text = playercoins.ToString ();
	}
	

	void Update () {
		
	}


	public void OnClickNext ()
	{
		
		// Saves the index of the vehicle on display under "VS" before switching panels.
		PlayerPrefs.SetInt ("VS", BusNumber);
		Current.SetActive (false);
		BlackScreen.SetActive (true);
		LeanTween.alpha (BlackScreen.GetComponent<RectTransform> (), 1.0f, 0.25f);
			Next.SetActive (true);
	}
		
	public void OnClickBack ()
	{
		Current.SetActive (false);
		BlackScreen.SetActive (true);
		LeanTween.alpha (BlackScreen.GetComponent<RectTransform> (), 1.0f, 0.25f);
		Back.SetActive(true);
	}



	public void OnClickLeft()
	{
		
		// At the first vehicle there is nothing to step back to: the index stays 0, and only the
		// lock is hidden and the price refreshed.
		if (BusNumber == 0) {
			Lock.SetActive (false);
			priceTxt.text = VehicalPrices [BusNumber].ToString ();

		} else if (BusNumber == 1) {
			Busues [BusNumber].SetActive (false);
			BusNumber--;
			Busues [BusNumber].SetActive (true);

			// Unlock key is "V" + (BusNumber + 1) + "L", as MainUtill seeds it: the second bus gives "V2L".
			// 0 means locked and 1 means bought. A missing key reads as 0.
			unlockKey = "V" + (BusNumber + 1) + "L";

			// Vehicle 0 is shown unlocked without reading its key; MainUtill sets "V1L" to 1 on
			// every start.
			Lock.SetActive (false);
			UnlockBtn.SetActive (false);

			priceTxt.text = VehicalPrices [BusNumber].ToString ();
		} else if (BusNumber == 2) {
			Busues [BusNumber].SetActive (false);
			BusNumber--;
			Busues [BusNumber].SetActive (true);

			unlockKey = "V" + (BusNumber + 1) + "L";

			// A locked vehicle shows both the lock overlay and the unlock button; an owned one
			// hides both.
			if (PlayerPrefs.GetInt (unlockKey) == 0) {
			
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);

			
			} else {

				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}

			priceTxt.text = VehicalPrices [BusNumber].ToString ();

		} else if (BusNumber == 3) {
			Busues [BusNumber].SetActive (false);
			BusNumber--;
			Busues [BusNumber].SetActive (true);

			unlockKey = "V" + (BusNumber + 1) + "L";

			if (PlayerPrefs.GetInt (unlockKey) == 0) {

				Lock.SetActive (true);
				UnlockBtn.SetActive (true);


			} else {

				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}

			priceTxt.text = VehicalPrices [BusNumber].ToString ();

		} else if (BusNumber == 4) {
			Busues [BusNumber].SetActive (false);
			BusNumber--;
			Busues [BusNumber].SetActive (true);

			unlockKey = "V" + (BusNumber + 1) + "L";

			if (PlayerPrefs.GetInt (unlockKey) == 0) {

				Lock.SetActive (true);
				UnlockBtn.SetActive (true);


			} else {

				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}

			priceTxt.text = VehicalPrices [BusNumber].ToString ();

		}
		else if (BusNumber == 5) 
		{
			Busues [BusNumber].SetActive (false);
			BusNumber--;
			Busues [BusNumber].SetActive (true);

			unlockKey = "V" + (BusNumber + 1) + "L";

			if (PlayerPrefs.GetInt (unlockKey) == 0) {

				Lock.SetActive (true);
				UnlockBtn.SetActive (true);


			} else {

				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices [BusNumber].ToString ();
		}

	
	}

	public void OnClickRight ()
	{
		// Each branch hides the current vehicle, increments the index, shows the next one, then
		// refreshes the lock state and price; from BusNumber 2 it moves to 3 and reads "V4L".
		if (BusNumber == 0) {
			Busues [BusNumber].SetActive (false);
			BusNumber++;
			Busues [BusNumber].SetActive (true);

			unlockKey = "V" + (BusNumber + 1) + "L";

			if (PlayerPrefs.GetInt (unlockKey) == 0) {
			
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);


			} else {

				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}

			priceTxt.text = VehicalPrices [BusNumber].ToString ();

		} else if (BusNumber == 1) {
			Busues [BusNumber].SetActive (false);
			BusNumber++;
			Busues [BusNumber].SetActive (true);

			unlockKey = "V" + (BusNumber + 1) + "L";

			if (PlayerPrefs.GetInt (unlockKey) == 0) {

				Lock.SetActive (true);
				UnlockBtn.SetActive (true);


			} else {

				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}

			priceTxt.text = VehicalPrices [BusNumber].ToString ();

		} else if (BusNumber == 2) {
			Busues [BusNumber].SetActive (false);
			BusNumber++;
			Busues [BusNumber].SetActive (true);

			unlockKey = "V" + (BusNumber + 1) + "L";

			if (PlayerPrefs.GetInt (unlockKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);


			} else {

				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}

			priceTxt.text = VehicalPrices [BusNumber].ToString ();

		} else if (BusNumber == 3) {
			Busues [BusNumber].SetActive (false);
			BusNumber++;
			Busues [BusNumber].SetActive (true);

			unlockKey = "V" + (BusNumber + 1) + "L";

			if (PlayerPrefs.GetInt (unlockKey) == 0) {

				Lock.SetActive (true);
				UnlockBtn.SetActive (true);


			} else {

				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}

			priceTxt.text = VehicalPrices [BusNumber].ToString ();

		} else if (BusNumber == 4) {
			Busues [BusNumber].SetActive (false);
			BusNumber++;
			Busues [BusNumber].SetActive (true);

			unlockKey = "V" + (BusNumber + 1) + "L";

			if (PlayerPrefs.GetInt (unlockKey) == 0) {

				Lock.SetActive (true);
				UnlockBtn.SetActive (true);


			} else {

				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}

			priceTxt.text = VehicalPrices [BusNumber].ToString ();

		} else if (BusNumber == 5) {
			
			// At the last vehicle the index stays 5 and only the price is refreshed.
			priceTxt.text = VehicalPrices [BusNumber].ToString ();


		}
	}

	public void OnclickBuy()
	{
		// Reads the saved total again, so coins changed elsewhere since Start are counted.
		playercoins = PlayerPrefs.GetInt ("PlayerCoins");
		 
		print (BusNumber);

		// Buys only when the total covers the price: with 500 coins and a price of 300, 200 is
		// saved and this vehicle's key is set to 1.
		if (playercoins >= VehicalPrices [BusNumber]) {
		
			playercoins = playercoins - VehicalPrices [BusNumber];
			PlayerPrefs.SetInt ("PlayerCoins", playercoins);

			// MainUtill's Update sees this flag on its next frame and plays the purchase clip.
			MainUtill.PlayBuySound = true;

				PlayerPrefs.SetInt ("V" + (BusNumber + 1) + "L", 1);

				userCoin.text = playercoins.ToString ();

				Lock.SetActive (false);
				UnlockBtn.SetActive (false);

		} else {

			// Not enough coins: shows the insufficent object and leaves coins and lock state
			// unchanged.
			insufficent.SetActive (true);
		}

	}




}
