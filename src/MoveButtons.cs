/*
 * Lets the player drag a button along a path, one axis at a time, snapping it onto guide points.
 * Each frame Update turns the pointer into a world position and marks the button touched when a
 * press lands on its own collider; it clears that when the press ends or the pointer leaves the
 * collider. While touched, the dominant drag axis picks a guide from points through
 * GetClosestRefPoint, and the target is held on that guide's line. ScreenMouseRay and the path
 * collider veto any target that would hit another button or leave the path. A horizontal drag that
 * closes in on a y_guid point snaps onto it, plays the solve clip and ends the touch.
 */
using UnityEngine;

public class MoveButtons : MonoBehaviour {

	bool isTouched = false;
	/// <summary>
	/// Set by checkMovingTowardsPoint and read right after it in Update; a true value left from a
	/// finished snap sends the next horizontal step to the free-follow branch, which clears it.
	/// </summary>
	bool isEndPath = false;

	public SharedComponents.Colors solveColor;
	public Transform startPoint;
	public Transform path;
	public Transform[] points;

	/// <summary>
	/// Last pointer position a move was handled at; Vector2.zero means none yet in this drag, which
	/// forces the next frame to be handled.
	/// </summary>
	Vector2 prevTouchPos = Vector2.zero;

	/// <summary>
	/// Resting scale captured in Start; the touched scale is derived from it.
	/// </summary>
	Vector3 currentScale = Vector3.zero;

	Vector2 touchPos = Vector2.zero;

	Vector3 wp = Vector3.zero;

	/// <summary>
	/// The axis the drag is locked to; a guide is picked only when the axis switches, so the button
	/// keeps its line while the drag stays on one axis.
	/// </summary>
	bool hDirectionChanged = false;
	bool vDirectionChanged = false;

	bool isIphone = false;

	Vector2 nearestPoint;

	Transform refPoint;

	bool invalidMove = false;

	/// <summary>
	/// Collider radius as authored; while idle the collider uses 1.3 times this, so a resting
	/// button is easier to grab.
	/// </summary>
	float currentRadius;

	Transform solveButton;

	// Use this for initialization
	void Start () {
		prevTouchPos = Vector2.zero;
		currentScale = this.transform.localScale;
		this.transform.position = startPoint.position;
		currentRadius = ((CircleCollider2D)GetComponent<Collider2D> ()).radius;
		((CircleCollider2D)GetComponent<Collider2D> ()).radius = currentRadius * 1.3f;
		solveButton = GameObject.Find("Canvas").transform.FindChild("btn_solve");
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
			///////////////// For Iphone
			if (isIphone) {
				if (GetComponent<Collider2D> () == Physics2D.OverlapPoint (touchPos)) {
					isTouched = true;
				}
			} else { //////////////////// for PC
				// A mouse press counts only on the frame the button goes down, so moving onto the
				// button with the mouse already held does not pick it up.
				if (Input.GetMouseButtonDown (0)) {
					if (GetComponent<Collider2D> ().OverlapPoint (touchPos)) {
						isTouched = true;
					}
				}
			}
		

			if (isIphone) {
				if (isTouched) {
					if (Input.GetTouch (0).phase == TouchPhase.Stationary) {
						isTouched = false;
						vDirectionChanged = false;
						hDirectionChanged = false;
						prevTouchPos = Vector2.zero;
						
					}
					
				}
				if (isTouched && !GetComponent<Collider2D> ().OverlapPoint (touchPos)) {
					isTouched = false;
					vDirectionChanged = false;
					hDirectionChanged = false;
					prevTouchPos = Vector2.zero;
				}
			} else { //// For PC
				if (isTouched) {
					
					if (Input.GetMouseButtonUp (0)) {
						isTouched = false;
						vDirectionChanged = false;
						hDirectionChanged = false;
						prevTouchPos = Vector2.zero;
					} else {
						// Leaving the collider drops the drag, and resetting prevTouchPos makes
						// the next grab handled on its first frame.
						if (!GetComponent<Collider2D> ().OverlapPoint (touchPos)) {
							isTouched = false;
							vDirectionChanged = false;
							hDirectionChanged = false;
							prevTouchPos = Vector2.zero;
						}
					}
				}
			
			}

		}
			

		if (isTouched) {
			// Touched scale is 2.2 times resting: a resting x of 0.5 gives 0.5 + 0.6 = 1.1. The
			// collider goes back to its base radius because it scales with the transform.
			float newScaledX = currentScale.x + currentScale.x * 1.2f;
			((CircleCollider2D)GetComponent<Collider2D> ()).radius = currentRadius;
			this.transform.localScale = new Vector3 (newScaledX, newScaledX);
		} else {
			this.transform.localScale = currentScale;
			((CircleCollider2D)GetComponent<Collider2D> ()).radius = currentRadius*1.3f;
		}

		if (isTouched) {
			// Only frames where the pointer moved more than 0.05 units since the last handled one,
			// or the first frame of a drag, are handled.
			if (prevTouchPos.Equals (Vector2.zero) || Vector2.Distance(prevTouchPos, touchPos) > 0.05f) {
				Debug.Log("changed touch");
				// A touch at (0.8, 0.3) from the button gives 0.8 > 0.3, so horizontal; a tie goes
				// vertical.
				if (Mathf.Abs(touchPos.x - this.transform.position.x) > Mathf.Abs(touchPos.y - this.transform.position.y)) {
					if (!hDirectionChanged) {
						hDirectionChanged = true;
						vDirectionChanged = false;
						// A horizontal drag takes the point nearest in y, the row the button
						// slides along.
						refPoint = GetClosestRefPoint(points, "y_guid", touchPos);
						Debug.Log("get nearest object");
						Debug.Log(refPoint.name);
						nearestPoint = refPoint.position;
					}
				}else{
					if (!vDirectionChanged) {
						vDirectionChanged = true;
						hDirectionChanged = false;
						// A vertical drag takes the point nearest in x, the column the button
						// slides along.
						refPoint = GetClosestRefPoint(points, "x_guid", touchPos);
						Debug.Log("get nearest object");
						Debug.Log(refPoint.name);
						nearestPoint = refPoint.position;
					}
				}

				// check if vertical direction
				if (vDirectionChanged) {
					Vector2 yTarg;
						
					// Within 0.1 of the guide's y the target snaps onto the point; otherwise y
					// follows the pointer while x stays on the guide.
					if (Mathf.Abs(touchPos.y - nearestPoint.y) < 0.1){
						yTarg = new Vector2(nearestPoint.x, nearestPoint.y);
					}else{
						yTarg = new Vector2(nearestPoint.x, touchPos.y);

					}
					// If the target is vetoed the button stays put for this frame, but
					// prevTouchPos still advances.
					if(!ScreenMouseRay(yTarg) && path.GetComponent<Rigidbody2D>().GetComponent<Collider2D> ().OverlapPoint(yTarg)){
						this.transform.position = yTarg;
					}
				} else if (hDirectionChanged) {
					// closed to the reference h_direction
					Vector2 xTarg;

					
						if (!isEndPath && checkMovingTowardsPoint ()) {
							xTarg = new Vector2(nearestPoint.x, nearestPoint.y);
						} else {
							isEndPath = false;
							xTarg = new Vector2(touchPos.x, nearestPoint.y);
						}
						// Reaching the end point plays the solve clip and drops the touch, so the
						// next frame restores the resting scale.
						if(!ScreenMouseRay(xTarg) && path.GetComponent<Rigidbody2D>().GetComponent<Collider2D> ().OverlapPoint(xTarg)){
							if(isEndPath){
								SharedComponents.playSolveClip(this.transform);
								isTouched = false;
							}
							this.transform.position = xTarg;
						}
				}
				
				// set new Touch position
				prevTouchPos = new Vector2 (touchPos.x, touchPos.y);
				
			}

		}

	}

	/// <summary>
	/// True when any collider at the point belongs to another object tagged button whose x or y is
	/// within 1.5 of this button's: with this at (0, 0), one at (3, 0.5) blocks since 0.5 &lt; 1.5.
	/// </summary>
	public bool ScreenMouseRay(Vector2 touchPos){
		Collider2D[] hits = Physics2D.OverlapPointAll(touchPos);
		if(hits.Length>0)
		{
			foreach (Collider2D hit in hits) {
				Debug.Log("Collided with: "+hit.GetComponent<Collider2D>().gameObject.name);
				if (hit.GetComponent<Collider2D>().gameObject.tag == "button" && !hit.GetComponent<Collider2D>().gameObject.Equals(this.transform.gameObject) ){ 
					if(Mathf.Abs(hit.GetComponent<Collider2D>().transform.position.x - this.transform.position.x)<1.5f || Mathf.Abs(hit.GetComponent<Collider2D>().transform.position.y - this.transform.position.y)<1.5f ){
						Debug.Log("stop : "+hit.GetComponent<Collider2D>().gameObject.name);
						return true;
						}
					}
				}
			}
		return false;
	}

	/// <summary>
	/// Compares the absolute distance on one axis: "y_guid" compares y and any other tag compares x.
	/// Returns null for an empty array.
	/// </summary>
	private Transform GetClosestRefPoint(Transform[] refPoints, string tag, Vector2 touchpos){
		Transform bestTarget = null;
		float closestDistance = Mathf.Infinity;
		
		foreach (Transform potentialTarget in refPoints) {
			float componentDistance;
			if(tag.Equals("y_guid")){
				componentDistance = Mathf.Abs(potentialTarget.position.y-touchpos.y);
			}else{
				componentDistance = Mathf.Abs(potentialTarget.position.x-touchpos.x);
			}
			// Strict comparison keeps the earliest point on ties.
			if(componentDistance<closestDistance){
				closestDistance = componentDistance;
				bestTarget = potentialTarget;
			}
		}
		return bestTarget;
	}

	private bool checkMovingTowardsPoint(){
		// Ends the path only when the guide object is tagged y_guid and the pointer's x is closer
		// to it than on the last handled frame and within 0.6: with the guide at x 2, moving from
		// 1.2 to 1.5 cuts the gap from 0.8 to 0.5.
		if(refPoint.tag.Equals("y_guid") && Mathf.Abs(touchPos.x-nearestPoint.x) < Mathf.Abs(prevTouchPos.x-nearestPoint.x) && Mathf.Abs(touchPos.x-nearestPoint.x)<0.6f){
			isEndPath = true;
			return true;
		}else{
			isEndPath = false;
			return false;
		}
	}
}
