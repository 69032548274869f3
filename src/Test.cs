/*
 * Replays this object's sound and restarts its animation from the beginning when the event system
 * reports a click on it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Test : MonoBehaviour,IPointerClickHandler {

	#region IPointerClickHandler implementation

	public void OnPointerClick (PointerEventData eventData)
	{
		print ("Clicked me!");
		transform.GetComponent<AudioSource> ().Play ();
		transform.GetComponent<Animator> ().enabled = true;
		transform.GetComponent<Animator> ().Rebind ();
	}

	#endregion


}
