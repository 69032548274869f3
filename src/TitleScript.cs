/*
 * Handles the title screen's buttons: choosing a language or game sets shared state in
 * SharedComponents and loads a loading scene, the info and promo buttons switch panels with a
 * click sound, and back quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleScript : MonoBehaviour {

	public Transform infoPnl;
	public Transform titlePnl;
	public Transform promoPnl;

	public void OnClick(){
		SharedComponents.CurrentLanguage = SharedComponents.Language.arabic;
		SharedComponents.CurrentSector = SharedComponents.Sector.main;
		SceneManager.LoadScene("scenes/school/LoadingLevelsScene");
	}

	/// <summary>
	/// Unlike OnClick, this leaves CurrentSector unchanged.
	/// </summary>
	public void OnClickEnglish(){
		SharedComponents.CurrentLanguage = SharedComponents.Language.en;
		SceneManager.LoadScene("scenes/school/LoadingLevelsEnglishScene");
	}

	public void OnClickLogico(){
		// A missing firstrun key reads as 0 and sends the player to the tutorial instead.
		if(PlayerPrefs.GetInt("firstrun", 0) == 0){
			OnClickHelp();
		}else{
			Application.LoadLevel ("scenes/logico/LoadingSectionsScene");
		}
	}
	

	
	/// <summary>
	/// Sets isTutorial before loading; while it is true, MoveButtons and PlayQuestion ignore input.
	/// </summary>
	public void OnClickHelp(){
		SharedComponents.isTutorial = true;
		Application.LoadLevel ("scenes/logico/LoadingTutorialScene");
	}
	
	public void OnClickInfo(){
		SharedComponents.playButtonClip (this.transform);
		infoPnl.gameObject.SetActive (true);
		titlePnl.gameObject.SetActive (false);
	}
	
	public void OnClickPromo(){
		SharedComponents.playButtonClip (this.transform);
		promoPnl.gameObject.SetActive (true);
	}
	
	public void OnClickBack(){
		SharedComponents.playButtonClip (this.transform);
		infoPnl.gameObject.SetActive (false);
		titlePnl.gameObject.SetActive (true);
	}
	
	public void OnClickLike(){
		Application.OpenURL ("market://details?id=com.belvato.alphabetschool");
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		// on back, exit game
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			// Unity reports Android's back button as Escape, so back on the title screen quits.
			Application.Quit();
		}

	}
}
