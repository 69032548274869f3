using UnityEngine;

/// <summary>
/// Plays this object's sound once each time it becomes touched.
/// </summary>
public class PlayQuestion : MonoBehaviour {

	bool isTouched = false;

	bool wasTouched = false;

	bool isIphone = false;

	Collider2D[] colliders;

	Vector2 touchPos = Vector2.zero;

	Vector3 wp = Vector3.zero;

	// Use this for initialization
	void Start () {
	
		// Cached once at start, so children added later are not hit-tested.
		colliders = transform.GetComponentsInChildren<Collider2D> ();

	}
	
	// Update is called once per frame
	void Update () {

		if (!SharedComponents.isSolveMode && !SharedComponents.isTutorial && !SharedComponents.isPaused) {
			
			wp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			
			if (isIphone) {
				wp = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
			} else {
				wp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			}
			
			
			touchPos = new Vector2 (wp.x, wp.y);

			//for ios
			if (isIphone) {
				// The touch path tests only this object's own collider, while the mouse path tests
				// every child collider.
				if (GetComponent<Collider2D> () == Physics2D.OverlapPoint (touchPos)) {
					isTouched = true;
				}
			} else {
				if (Input.GetMouseButtonDown (0)) {
					for (int i=0; i<colliders.Length; i++) {
						if (colliders [i].OverlapPoint (touchPos)) {
							isTouched = true;
							break;
						}
					}
				} 
			}


			if (isIphone) {
				if (isTouched) {
					if (Input.GetTouch (0).phase == TouchPhase.Stationary) {
						isTouched = false;
						
					}
				}
			} else {
				if (isTouched && Input.GetMouseButtonUp (0)) {
					isTouched = false;
				}
			}
		}
		// Plays only on the frame the touch begins, so a held touch lets the clip play through.
		if (isTouched && !wasTouched) {
			GetComponent<AudioSource> ().Play();
		}
		wasTouched = isTouched;
	}
}
