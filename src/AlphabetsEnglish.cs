using UnityEngine;

/// <summary>
/// Tags an object with the English letter it stands for.
/// </summary>
public class AlphabetsEnglish : MonoBehaviour {

	public SharedComponents.EnglishAlphabets englishAlphapet;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Awake(){

	}
}
