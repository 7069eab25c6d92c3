/*
 * Builds the menu scene's object tree in code and runs it from the console. Main loads the scene,
 * runs half a second of frames and prints. Then, for each typed line, it taps that button, runs
 * another half second and prints again, until input ends or a script has quit. Make records each
 * object in Objects by name, which is how Tap and the tests find it. Btn wraps each handler so the
 * click sound plays first, and Screen walks only the shown part of the tree into text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the menu scene: builds it in code as its scene file would, runs its
/// frames and hands each typed button name to the handlers that the button's OnClick names.
/// </summary>
public static class MenuScene {

	/// <summary>
	/// Every object of the scene by its unique name.
	/// </summary>
	public static Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject> ();
	static GameObject root;
	/// <summary>
	/// Read when each wrapped click fires, not when the button is built, so after a reload every
	/// click uses the new scene's MainUtill.
	/// </summary>
	static MainUtill util;

	public static void Load () {
		// Before calling Build, Engine.Load clears its objects, timers and log and resets time
		// scale and volume. It calls OnEnable only after Build returns, so the activations inside
		// Build fire nothing.
		Engine.Load (Build);
	}

	static GameObject Make (string name, GameObject parent, bool active = true) {
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent.transform);
		go.SetActive (active);
		Objects [name] = go;
		return go;
	}

	// Every button also plays the click sound.
	static GameObject Btn (string name, GameObject parent, Action onClick) {
		GameObject go = Make (name, parent);
		// The click sound is played before the handler runs, so its log line comes ahead of
		// anything the handler logs.
		go.AddComponent<Button> ().onClick = () => {
			util.OnBtnClickSound ();
			onClick ();
		};
		return go;
	}

	static Text Label (string name, GameObject parent, string text) {
		Text t = Make (name, parent).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	static void Build () {
		Objects.Clear ();
		root = Make ("Menu", null);
		util = root.AddComponent<MainUtill> ();
		setting set = root.AddComponent<setting> ();
		util.AS = root.AddComponent<AudioSource> ();
		util.ACC = new AudioClip[] { new AudioClip { name = "Click" }, new AudioClip { name = "Buy" } };

		GameObject main = Make ("Main Menu", root);
		GameObject settings = Make ("Settings Panel", root, false);
		GameObject exit = Make ("Exit Dialog", root, false);
		GameObject showroom = Make ("Showroom", root, false);
		GameObject levels = Make ("Level Select", root, false);
		// Made after the panels, so it is the root's last child and the last line Screen prints
		// while it is shown.
		GameObject black = Make ("Black Screen", root);
		black.AddComponent<Image> ();
		util.BlackScreen = black;
		util.Setting = settings;
		util.Exit = exit;

		PanalController panal = main.AddComponent<PanalController> ();
		panal.Current = main;
		panal.Next = showroom;
		panal.BlackScreen = black;
		Btn ("Play", main, panal.OnClickNext);
		Btn ("Settings", main, util.OnClickSetting);
		Btn ("Exit", main, util.OnClickExit);
		Btn ("More Games", main, util.OnClickMoreGames);
		Btn ("Rate Us", main, util.OnClickRatesUs);

		set.OnClickUI = Btn ("UI", settings, set.OnClickUiButton);
		set.UITick = Make ("UI Tick", set.OnClickUI, false);
		set.OnClickSteering = Btn ("Steering", settings, set.OnClickSteeringButton);
		set.SteeringTick = Make ("Steering Tick", set.OnClickSteering, false);
		set.OnClickTilt = Btn ("Tilt", settings, set.OnClickTiltButton);
		set.TiltTick = Make ("Tilt Tick", set.OnClickTilt, false);
		set.SoundOn = Btn ("Sound On", settings, set.OnClickSoundon);
		set.SoundOf = Btn ("Sound Off", settings, set.OnClickSoundof);
		Btn ("Close", settings, () => util.DisableGameObject (settings));

		Btn ("Yes", exit, util.OnClickYes);
		Btn ("No", exit, () => util.DisableGameObject (exit));

		VehicalSelection vs = showroom.AddComponent<VehicalSelection> ();
		vs.Current = showroom;
		vs.Next = levels;
		vs.Back = main;
		vs.BlackScreen = black;
		vs.VehicalPrices = new int[] { 0, 500, 1000, 1500, 2000, 2500 };
		// Names count from 1 but the array from 0: Bus 1 is index 0 and the only bus shown at
		// start.
		vs.Busues = Enumerable.Range (1, 6).Select (i => Make ("Bus " + i, showroom, i == 1)).ToArray ();
		vs.userCoin = Label ("Showroom Coins", showroom, "0");
		vs.priceTxt = Label ("Price", showroom, "0");
		vs.Lock = Make ("Lock", showroom, false);
		vs.UnlockBtn = Btn ("Buy", showroom, vs.OnclickBuy);
		// Btn has no option to build a hidden object, so Buy is made active and hidden here; the
		// tests show it again together with Lock on a locked bus.
		vs.UnlockBtn.SetActive (false);
		vs.insufficent = Make ("Not Enough Coins", showroom, false);
		Btn ("OK", vs.insufficent, () => util.DisableGameObject (vs.insufficent));
		Btn ("Left", showroom, vs.OnClickLeft);
		Btn ("Right", showroom, vs.OnClickRight);
		Btn ("Next", showroom, vs.OnClickNext);
		Btn ("Back", showroom, vs.OnClickBack);

		LevelSelection ls = levels.AddComponent<LevelSelection> ();
		ls.Current = levels;
		ls.Next = main;
		ls.Back = showroom;
		ls.BlackScreen = black;
		ls.Panel1 = Make ("Page 1", levels);
		ls.Panel2 = Make ("Page 2", levels, false);
		ls.Buttons = new GameObject[20];
		for (int i = 0; i < 20; i++) {
			// Copied on each pass because a lambda would capture the loop's single i and see 20
			// once the loop ends; with the copy, Mission 7's button passes "7".
			string mission = i.ToString ();
			ls.Buttons [i] = Btn ("Mission " + i, i < 10 ? ls.Panel1 : ls.Panel2, () => ls.OnClickPlayMission (mission));
			Make ("Number " + i, ls.Buttons [i]);
			Make ("Lock " + i, ls.Buttons [i]);
		}
		Btn ("Page Right", ls.Panel1, ls.OnClickRight);
		Btn ("Page Left", ls.Panel2, ls.OnClickLeft);
		ls.userCoin = Label ("Level Coins", levels, "0");
		ls.loading = Make ("Loading", levels, false);
		Btn ("Level Back", levels, ls.OnClickBack);
		// Home calls OnClickNext, and this panel's Next is the main menu, so Home returns to the
		// start while Level Back returns to the showroom.
		Btn ("Home", levels, ls.OnClickNext);
	}

	/// <summary>
	/// Taps the named button as a player would: a hidden or disabled button does nothing.
	/// Returns a line to print when no button has that name.
	/// </summary>
	public static string Tap (string name) {
		// When the name is missing, go is null and the conditional skips GetComponent; an object
		// without a Button also gives null, so both cases get the same message.
		Button button = Objects.TryGetValue (name, out GameObject go) ? go.GetComponent<Button> () : null;
		if (button == null)
			return "There is no button named \"" + name + "\".";
		// A button under a hidden panel, or one with enabled false such as a locked mission, is
		// ignored without a message, so a null result does not mean anything happened.
		if (go.activeInHierarchy && button.enabled)
			button.onClick ();
		return null;
	}

	/// <summary>
	/// One line for each shown screen: its shown objects, texts in quotes and disabled buttons.
	/// </summary>
	public static string Screen () {
		return string.Concat (DescribeShownChildren (root).Select (line => line + "\n"));
	}

	/// <summary>
	/// activeSelf gives the same answer as activeInHierarchy here because the walk only goes down
	/// through objects it has already found shown.
	/// </summary>
	static string[] DescribeShownChildren (GameObject go) {
		return go.transform.children.Where (t => t.gameObject.activeSelf).Select (t => Describe (t.gameObject)).ToArray ();
	}

	static string Describe (GameObject go) {
		string s = go.name;
		Text text = go.GetComponent<Text> ();
		Button button = go.GetComponent<Button> ();
		if (text != null)
			s += " \"" + text.text + "\"";
		if (button != null && !button.enabled)
			s += " [disabled]";
		string[] shown = DescribeShownChildren (go);
		// A shown child list goes in parentheses, so the main panel reads Main Menu (Play,
		// Settings, Exit, More Games, Rate Us) and a label reads Price "500".
		return shown.Length == 0 ? s : s + " (" + string.Join (", ", shown) + ")";
	}

	static void Show () {
		foreach (string line in Engine.log)
			Console.WriteLine ("> " + line);
		Engine.log.Clear ();
		Console.Write (Screen ());
	}

	static void Main () {
		Load ();
		Engine.Run (0.5f);
		Show ();
		Console.WriteLine ("Type the name of a button to tap it.");
		string line;
		// Engine.quit is set by Application.Quit, which Yes in the exit dialog reaches; ReadLine
		// gives null at end of input.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			string said = Tap (line.Trim ());
			if (said != null)
				Console.WriteLine (said);
			Engine.Run (0.5f);
			Show ();
		}
	}
}
