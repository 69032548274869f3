// The host's part of each scene: it builds the objects that the scene file would hold, fills the
// scripts' serialized fields before they awake and wires the buttons to them, as a scene does.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>Builds the scene just loaded; the logic games' scenes have no scripts in src/ and stay empty.</summary>
	public static void Build(string name)
	{
		// Loading is tested first, as loading names also contain Levels, Title or GameScene;
		// levelName is the name without Loading, so "scenes/school/LoadingLevelsScene" gives
		// "scenes/school/LevelsScene". Any other name holding GameScene, such as
		// ArLearningGameScene, builds the game scene.
		if (name.Contains("Loading")) Script<loadingScript>(Make("Loading"), s => s.levelName = name.Replace("Loading", ""));
		else if (name == "TitleScene") Title();
		else if (name.Contains("Levels")) Levels(name.Contains("English"));
		else if (name.Contains("GameScene")) Game();
	}

	public static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent);
		// An object made inactive here, such as a hidden panel, hides itself and its children from
		// GameObject.Find and Press until something shows it.
		go.SetActive(active);
		return go;
	}

	/// <summary>Adds a script whose fields are filled before it awakes.</summary>
	public static T Script<T>(GameObject go, Action<T> fill) where T : Component
	{
		// Switching the object off keeps AddComponent from sending Awake, so fill sets the fields
		// first and restoring the former state then sends Awake; under an inactive parent, Awake
		// waits until it is shown.
		bool active = go.activeSelf;
		go.SetActive(false);
		T script = go.AddComponent<T>();
		fill(script);
		go.SetActive(active);
		return script;
	}

	static void Button(string name, Transform parent, Action onClick)
	{
		Make(name, parent).AddComponent<Button>().onClick.AddListener(onClick);
	}

	/// <summary>Presses a button that can be seen.</summary>
	public static void Press(string name)
	{
		// Find only returns objects active in the hierarchy, so pressing a button on a hidden
		// panel, or one the scene lacks, throws a NullReferenceException.
		GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
	}

	/// <summary>Turns a backdrop toggle on or off, which calls the letter scene back.</summary>
	public static void Turn(string name, bool on)
	{
		Transform toggle = GameObject.Find(name).transform;
		// isOn is set before the call so the scene script reads the new state; the call goes to
		// the first sc_gameScript in the live scene.
		toggle.GetComponent<Toggle>().isOn = on;
		UnityEngine.Object.FindObjectOfType<sc_gameScript>().OnClickToggle(toggle);
	}

	static void Title()
	{
		Transform canvas = Make("Canvas").transform;
		// Only the title panel starts shown; info and promo are inactive, so their buttons can't
		// be pressed until a title button opens them.
		Transform title = Make("pnl_title", canvas).transform, info = Make("pnl_info", canvas, false).transform, promo = Make("pnl_promo", canvas, false).transform;
		TitleScript t = Script<TitleScript>(canvas.gameObject, s => { s.titlePnl = title; s.infoPnl = info; s.promoPnl = promo; });
		Button("btn_arabic", title, t.OnClick);
		Button("btn_english", title, t.OnClickEnglish);
		Button("btn_logico", title, t.OnClickLogico);
		Button("btn_help", title, t.OnClickHelp);
		Button("btn_info", title, t.OnClickInfo);
		Button("btn_promo", title, t.OnClickPromo);
		Button("btn_like", title, t.OnClickLike);
		Button("btn_back", info, t.OnClickBack);
		promoScript p = Script<promoScript>(promo.gameObject, s => s.promoPnl = promo);
		Button("btn_play", promo, p.OnClickPlay);
		Button("btn_logico_store", promo, p.OnClickLogico);
		Button("btn_math_store", promo, p.OnClickMath);
		Button("btn_counting_store", promo, p.OnClickLogicoCounting);
		Button("btn_promo_back", promo, p.OnClickBack);
	}

	static void Levels(bool english)
	{
		Transform canvas = Make("Canvas").transform;
		Transform category = Make("pnl_category", canvas).transform, levels = Make("pnl_levels", canvas, false).transform;
		Transform learn = Make("lbl_learn", canvas, false).transform, exercise = Make("lbl_exercise", canvas, false).transform;
		sc_levelsScript menu = Script<sc_levelsScript>(canvas.gameObject, s => { s.CategoryPanel = category; s.LevelsPanel = levels; s.lbl_learn = learn; s.lbl_exercise = exercise; });
		Button("btn_learning", category, menu.OnClickLearning);
		Button("btn_training", category, menu.OnClickTraining);
		Button("btn_back", canvas, menu.OnClickBack);
		// One button per letter of the chosen enum, named "btn_" plus the letter's name, such as
		// "btn_baa" in the Arabic menu or "btn_b" in the English one.
		foreach (object letter in Enum.GetValues(english ? typeof(SharedComponents.EnglishAlphabets) : typeof(SharedComponents.Alphabets)))
		{
			Transform btn = Make("btn_" + letter, levels).transform;
			if (english) Script<AlphabetsEnglish>(btn.gameObject, a => a.englishAlphapet = (SharedComponents.EnglishAlphabets)letter);
			else Script<Alphabets>(btn.gameObject, a => a.alphapet = (SharedComponents.Alphabets)letter);
			// The listener captures this button's transform and passes it to the language's click
			// method, so the menu can tell which letter was chosen.
			btn.gameObject.AddComponent<Button>().onClick.AddListener(() => { if (english) menu.OnClickEnglish(btn); else menu.OnClick(btn); });
			Make("image", Make("frame", btn).transform).AddComponent<Image>().sprite = new Sprite { name = letter.ToString() };
		}
	}

	static void Game()
	{
		Transform canvas = Make("Canvas").transform, container = Make("container").transform, label = Make("label", canvas).transform;
		label.gameObject.AddComponent<Image>();
		// Each toggle is stored in the slot of its Backgrounds value, and the script's six
		// backdrop fields take slots 0 to 5 in order.
		Transform[] toggles = new Transform[6];
		foreach (SharedComponents.Backgrounds bg in Enum.GetValues(typeof(SharedComponents.Backgrounds)))
		{
			GameObject toggle = Make("tgl_" + bg, canvas);
			toggle.AddComponent<Toggle>();
			toggles[(int)bg] = Script<Background>(toggle, b => b.background = bg).transform;
		}
		sc_gameScript game = Script<sc_gameScript>(canvas.gameObject, s => {
			s.canvas = canvas; s.container = container; s.label = label;
			s.btnForrest = toggles[0]; s.btnFarm = toggles[1]; s.btnKitchen = toggles[2]; s.btnSea = toggles[3]; s.btnRoom = toggles[4]; s.btnRoad = toggles[5];
		});
		Button("btn_letter", canvas, game.OnClickAlphabet);
		Button("btn_menu", canvas, game.OnClickMenu);
	}

	/// <summary>A letter's scene as a prefab in Resources: a root with the letter's sound and two backdrops, the forest shown.</summary>
	public static void AddLetter(string path)
	{
		// The root is named after the path's last part, "teaching/arabic/baa" giving "baa", and is
		// inactive, so the Background scripts below it don't awake while it sits in the scene.
		GameObject root = Make(path.Substring(path.LastIndexOf('/') + 1), null, false);
		root.AddComponent<AudioSource>().clip = new AudioClip { name = root.name };
		Script<Background>(Make("forrest", root.transform), b => b.background = SharedComponents.Backgrounds.forrest);
		Script<Background>(Make("farm", root.transform, false), b => b.background = SharedComponents.Backgrounds.farm);
		// Resources.Add takes the root and its children out of the scene's objects, so they
		// survive the next load and are reached through Resources.Load with this path.
		Resources.Add(path, root);
	}
}
