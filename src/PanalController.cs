/*
 * Controls a menu panel that resets the time scale and fades its black overlay out when enabled,
 * and moves on to the Next panel behind the overlay as it fades back in.
 */
using UnityEngine;

public class PanalController : MonoBehaviour {

	public GameObject Current;
	public GameObject Next;
	public GameObject Back;
	public GameObject BlackScreen;

	void OnEnable()
	{
		// Resets time to normal speed, undoing any timeScale of zero left by an earlier screen.
		Time.timeScale = 1.0f;
		LeanTween.alpha (BlackScreen.GetComponent<RectTransform> (),0.0f, 0.25f);
		Invoke ("DisableBlackScreen", 0.25f);
	}

	void DisableBlackScreen()
	{
		BlackScreen.SetActive (false);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void OnClickNext ()
	{
		BlackScreen.SetActive (true);
		LeanTween.alpha (BlackScreen.GetComponent<RectTransform> (), 1.0f, 0.25f);
		Next.SetActive (true);
		// Next is activated first and Current is deactivated 0.1 s later, so the two panels
		// overlap briefly behind the fading overlay.
		Invoke ("DisableCurrent",0.1f);
	}
	public void DisableCurrent()
	{
		Current.SetActive (false);
	}

	public void OnClickBack ()
	{
	}

	public void OnClickExit ()
	{
		
	}


	public void OnSetting ()
	{
		
	}

	public void OnClickMoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Dalbevan+Gaming+Master");
	}

	public void OnClickRatesUs()
	{
		Application.OpenURL ("market://details?id=com.peldenor.citycoachbussimulatorusa");
	}


}
