/*
 * Drives the promo panel: one button returns to the title loading scene, three open store pages,
 * and back hides the panel with a click sound.
 */
using UnityEngine;

public class promoScript : MonoBehaviour {

	public Transform promoPnl;

	public void OnClickPlay(){
		Application.LoadLevel ("LoadingTitleScene");
	}

	public void OnClickLogico(){
		Application.OpenURL ("market://details?id=com.belvato.logico");
	}

	public void OnClickMath(){
		Application.OpenURL ("market://details?id=com.belvato.smartmonkey");
	}

	public void OnClickLogicoCounting(){
		Application.OpenURL ("market://details?id=com.belvato.counting");
	}


	public void OnClickBack(){
		SharedComponents.playButtonClip (this.transform);
		promoPnl.gameObject.SetActive (false);
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
