using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Level-select screen; level images in the Inspector must be ordered as siblings because sibling
/// index + 1 is the level number.
/// </summary>
public class UI_LevelManager_Templete1 : MonoBehaviour
{
	public GameObject lockedPanel;
	public Sprite[] NormalImages;
	public Sprite[] PressedImages;
	
	public Sprite[] LevelImages;
	public GameObject[] levelNumbers;
	
	public AudioClip clip;
	public AudioSource audioSource;
	public Image img;
	
	public GameObject play;
	public GameObject back;
	public GameObject loadImg;
	
	void Awake()
	{
		AdNetwork.loadAdNetwork();
	}

	
	// Use this for initialization
	void Start ()
	{
		AdNetwork.showChartboost ();					
		setDefaultLevel ();
		
		// Resets the chosen level to 1 on every visit, after setDefaultLevel has read the stored
		// value.
		PlayerPrefs.SetInt ("level",1);
		
	}
	
	void setDefaultLevel()
	{
		// if this is the first time the user is in the level select screen the set the level that is unlocked to 1 as default.
		if (PlayerPrefs.GetInt ("UnlockedLevel") == 0)
		{
			// 0 is what GetInt returns when the key is absent, so this marks first run.
			PlayerPrefs.SetInt ("UnlockedLevel", 1);
		}
		
		//		 Locking and unlocking the levels
		if (PlayerPrefs.GetInt ("level") <= PlayerPrefs.GetInt ("UnlockedLevel"))
		{
			for (int i = 0; i < PlayerPrefs.GetInt ("UnlockedLevel"); i++)
			{
				// Child 0 of each level button is its lock overlay; levelNumbers must hold at
				// least UnlockedLevel entries.
				levelNumbers [i].transform.GetChild (0).gameObject.SetActive (false);
			}
		}
		
	}
	
	public void GetlevelSetImage (Image ClickedImage)
	{
		
		//getting lci level selcted and using a for loop to make the selected level image normal again and the rest
		for (int i = 0; i < levelNumbers.Length; i++)
		{
			levelNumbers [i].GetComponent <Image> ().sprite = NormalImages[i];
		}
		//Getting the selected level image postion so as to show it as selected
		if (ClickedImage.transform.GetSiblingIndex () + 1 <= PlayerPrefs.GetInt ("UnlockedLevel"))
		{
			
			ClickedImage.sprite = PressedImages[ClickedImage.transform.GetSiblingIndex ()];
			img.sprite = LevelImages[ClickedImage.transform.GetSiblingIndex()];
			PlayerPrefs.SetInt ("level", ClickedImage.transform.GetSiblingIndex () + 1);
			Debug.Log ("level"+ PlayerPrefs.GetInt("level"));
			PlayerPrefs.Save();
		} 
		else
		{
			// Play and back are disabled while the locked panel shows; OnOK restores them.
			play.GetComponent <Button>().enabled = false;
			back.GetComponent <Button>().enabled = false;
			lockedPanel.SetActive(true);
		}
	}
	public void OnOK()
	{
		play.GetComponent <Button>().enabled = true;
		back.GetComponent <Button>().enabled = true;
		lockedPanel.SetActive(false);
	}
	
	public void OnBack()
	{
		audioSource.PlayOneShot(clip);
		Application.LoadLevel("MainMenu");
		
	}
	
	public void OnPlay()
	{	
		loadImg.SetActive(true);
		audioSource.PlayOneShot (clip);
		// The 2 second delay lets the click sound and loading image show before the scene loads.
		Invoke ("LoadGamePlay", 2f);			
				
	}
	public void LoadGamePlay()
	{
		AdNetwork.stopAdMob ();
		Application.LoadLevel("GamePlay");
	}
}
