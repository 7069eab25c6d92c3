/*
 * Seeds default PlayerPrefs values on start and serves the main menu buttons: opening panels,
 * external store pages, quitting, and playing button and purchase sounds. Other scripts request
 * the purchase sound by setting the static PlayBuySound flag, which Update turns into one playback
 * on its next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainUtill : MonoBehaviour {

	public AudioSource AS;

	public AudioClip[] ACC = new AudioClip[0];
	public GameObject BlackScreen;
	public GameObject Setting;
	public GameObject Exit;
	/// <summary>
	/// Static, so it is shared by all instances; VehicalSelection sets it after a purchase and
	/// Update here clears it.
	/// </summary>
	public static bool PlayBuySound=false;


	// Use this for initialization
	void Start () {

		// Keys are written only when missing, so saved progress and settings are kept across
		// restarts.
		if (PlayerPrefs.HasKey ("Control")) {
		} else {
			PlayerPrefs.SetInt ("Control",0);
		}

		if(PlayerPrefs.HasKey("Sound"))
		{
		}
		else
		{
			PlayerPrefs.SetInt("Sound",0);
		}

		if(PlayerPrefs.HasKey("VS"))
		{
		}
		else
		{
			PlayerPrefs.SetInt("VS",0);
		}

		if(PlayerPrefs.HasKey("MS"))
		{
		}
		else
		{
			PlayerPrefs.SetInt("MS",0);
		}

		if(PlayerPrefs.HasKey("ML"))
		{
		}
		else
		{
			PlayerPrefs.SetInt("ML",0);
		}

		// Both branches write 1, so the first vehicle is marked owned on every start.
		if(PlayerPrefs.HasKey("V1L"))
		{
			PlayerPrefs.SetInt("V1L",1);
		}
		else
		{
			PlayerPrefs.SetInt("V1L",1);
		}
		if(PlayerPrefs.HasKey("V2L"))
		{	
		}
		else
		{
			PlayerPrefs.SetInt("V2L",0);
		}
		if(PlayerPrefs.HasKey("V3L"))
		{
		}
		else
		{
			PlayerPrefs.SetInt("V3L",0);
		}
		if(PlayerPrefs.HasKey("V4L"))
		{
		}
		else
		{
			PlayerPrefs.SetInt("V4L",0);
		}
		if(PlayerPrefs.HasKey("V5L"))
		{
		}
		else
		{
			PlayerPrefs.SetInt("V5L",0);
		}
		if(PlayerPrefs.HasKey("V6L"))
		{
		}
		else
		{
			PlayerPrefs.SetInt("V6L",0);
		}
		if(PlayerPrefs.HasKey("Mission"))
		{
			
		}
		else
		{
			PlayerPrefs.SetInt("Mission",0);
		}
		if(PlayerPrefs.HasKey("PlayerCoins"))
		{
			
		}
		else
		{
			PlayerPrefs.SetInt("PlayerCoins",0);
		}


	}
	
	// Update is called once per frame
	void Update () {

		if (PlayBuySound) {
			// The flag is cleared before playing so one request gives one sound.
			PlayBuySound = false;
			OnBuySound ();
		}
	
	}

	public void DisableGameObject(GameObject Target)
	{
		Target.SetActive (false);
	}

	public void EnableGameObject(GameObject Target)
	{
		Target.SetActive (true);
	}


	public void OnClickExit()
	{
		Exit.SetActive (true);
	}

	public void OnClickSetting()
	{
		Setting.SetActive (true);
	}




	public void OnClickMoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Lanvetro+Jalsato+Studio");
	}

	public void OnClickRatesUs()
	{
		Application.OpenURL ("market://details?id=com.peldenor.citycoachbussimulatorusa");
	}

	public void OnClickYes()
	{

		Application.Quit ();
	}

	public void OnBtnClickSound()
	{
		// ACC needs at least two clips: index 0 for button clicks, index 1 for purchases.
		AS.clip = ACC [0];
		AS.Play ();
	}

	public void OnBuySound()
	{
		AS.clip = ACC [1];
		AS.Play ();
	}
}
