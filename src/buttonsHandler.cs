using UnityEngine;

public class buttonsHandler : MonoBehaviour {
	
	/// <summary>
	/// Plays the sound and restarts the animation of the transform passed in from the UI event.
	/// </summary>
	public void OnClickObject(Transform trans){
		trans.GetComponent<AudioSource> ().Play ();
		trans.GetComponent<Animator> ().enabled = true;
		trans.GetComponent<Animator> ().Rebind ();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
