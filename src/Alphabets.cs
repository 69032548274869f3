using UnityEngine;

/// <summary>
/// Tags an object with the Arabic letter it stands for.
/// </summary>
public class Alphabets : MonoBehaviour {

	public SharedComponents.Alphabets alphapet;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
