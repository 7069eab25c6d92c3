/*
 * Drives the mission select screen. It shows the saved coin total, animates the mission buttons
 * in, and uses the saved "Mission" value to decide which buttons respond and which have their
 * second child hidden. Right and Left switch between Panel1 and Panel2 and grow ten buttons each.
 * A button press stores the chosen mission number under "MS" before loading a scene. Next and Back
 * leave the screen behind a black screen that fades to opaque, while OnEnable fades it back out.
 * Buttons is indexed up to 19, so it needs at least twenty entries.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelSelection : MonoBehaviour {

	public GameObject Current;
	public GameObject Next;
	public GameObject Back;
	public GameObject BlackScreen;
	public GameObject loading;
	public GameObject Panel1;
	public GameObject Panel2;
	/// <summary>
	/// Mission buttons in order, where index i is mission i; OnClickLeft grows 0–9 and OnClickRight
	/// grows 10–19.
	/// </summary>
	public GameObject[] Buttons = new GameObject[0];
	int PlayerCoin;
	public Text userCoin;
	/// <summary>
	/// Highest unlocked mission index, read from "Mission"; missions 0 through this value are
	/// playable.
	/// </summary>
	int missionUnlocked;

	void OnEnable()
	{
		// Fades the overlay to transparent over 0.25 s, and the Invoke below deactivates it once
		// that time has passed.
		LeanTween.alpha (BlackScreen.GetComponent<RectTransform> (), 0.0f, 0.25f);
		Invoke ("DisableBlackScreen", 0.25f);
		PlayerCoin = PlayerPrefs.GetInt ("PlayerCoins");
		userCoin.text = PlayerCoin.ToString ();

		// Every button is first snapped to zero scale so the tween below grows it from nothing,
		// even if it was left at another scale.
		for (int i=0; i <Buttons.Length; i++) {
			Buttons [i].transform.localScale = new Vector3 (0, 0, 0);
		}
		for (int i=0; i <Buttons.Length; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (0.75f, 0.75f, 0.75f), .2f);
		}
	}

	void DisableBlackScreen()
	{
		BlackScreen.SetActive (false);
	}




	// Use this for initialization
	IEnumerator Start () {
		// Start runs as a coroutine, so Unity resumes it after the wait; the lock state is applied
		// only after the shrink and the start of the regrow.
		PlayerCoin = PlayerPrefs.GetInt ("PlayerCoins");
		userCoin.text = PlayerCoin.ToString ();
		missionUnlocked = PlayerPrefs.GetInt ("Mission");
		for (int i=0; i <Buttons.Length; i++) {
		
			LeanTween.scale (Buttons [i], new Vector3 (0, 0, 0), .2f);
		}
		yield return new WaitForSeconds (.2f);
		for (int i=0; i <Buttons.Length; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (0.75f, 0.75f, 0.75f), .2f);
		}

		// Disables the Button component on each index above missionUnlocked, counting down from
		// 19: with missionUnlocked = 3 it disables 19 through 4 and leaves 0–3 clickable.
		for(int i=19;i>missionUnlocked;i--)
		{
		
			Buttons [i].GetComponent<Button> ().enabled = false;
		}

		// Hides the second child of each unlocked button, 0 through missionUnlocked inclusive;
		// with missionUnlocked = 3 that is buttons 0–3.
		for(int i=0;i<missionUnlocked+1;i++)
		{

			Buttons [i].transform.GetChild (1).gameObject.SetActive (false);
		}

	}

	// Update is called once per frame
	void Update () {
	
	}


	public void OnClickNext ()
	{
		Current.SetActive (false);
		BlackScreen.SetActive (true);
		// The overlay fades to opaque over 0.25 s while Next is activated in the same frame.
		LeanTween.alpha (BlackScreen.GetComponent<RectTransform> (), 1.0f, 0.25f);
		Next.SetActive (true);


	}

	public void OnClickBack()
	{
		
		Current.SetActive(false);
		BlackScreen.SetActive (true);
		LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(),1.0f,0.25f);
		Back.SetActive(true);


	}

	public void OnClickRight()
	{
	
		Panel1.SetActive (false);

		// Shrinks all buttons, then grows only 10–19 to full scale, so the first ten stay at zero
		// scale.
		for (int i=0; i <Buttons.Length; i++) {

			LeanTween.scale (Buttons [i], new Vector3 (0, 0, 0), .2f);
		}

		Panel2.SetActive (true);
		for (int i=10; i <20; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (1, 1, 1), .2f);
		}
	}

	public void OnClickLeft()
	{
		Panel2.SetActive (false);

		for (int i=0; i <Buttons.Length; i++) {

			LeanTween.scale (Buttons [i], new Vector3 (0,0,0), .2f);
		}

		Panel1.SetActive (true);

		// Mirror of OnClickRight: only buttons 0–9 grow back.
		for (int i=0; i <10; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (1, 1, 1), .2f);
		}
	}








	/// <summary>
	/// Takes the mission index as a string from the button event, shows the loading object and
	/// stores the index as an int under "MS" before loading a scene. Missions "0" to "10" load
	/// GamePlay and "11" to "19" load DayTime; any other string matches no branch and does nothing.
	/// </summary>
	public void OnClickPlayMission(string mission)
	{

		if (mission == "0") {
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 0);

				Application.LoadLevel ("GamePlay");

			}


		} else if (mission == "1") {
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 1);

				Application.LoadLevel ("GamePlay");

				}


		} else if (mission == "2") {

			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 2);

				Application.LoadLevel ("GamePlay");

			}
				
				
		} else if (mission == "3") {
			
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 3);

				Application.LoadLevel ("GamePlay");

			}
				
				
		} else if (mission == "4") {

			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 4);

				Application.LoadLevel ("GamePlay");

				}
				

		} else if (mission == "5") {
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 5);

				Application.LoadLevel ("GamePlay");

				}
				
				
		} else if (mission == "6") {
			
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 6);

				Application.LoadLevel ("GamePlay");

					}
				
				
		} else if (mission == "7") {
			
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 7);

				Application.LoadLevel ("GamePlay");

				}
				
				
		} else if (mission == "8") {
			
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 8);

				Application.LoadLevel ("GamePlay");

				}
				
				
		} else if (mission == "9") {
			
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 9);

				Application.LoadLevel ("GamePlay");

			}
				
				
		
		} else if (mission == "10") {
			
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 10);

				Application.LoadLevel ("GamePlay");

			}
				
				
			
		} else if (mission == "11") {
			

			{
				// From mission 11 on, the scene loaded is DayTime instead of GamePlay.
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 11);

				Application.LoadLevel ("DayTime");

				}
				
				
			
		} else if (mission == "12") {
			
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 12);

				Application.LoadLevel ("DayTime");

			}
				
			
		} else if (mission == "13") {
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 13);

				Application.LoadLevel ("DayTime");

				}
				
				
		} else if (mission == "14") {
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 14);

				Application.LoadLevel ("DayTime");

				}
				
				
		} else if (mission == "15") {
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 15);

				Application.LoadLevel ("DayTime");

				}
				
				
		} else if (mission == "16") {
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 16);

				Application.LoadLevel ("DayTime");

				}
				
				
		} else if (mission == "17") {
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 17);

				Application.LoadLevel ("DayTime");

				}
				
				
		} else if (mission == "18") {
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 18);

				Application.LoadLevel ("DayTime");

				}
				
				
		} else if (mission == "19") {
			
			{
				loading.SetActive (true);
				PlayerPrefs.SetInt ("MS", 19);

				Application.LoadLevel ("DayTime");

				}
				
				
		}
	}

}
