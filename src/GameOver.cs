/*
 * Builds the end-of-round screen from the "GameOver" string in PlayerPrefs. "TimeUp" or "Crash"
 * plays clip1 and shows the fail panel. "LevelComplete" plays clip2, shows the success panel and
 * may raise "UnlockedLevel". The buttons then load scenes by name, and NextButton first raises
 * "level" by one, capped at 10. The review and close handlers hide the dialog and make the three
 * buttons interactable again.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {

	public AudioClip clip1,clip2;
	public AudioSource source;

	public GameObject dialog;
	
	public GameObject nextButton,restartButton,mainmenuButton;

	public GameObject levelComplete,levelFail;

	void Awake(){
		AdNetwork.loadAdNetwork ();
		AdNetwork.showAdMob ();
	}
	// Use this for initialization
	void Start () {
		HZInterstitialAd.show ("default");

		GameConstants.gamePlayCount++;
		// These are separate checks, so any other or missing value changes nothing and the panels
		// keep their scene state.
		if (PlayerPrefs.GetString ("GameOver") == "TimeUp") {
		
			source.PlayOneShot (clip1);
			levelFail.SetActive(true);
			levelComplete.SetActive (false);
			nextButton.SetActive(false);

			// Puts the restart button where the hidden next button was.
			restartButton.transform.position = nextButton.transform.position;

		}
		if (PlayerPrefs.GetString ("GameOver") == "Crash") {
			source.PlayOneShot (clip1);
			levelFail.SetActive(true);
			levelComplete.SetActive (false);
			nextButton.SetActive(false);

			restartButton.transform.position = nextButton.transform.position;
		}
		if (PlayerPrefs.GetString ("GameOver") == "LevelComplete") {
			source.PlayOneShot (clip2);
			levelComplete.SetActive (true);
			levelFail.SetActive(false);

			#region unlockScreens
			// Unlocks only when the finished level is the newest unlocked one, so replaying older
			// levels unlocks nothing, and never past the last level, 10.
			if((PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("level")) && PlayerPrefs.GetInt("level") < 10)
			{
				// For example, UnlockedLevel 3 with level 3 becomes UnlockedLevel 4.
				PlayerPrefs.SetInt("UnlockedLevel",PlayerPrefs.GetInt("UnlockedLevel")+1);
			}
			#endregion

			if(PlayerPrefs.GetInt("level")==10)
			{
				nextButton.SetActive(false);
				restartButton.transform.position = nextButton.transform.position;
			}
			
		}
		// Writes the unlock and any other changes to disk.
		PlayerPrefs.Save ();



	}
	public void MainMenuButton()
	{
		Application.LoadLevel ("MainMenu");
	}
	public void RestartButton()
	{
		Application.LoadLevel ("GamePlay");
	}
	public void NextButton() {

		// At level 10 the press does nothing; otherwise level 4, for example, becomes 5 before
		// GamePlay reloads.
		if (PlayerPrefs.GetInt ("level") < 10) {
			AdNetwork.stopAdMob();
			PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level") + 1);
			Application.LoadLevel ("GamePlay");
		}
		
	}
	#region Rate Us
	
	public void ReviewButton ()
	{
		
		PlayerPrefs.SetInt ("RateUs", 1);
		PlayerPrefs.Save ();
		
		dialog.SetActive (false);
		nextButton.GetComponent<Button> ().interactable = true;
		restartButton.GetComponent<Button> ().interactable = true;
		mainmenuButton.GetComponent<Button> ().interactable = true;
		
	}
	
	/// <summary>
	/// Same as ReviewButton but leaves RateUs unchanged.
	/// </summary>
	public void CloseButton ()
	{
		dialog.SetActive (false);
		nextButton.GetComponent<Button> ().interactable = true;
		restartButton.GetComponent<Button> ().interactable = true;
		mainmenuButton.GetComponent<Button> ().interactable = true;
		
	}
	
	#endregion
}
