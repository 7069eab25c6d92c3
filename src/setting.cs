/*
 * Settings panel that keeps the control mode and sound choice in PlayerPrefs. "Control" 0, 1 and 2
 * select UI, Steering and Tilt, and "Sound" 0 or 1 turns audio on or off. Start restores the saved
 * choice by calling the same handlers the buttons use, which also write the value back.
 */
using UnityEngine;

public class setting : MonoBehaviour {
	
	public GameObject SoundOn,SoundOf,OnClickUI,OnClickSteering,OnClickTilt;

	public GameObject UITick,SteeringTick,TiltTick;


	// Use this for initialization
	void Start () {

		// Values outside 0–2 match no branch and leave the ticks as set in the scene.
		if (PlayerPrefs.GetInt ("Control") == 0) {
			OnClickUiButton ();
		} else if(PlayerPrefs.GetInt ("Control") == 1) {
			OnClickSteeringButton ();
		}
		else if(PlayerPrefs.GetInt ("Control") == 2) {
			OnClickTiltButton ();
		}

		if(PlayerPrefs.GetInt ("Sound") == 0)
		{
			OnClickSoundon ();
		}
		else if(PlayerPrefs.GetInt ("Sound") == 1)
		{
			OnClickSoundof ();	
		}




	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void OnClickUiButton()
	{
		UITick.SetActive (true);
		SteeringTick.SetActive (false);
		TiltTick.SetActive (false);

		PlayerPrefs.SetInt ("Control",0);




	}

	public void OnClickSteeringButton()
	{
		UITick.SetActive (false);
		SteeringTick.SetActive (true);
		TiltTick.SetActive (false);

		PlayerPrefs.SetInt ("Control",1);

	}

	public void OnClickTiltButton()
	{
		UITick.SetActive (false);
		SteeringTick.SetActive (false);
		TiltTick.SetActive (true);

		PlayerPrefs.SetInt ("Control",2);



	}

	public void OnClickSoundon()
	{
		// Turning sound on shows SoundOf and hides SoundOn, so only the button for the opposite
		// state is visible.
		SoundOf.SetActive (true);
		SoundOn.SetActive (false);
		// AudioListener.volume is global, so this restores or mutes all audio.
		AudioListener.volume = 1;
		PlayerPrefs.SetInt ("Sound",0);
	}

	public void OnClickSoundof()
	{
		SoundOf.SetActive (false);
		SoundOn.SetActive (true);
		AudioListener.volume = 0;
		PlayerPrefs.SetInt ("Sound",1);
	}




}
