/*
 * Holds game-wide state in static members, so any script reads and sets it through the class
 * without an instance. Category, section and the best solved card persist in PlayerPrefs, while
 * the mode flags, language and selections live only in memory. An instance's Awake resets the
 * solve, pause and tutorial flags and reloads the last solved card for the stored section and
 * category. The clip properties load their audio from Resources on first use, and the play methods
 * reuse it.
 */
using UnityEngine;

public class SharedComponents : MonoBehaviour {
	// share the number of currentcard in all the scripts to access it
	private static int currentcard = 1;

	/// <summary>
	/// Filled on first access by ButtonClip and SolveClip; null until then.
	/// </summary>
	private static AudioClip buttonClip;
	private static AudioClip solveClip;

	public enum Colors {
		red,
		orange,
		yellow,
		blue,
		green,
		purple
	}

	public enum Backgrounds{
		forrest,
		farm,
		kitchen,
		sea,
		room,
		road
	}

	/// <summary>
	/// Set by TitleScript when the player picks a language.
	/// </summary>
	public enum Language {arabic, en, fr}
	private static Language currentLanguage;
	public static Language CurrentLanguage{
		get { return currentLanguage;}
		set { currentLanguage = value;}
	}

	public enum Alphabets{
		alef,
		baa,
		taa,
		thaa,
		geem,
		haa,
		khaa,
		dal,
		zal,
		raa,
		zeen,
		seen,
		sheen,
		sad,
		dad,
		ttaa,
		zaa,
		aeen,
		geen,
		faa,
		caf,
		kaf,
		lam,
		meem,
		noon,
		hhaa,
		waw,
		yaa
	}
	
	public enum EnglishAlphabets{
		a,      
		b,      
		c,      
		d,      
		e,      
		f,      
		g,      
		h,      
		i,      
		j,      
		k,      
		l,      
		m,      
		n,      
		o,      
		p,      
		q,      
		r,      
		s,      
		t,      
		u,      
		v,      
		w,      
		x,      
		y,      
		z
	}

	public enum scCategory{
		teaching,
		training
	}

	private static scCategory currentCategory;

	public static scCategory CurrentCategory{
		get { return currentCategory;}
		set { currentCategory = value;}
	}

	public enum Sector{
		main,
		subCat
	}
	
	private static Sector currentSector;
	
	public static Sector CurrentSector{
		get { return currentSector;}
		set { currentSector = value;}
	}

	private static EnglishAlphabets currentEnglishAlphabet;

	public static EnglishAlphabets CurrentEnglishAlphabet{
		get { return currentEnglishAlphabet;}
		set { currentEnglishAlphabet = value;}
	}

	private static Sprite alphabetButton;
	
	public static Sprite AlphabetButton{
		get { return alphabetButton;}
		set { alphabetButton = value;}
	}
	
	private static Alphabets currentAlphabet;

	public static Alphabets CurrentAlphabet{
		get { return currentAlphabet;}
		set { currentAlphabet = value;}
	}


	/////// free - full version
	private static bool isfreeversion = true;

	/// <summary>
	/// Has only a getter, so it stays at its initial true; loadingScript checks it before its ads
	/// calls.
	/// </summary>
	public static bool isFreeVersion {
		get {
			return isfreeversion;
		}
	}

	//// category 

	private static int category;

	/// <summary>
	/// Re-reads PlayerPrefs on every get, defaulting to 1 when nothing is stored, so the static
	/// field only mirrors the saved value.
	/// </summary>
	public static int Category {
		get {
			category = PlayerPrefs.GetInt ("category",1);
			return category;
		}
		set {
			PlayerPrefs.SetInt ("category", value);
			category = value;
		}
	}

	private static int section;

	/// <summary>
	/// Same pattern as Category under its own key, default 1.
	/// </summary>
	public static int Section {
		get {
			section = PlayerPrefs.GetInt ("section",1);
			return section;
		}
		set {
			PlayerPrefs.SetInt ("section", value);
			section = value;
		}
	}

	public static AudioClip ButtonClip {
		get {
			if (buttonClip == null) {
			
				// Resources.Load returns null when nothing is found at that path, and then every
				// later get tries the load again.
				buttonClip = (AudioClip)Resources.Load("audio/button",typeof(AudioClip));
			}
			return buttonClip;
			}
	}

	public static AudioClip SolveClip {
		get {
			if(solveClip==null){
				solveClip = (AudioClip)Resources.Load("audio/solve",typeof(AudioClip));
			}
			return solveClip;
		}
	}

	/// <summary>
	/// Adds an AudioSource if the object has none, then uses PlayOneShot, which layers over
	/// whatever that source is already playing instead of replacing it.
	/// </summary>
	public static void playButtonClip(Transform transform){
		Debug.Log ("playButtonClip");
		if(transform.GetComponent<AudioSource>()==null){
			transform.gameObject.AddComponent<AudioSource>();
		}

			transform.GetComponent<AudioSource>().enabled=true;
			transform.GetComponent<AudioSource>().loop=false;
			transform.GetComponent<AudioSource> ().volume = 1.0f;
			transform.GetComponent<AudioSource>().PlayOneShot(ButtonClip, 1.0f);

	}

	/// <summary>
	/// Same steps as playButtonClip with the solve clip; MoveButtons calls it when a button reaches
	/// its end point.
	/// </summary>
	public static void playSolveClip(Transform transform){
		Debug.Log ("playSolveClip");
		if(transform.GetComponent<AudioSource>()==null){
			transform.gameObject.AddComponent<AudioSource>();
		}
		
		transform.GetComponent<AudioSource>().enabled=true;
		transform.GetComponent<AudioSource>().loop=false;
		transform.GetComponent<AudioSource> ().volume = 1.0f;
		transform.GetComponent<AudioSource>().PlayOneShot(SolveClip, 1.0f);
		
	}


	// Set when the solve mode is on
	private static bool issolvemode;

	public static bool isSolveMode {
		get {
			return issolvemode;
		}
		set {
			issolvemode = value;
		}
	}

	private static bool ispaused;

	public static bool isPaused {
		get {
			return ispaused;
		}
		set {
			ispaused = value;
		}
	}


	private static bool istutorial;
	
	public static bool isTutorial {
		get {
			return istutorial;
		}
		set {
			istutorial = value;
		}
	}


	/// <summary>
	/// Starts at 1 from its initialiser and is not persisted by this setter.
	/// </summary>
	public static int currentCard {
		get{
			return currentcard;
		}
		set {
			currentcard=value;
		}
	}


	private static int lastsolvedcard;

	/// <summary>
	/// The in-memory value takes any number, while the stored one only rises: setting 5 over a
	/// stored 7 keeps 7 in PlayerPrefs.
	/// </summary>
	public static int lastSolvedCard {
		get{
			return lastsolvedcard;
		}
		set {
			saveLastSolvedCard(value);
			lastsolvedcard=value;
		}
	}

	/// <summary>
	/// Saves the last solved card if greater than previous solved card.
	/// </summary>
	/// <param name="cardNumber">Card number.</param>
	private static void saveLastSolvedCard(int cardNumber){
		// The key is per section and category, read through their properties.
		int solvedCardNumber = PlayerPrefs.GetInt("LastSolvedCard_"+Section+"_"+Category, 0);
		// For section 2 and category 3 the key is LastSolvedCard_2_3; a missing key reads as 0, so
		// any positive card is stored the first time.
		if(cardNumber > solvedCardNumber){
			PlayerPrefs.SetInt("LastSolvedCard_"+Section+"_"+Category, cardNumber);
		}
	}

	/// <summary>
	/// Runs each time a SharedComponents instance awakes, for example when a scene holding one
	/// loads, so solve, pause and tutorial flags left from before are cleared.
	/// </summary>
	void Awake(){
		// Reads the per-section key that saveLastSolvedCard writes.
		lastsolvedcard = PlayerPrefs.GetInt ("LastSolvedCard_"+Section+"_"+Category, 0);
		issolvemode = false;
		ispaused = false;
		istutorial = false;
		isPaused = false;
	}

	// Update is called once per frame
	void Update () {
	
	}

}
