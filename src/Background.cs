using UnityEngine;

/// <summary>
/// Tags an object with the background scene it belongs to.
/// </summary>
public class Background : MonoBehaviour {

	public SharedComponents.Backgrounds background;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
