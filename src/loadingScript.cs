/*
 * Waits until the scene in levelName can be loaded, then loads it, with a click sound and a
 * one-second delay unless the current scene is index 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class loadingScript : MonoBehaviour {

	public string levelName;

	Coroutine loading = null;


	// Update is called once per frame
	void Update () {
		// WaitForSeconds counts scaled time, so a paused scale of 0 would stall the delayed load.
		Time.timeScale = 1f;

		if(Application.GetStreamProgressForLevel(levelName)==1.0f && loading==null){
			if(Application.loadedLevel!=0){
				Resources.UnloadUnusedAssets();
				// Storing the coroutine stops later frames from starting a second one.
				loading = StartCoroutine(playSoundThenLoad());
			}else{
				if(SharedComponents.isFreeVersion){
					GoogleMobileAdsScript.Instance.ShowBanner1(false);
					GoogleMobileAdsScript.Instance.preLoadInterstitial();
				}
				SceneManager.LoadScene(levelName);
			}
				
		}
	}



	IEnumerator playSoundThenLoad(){
		SharedComponents.playButtonClip (this.transform);

		yield return new WaitForSeconds (1.0f);
	
		Application.LoadLevel (levelName);

	}
}
