/*
 * xUnit tests that drive the level-select and game-over screens, then check the prefs, loaded
 * scene name, played clip and the ad calls recorded in AdNetwork.asked. All of that state is
 * static and shared, so parallel runs are disabled. Scene.Reset wipes it, and xUnit builds a fresh
 * MenuTests per test, so each test starts clean. Game-over tests call Over instead, which resets
 * again, seeds the result, level and unlock prefs, builds that screen and advances one 0.1 s frame
 * before any assert.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public static class Scene
{
	// Every test starts on an empty scene with empty prefs.
	public static void Reset ()
	{
		Host.Clear ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Input.axes.Clear ();
		Input.keysDown.Clear ();
		AdNetwork.asked.Clear ();
		// Tests assert an empty name to prove that no scene was loaded.
		Application.loadedLevelName = "";
		GameConstants.trigger = 0;
	}
}

public class MenuTests
{
	UI_LevelManager_Templete1 levels;

	public MenuTests ()
	{
		Scene.Reset ();
		levels = Scenes.LevelSelect ();
	}

	/// <summary>
	/// Index 0 is level 1. With UnlockedLevel 2, Level(1) is the last allowed button and Level(2)
	/// is locked.
	/// </summary>
	Image Level (int index)
	{
		return levels.levelNumbers [index].GetComponent<Image> ();
	}

	[Fact]
	public void LevelSelectOpensWithTheUnlockedLevelsShown ()
	{
		Host.Frame (0.1f);
		// Assert.Equal compares the whole sequence, so both the order of ad calls and their count
		// matter.
		Assert.Equal (new string[] { "loadAdNetwork", "showChartboost" }, AdNetwork.asked);
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevel"));
		// With one level unlocked, the first child is hidden on level 1's button and shown on
		// level 2's.
		Assert.False (levels.levelNumbers [0].transform.GetChild (0).gameObject.activeSelf);
		Assert.True (levels.levelNumbers [1].transform.GetChild (0).gameObject.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("level"));
	}

	[Fact]
	public void ChoosingAnUnlockedLevelPressesItAndSavesIt ()
	{
		PlayerPrefs.SetInt ("UnlockedLevel", 2);
		// Marks level 1 as pressed first, so the test can see that selecting another level
		// restores its normal sprite.
		Level (0).sprite = levels.PressedImages [0];
		levels.GetlevelSetImage (Level (1));
		Assert.Same (levels.NormalImages [0], Level (0).sprite);
		Assert.Same (levels.PressedImages [1], Level (1).sprite);
		Assert.Same (levels.LevelImages [1], levels.img.sprite);
		Assert.Equal (2, PlayerPrefs.GetInt ("level"));
	}

	[Fact]
	public void ALockedLevelShowsThePanelAndDisablesPlayAndBackUntilOk ()
	{
		PlayerPrefs.SetInt ("UnlockedLevel", 2);
		levels.GetlevelSetImage (Level (2));
		Assert.True (levels.lockedPanel.activeSelf);
		Assert.False (levels.play.GetComponent<Button> ().enabled || levels.back.GetComponent<Button> ().enabled);
		// The prefs were wiped by Reset and the locked choice saved nothing, so the level still
		// reads as 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("level"));
		levels.OnOK ();
		Assert.False (levels.lockedPanel.activeSelf);
		Assert.True (levels.play.GetComponent<Button> ().enabled && levels.back.GetComponent<Button> ().enabled);
	}

	[Fact]
	public void BackClicksAndLoadsTheMainMenu ()
	{
		levels.OnBack ();
		Assert.Same (levels.clip, levels.audioSource.played);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PlayShowsLoadingAndLoadsTheGameOnlyAfterTwoSeconds ()
	{
		levels.OnPlay ();
		Assert.True (levels.loadImg.activeSelf);
		// Nineteen frames of 0.1 s make 1.9 s, just under the two-second delay.
		for (int i = 0; i < 19; i++) Host.Frame (0.1f);
		Assert.Equal ("", Application.loadedLevelName);
		// The extra 0.2 s brings the total to 2.1 s, past the delay.
		Host.Frame (0.2f);
		Assert.Contains ("stopAdMob", AdNetwork.asked);
		Assert.Equal ("GamePlay", Application.loadedLevelName);
	}

	static GameOver Over (string result, int level, int unlocked)
	{
		Scene.Reset ();
		PlayerPrefs.SetString ("GameOver", result);
		PlayerPrefs.SetInt ("level", level);
		PlayerPrefs.SetInt ("UnlockedLevel", unlocked);
		GameOver over = Scenes.GameOverScreen ();
		Host.Frame (0.1f);
		return over;
	}

	// Only the newest unlocked level unlocks the next.
	[Theory]
	[InlineData (3, 4)]
	[InlineData (2, 3)]
	public void CompletingALevelShowsTheCompletePanelAndSavesTheUnlock (int level, int unlocked)
	{
		// Scene.Reset does not clear gamePlayCount, so the test takes its value first and expects
		// exactly one more.
		int played = GameConstants.gamePlayCount;
		// With 3 unlocked, completing level 3 saves 4. Completing level 2 leaves it at 3.
		GameOver over = Over ("LevelComplete", level, 3);
		Assert.Equal (new string[] { "loadAdNetwork", "showAdMob", "HZInterstitialAd.show default" }, AdNetwork.asked);
		Assert.Equal (played + 1, GameConstants.gamePlayCount);
		Assert.Same (over.clip2, over.source.played);
		Assert.True (over.levelComplete.activeSelf && over.nextButton.activeSelf);
		// Reads the saved prefs file from the working directory, where each pref is a "key=value"
		// line.
		Assert.Contains ("UnlockedLevel=" + unlocked, File.ReadAllLines ("PlayerPrefs.txt"));
	}

	[Theory]
	[InlineData ("TimeUp")]
	[InlineData ("Crash")]
	public void FailingShowsTheFailPanelWithRestartInNextsPlace (string result)
	{
		GameOver over = Over (result, 3, 3);
		Assert.Same (over.clip1, over.source.played);
		Assert.True (over.levelFail.activeSelf);
		Assert.False (over.levelComplete.activeSelf || over.nextButton.activeSelf);
		Assert.Equal (100, over.restartButton.transform.position.x);
	}

	[Fact]
	public void OnTheLastLevelNextIsHiddenAndDoesNothing ()
	{
		// Level 10 with 10 unlocked leaves the unlock at 10 and hides Next.
		GameOver over = Over ("LevelComplete", 10, 10);
		Assert.False (over.nextButton.activeSelf);
		Assert.Equal (10, PlayerPrefs.GetInt ("UnlockedLevel"));
		over.NextButton ();
		Assert.Equal (10, PlayerPrefs.GetInt ("level"));
		Assert.Equal ("", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverButtonsLoadTheirScenes ()
	{
		GameOver over = Over ("TimeUp", 3, 3);
		// Next still advances from level 3 to 4 after a failed level.
		over.NextButton ();
		Assert.Equal (4, PlayerPrefs.GetInt ("level"));
		Assert.Contains ("stopAdMob", AdNetwork.asked);
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		over.MainMenuButton ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		over.RestartButton ();
		Assert.Equal ("GamePlay", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void RateUsDialogClosesAndFreesTheButtons (bool review)
	{
		GameOver over = Over ("TimeUp", 3, 3);
		GameObject[] buttons = { over.nextButton, over.restartButton, over.mainmenuButton };
		// Disabling the buttons first lets the test show that each dialog handler turns them back
		// on.
		foreach (GameObject button in buttons) button.GetComponent<Button> ().interactable = false;
		if (review) over.ReviewButton (); else over.CloseButton ();
		Assert.False (over.dialog.activeSelf);
		foreach (GameObject button in buttons) Assert.True (button.GetComponent<Button> ().interactable);
		// Only Review writes RateUs=1. After Close, the wiped pref reads as its default 0.
		Assert.Equal (review ? 1 : 0, PlayerPrefs.GetInt ("RateUs"));
	}

	[Fact]
	public void UtilsScaleTheLayoutAndReadTheBackKey ()
	{
		Screen.width = 1600;
		Screen.height = 960;
		// On a 1600×960 screen both axes scale by 2, so 400 becomes 800 and 240 becomes 480.
		Assert.Equal (800, Utils.getX (400));
		Assert.Equal (480, Utils.getY (240));
		Assert.False (new Utils ().isBackKeyPressed ());
		Input.keysDown.Add (KeyCode.Escape);
		Assert.True (new Utils ().isBackKeyPressed ());
	}
}
