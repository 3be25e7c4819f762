// The example: does the engine host's part for one play-through, printing each step.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main (string[] args)
	{
		// The level to click, counted from 1 and defaulting to 1; a non-number makes int.Parse
		// throw, and anything outside 1 to 10 fails the levelNumbers lookup.
		int chosen = args.Length > 0 ? int.Parse (args [0]) : 1;
		UI_LevelManager_Templete1 levels = Scenes.LevelSelect ();
		Host.Frame (0.1f);
		string open = "";
		for (int i = 0; i < 10; i++) {
			// Each level's first child is the Lock object that Scenes.LevelSelect adds, so a level
			// whose lock is inactive after the first frame is listed as open.
			if (!levels.levelNumbers [i].transform.GetChild (0).gameObject.activeSelf) open += " " + (i + 1);
		}
		Console.WriteLine ("Level select: open levels" + open + "; click level " + chosen);
		levels.GetlevelSetImage (levels.levelNumbers [chosen - 1].GetComponent<Image> ());
		if (levels.lockedPanel.activeSelf) {
			Console.WriteLine ("Locked panel shown; OK, and click level 1");
			levels.OnOK ();
			levels.GetlevelSetImage (levels.levelNumbers [0].GetComponent<Image> ());
		}
		levels.OnPlay ();
		// The scene load clears the level screen's objects, so the gameplay objects are built only
		// after it.
		RunTo ("GamePlay");

		Scenes.Train (2);
		Scenes.Ground ();
		Trigger station = Scenes.Point ("Station", new Vector3 (0, 1, 30), null, false, false);
		// Built from the station back: each Point hides the point it leads to, so only the start
		// point is live at first.
		Trigger loading = Scenes.Point ("Loading point", new Vector3 (3, 1, -24), station.gameObject, false, true);
		Scenes.Point ("Start point", new Vector3 (12, 1, -24), loading.gameObject, false, true).isStartPoint = true;
		Gorrila gorilla = Scenes.Gorilla (new Vector3 (12, 1, -24));
		gorilla.transform.localRotation = Quaternion.Euler (new Vector3 (0, -90, 0));
		Console.WriteLine ("Stick forward: the gorilla walks to the loading point by the fifth wagon");
		Input.axes ["Vertical"] = 1;
		// At most 100 frames, 10 simulated seconds; the loop ends early once loading onto the
		// train switches the gorilla's script off.
		for (int i = 0; i < 100 && gorilla.enabled; i++) Host.Frame (0.1f);
		Input.axes.Clear ();
		Console.WriteLine ("Gorilla on " + gorilla.transform.parent.name + ", " + gorilla.GetComponent<Animation> ().playing + "; checkpoint " + GameConstants.trigger + "; the train runs to the station");
		RunTo ("Gameover");

		GameOver over = Scenes.GameOverScreen ();
		Host.Frame (0.1f);
		Console.WriteLine (PlayerPrefs.GetString ("GameOver") + ", complete panel " + over.levelComplete.activeSelf + "; open up to level " + PlayerPrefs.GetInt ("UnlockedLevel") + "; Next");
		over.NextButton ();
		Console.WriteLine ("Scene " + Application.loadedLevelName + ", level " + PlayerPrefs.GetInt ("level"));
	}

	static void RunTo (string scene)
	{
		for (int i = 0; i < 600 && Application.loadedLevelName != scene; i++) Host.Frame (0.1f);
		Console.WriteLine ("== " + Application.loadedLevelName);
	}
}
