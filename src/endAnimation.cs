/*
 * Replays a button's sound and animation on click, and end switches the animator off again.
 */
using UnityEngine;
using UnityEngine.UI;

public class endAnimation : MonoBehaviour {

	public void end(){
		GetComponent<Animator> ().enabled = false;
	}

	// Use this for initialization
	void Start () {
		Button btn = this.GetComponent<Button>();
		// Objects named left or right get no listener, so their clicks do not replay the sound and
		// animation.
		if(btn && !this.gameObject.name.Equals("left") && !this.gameObject.name.Equals("right")){
			btn.onClick.AddListener(()=>{
				OnClickObject();
			});
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnClickObject(){
		transform.GetComponent<AudioSource> ().Play ();
		transform.GetComponent<Animator> ().enabled = true;
		transform.GetComponent<Animator> ().Rebind ();
	}

}
