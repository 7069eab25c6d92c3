/*
 * Checks the menu scene by tapping buttons through MenuScene.Tap and then reading object states,
 * saved prefs and the engine log. Each test's constructor points PlayerPrefs at a new temporary
 * file and launches, so no saved key survives from another test. Tap asserts that each name exists
 * and runs half a second of frames after each tap, so tweens and delayed calls have had time to
 * run before the test looks. Relaunch saves a key first and reloads, as restarting the game over
 * saved data would.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, as the engine's is.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test a job of the menu scene, each on a prefs file of its own, tapping as a player would.
/// </summary>
public class MenuTests {

	public MenuTests () {
		// GetTempFileName creates an empty file, so every key starts absent.
		PlayerPrefs.path = Path.GetTempFileName ();
		Launch ();
	}

	static void Launch () {
		MenuScene.Load ();
		// Load alone runs no Start or Update; these frames let the scripts set up before any test
		// reads a pref or text.
		Engine.Run (0.5f);
	}

	static void Tap (params string[] names) {
		foreach (string name in names) {
			// A hidden or disabled button still returns null, so this only proves the name exists;
			// the tests check effects instead.
			Assert.Null (MenuScene.Tap (name));
			Engine.Run (0.5f);
		}
	}

	static bool Shown (string name) {
		return MenuScene.Objects [name].activeInHierarchy;
	}

	static string Text (string name) {
		return MenuScene.Objects [name].GetComponent<Text> ().text;
	}

	static void Relaunch (string key, int value) {
		PlayerPrefs.SetInt (key, value);
		Launch ();
	}

	[Fact]
	public void LaunchSeedsAbsentKeysAndKeepsSavedOnes () {
		foreach (string key in "Control Sound VS MS ML V2L V3L V4L V5L V6L Mission PlayerCoins".Split (' '))
			Assert.True (PlayerPrefs.HasKey (key) && PlayerPrefs.GetInt (key) == 0, key);
		Assert.Equal (1, PlayerPrefs.GetInt ("V1L"));
		// A saved V1L of 0 is back to 1 after launch, while the saved PlayerCoins of 700 is kept.
		PlayerPrefs.SetInt ("V1L", 0);
		Relaunch ("PlayerCoins", 700);
		Assert.Equal (700, PlayerPrefs.GetInt ("PlayerCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("V1L"));
	}

	[Fact]
	public void MainMenuDialogsOpenCloseAndQuit () {
		Tap ("Settings");
		Assert.True (Shown ("Settings Panel"));
		Tap ("Close", "Exit");
		Assert.False (Shown ("Settings Panel"));
		Assert.True (Shown ("Exit Dialog"));
		Tap ("No");
		Assert.False (Shown ("Exit Dialog"));
		Assert.False (Engine.quit);
		Tap ("Exit", "Yes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void LinksOpenStoreAddresses () {
		Tap ("More Games", "Rate Us");
		Assert.Contains ("open https://play.google.com/store/apps/developer?id=Lanvetro+Jalsato+Studio", Engine.log);
		Assert.Contains ("open market://details?id=com.peldenor.citycoachbussimulatorusa", Engine.log);
	}

	[Fact]
	public void TapPlaysClickAndPurchasePlaysBuyOnNextFrame () {
		Relaunch ("PlayerCoins", 500);
		Tap ("Play", "Right");
		Assert.Equal ("play Click at volume 1", Engine.log [0]);
		// Tapped with no frames run, so the Buy sound is absent until one more Step of frames,
		// while this tap's Click is logged at once.
		MenuScene.Tap ("Buy");
		Assert.DoesNotContain ("play Buy at volume 1", Engine.log);
		Engine.Run (Engine.Step);
		Assert.Contains ("play Buy at volume 1", Engine.log);
	}

	[Fact]
	public void ControlChoiceMovesTickAndIsRestored () {
		Tap ("Settings", "Tilt");
		Assert.Equal (2, PlayerPrefs.GetInt ("Control"));
		Launch ();
		// Checked with activeSelf because the ticks sit in the settings panel, which is hidden
		// after launch, so activeInHierarchy would be false for both.
		Assert.True (MenuScene.Objects ["Tilt Tick"].activeSelf);
		Assert.False (MenuScene.Objects ["UI Tick"].activeSelf);
	}

	[Fact]
	public void SoundOffMutesAndIsRestoredAndSoundOnUnmutes () {
		Tap ("Settings", "Sound Off");
		Assert.Equal (0, AudioListener.volume);
		// Sound saves 1 when muted and 0 when sound is on.
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Launch ();
		Assert.Equal (0, AudioListener.volume);
		Tap ("Settings", "Sound On");
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.True (Shown ("Sound Off"));
	}

	[Fact]
	public void ScreensMoveBetweenMenuShowroomAndLevelSelect () {
		Assert.False (Shown ("Black Screen"));
		Tap ("Play");
		Assert.True (Shown ("Showroom"));
		Assert.False (Shown ("Main Menu"));
		Assert.False (Shown ("Black Screen"));
		Tap ("Next");
		Assert.True (Shown ("Level Select"));
		Tap ("Level Back");
		Assert.True (Shown ("Showroom"));
		Tap ("Back");
		Assert.True (Shown ("Main Menu"));
		Tap ("Play", "Next", "Home");
		Assert.True (Shown ("Main Menu"));
		Assert.False (Shown ("Level Select") || Shown ("Showroom"));
	}

	static void AssertBus (int shown, string price, bool locked) {
		for (int i = 1; i <= 6; i++)
			Assert.Equal (i == shown, Shown ("Bus " + i));
		Assert.Equal (price, Text ("Price"));
		Assert.Equal (locked, Shown ("Lock"));
		Assert.Equal (locked, Shown ("Buy"));
	}

	[Fact]
	public void ShowroomStepsThroughSixBusesAndStopsAtEnds () {
		// Left on Bus 1 stays there, and five Rights from Bus 2 stop at Bus 6 rather than running
		// past it.
		Tap ("Play", "Left");
		AssertBus (1, "0", false);
		Tap ("Right");
		AssertBus (2, "500", true);
		Tap ("Right", "Right", "Right", "Right", "Right");
		AssertBus (6, "2500", true);
		Tap ("Left");
		AssertBus (5, "2000", true);
	}

	[Fact]
	public void BuyTakesPriceWhenCoinsSufficeElseShowsDialog () {
		Relaunch ("PlayerCoins", 500);
		// Bus 2 costs 500, exactly the saved coins, so the purchase leaves 0 and saves V2L as 1.
		Tap ("Play", "Right", "Buy");
		Assert.Equal (0, PlayerPrefs.GetInt ("PlayerCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("V2L"));
		Assert.Equal ("0", Text ("Showroom Coins"));
		AssertBus (2, "500", false);
		Tap ("Right", "Buy");
		Assert.True (Shown ("Not Enough Coins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("V3L"));
		Assert.Equal (0, PlayerPrefs.GetInt ("PlayerCoins"));
		Launch ();
		Tap ("Play", "Right");
		AssertBus (2, "500", false);
	}

	[Fact]
	public void ShowroomNextSavesBusOnDisplay () {
		Tap ("Play", "Right", "Right", "Next");
		// Two Rights show Bus 3, yet VS saves 2, because VS counts from 0.
		Assert.Equal (2, PlayerPrefs.GetInt ("VS"));
	}

	[Fact]
	public void LevelSelectShowsCoinsPopsButtonsAndUnlocksUpToSavedMission () {
		PlayerPrefs.SetInt ("Mission", 3);
		Relaunch ("PlayerCoins", 250);
		Tap ("Play", "Next");
		Assert.Equal ("250", Text ("Level Coins"));
		for (int i = 0; i < 20; i++) {
			GameObject button = MenuScene.Objects ["Mission " + i];
			Assert.Equal (0.75f, button.transform.localScale.x, 3);
			// With Mission 3 saved, missions 0 to 3 are enabled with their locks hidden and 4 to
			// 19 are disabled with their locks shown. The locks are checked by activeSelf since
			// page 2 is hidden.
			Assert.Equal (i <= 3, button.GetComponent<Button> ().enabled);
			Assert.Equal (i > 3, MenuScene.Objects ["Lock " + i].activeSelf);
		}
	}

	[Fact]
	public void PageArrowsSwitchMissionPages () {
		Tap ("Play", "Next", "Page Right");
		Assert.True (Shown ("Mission 10") && Shown ("Mission 19"));
		Assert.False (Shown ("Mission 0"));
		Tap ("Page Left");
		Assert.True (Shown ("Mission 0") && Shown ("Mission 9"));
		Assert.False (Shown ("Mission 10"));
	}

	[Fact]
	public void UnlockedMissionSavesAndLoadsItsSceneLockedOneDoesNothing () {
		Relaunch ("Mission", 11);
		Tap ("Play", "Next", "Page Right", "Mission 10");
		Assert.Equal (10, PlayerPrefs.GetInt ("MS"));
		Assert.True (Shown ("Loading"));
		Assert.Contains ("load level GamePlay", Engine.log);
		// Mission 11 equals the saved mission and loads DayTime, not GamePlay as Mission 10 did.
		// Mission 12 is past it, so its tap is ignored and only two loads are logged.
		Tap ("Mission 11", "Mission 12");
		Assert.Equal (11, PlayerPrefs.GetInt ("MS"));
		Assert.Contains ("load level DayTime", Engine.log);
		Assert.Equal (2, Engine.log.FindAll (l => l.StartsWith ("load level")).Count);
	}
}
