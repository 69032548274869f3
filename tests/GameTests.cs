using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The main path: title, loading scenes, letter menu and a letter's scene.</summary>
public class GameTests : SceneTest
{
	[Theory]
	[InlineData("btn_arabic", SharedComponents.Language.en, SharedComponents.Language.arabic, "scenes/school/LoadingLevelsScene")]
	[InlineData("btn_english", SharedComponents.Language.arabic, SharedComponents.Language.en, "scenes/school/LoadingLevelsEnglishScene")]
	public void TitleChoosesTheLanguage(string button, SharedComponents.Language before, SharedComponents.Language after, string scene)
	{
		// The language starts as the other one, so the assertion proves the press set it; only the
		// Arabic button is checked for resetting the sector to main.
		SharedComponents.CurrentLanguage = before;
		SharedComponents.CurrentSector = SharedComponents.Sector.subCat;
		SceneManager.LoadScene("TitleScene");
		Scenes.Press(button);
		Assert.Equal(after, SharedComponents.CurrentLanguage);
		Assert.Equal(scene, Application.loadedLevelName);
		if (after == SharedComponents.Language.arabic) Assert.Equal(SharedComponents.Sector.main, SharedComponents.CurrentSector);
	}

	[Fact]
	public void LogicGamesOpenTheTutorialOnTheFirstRunOnly()
	{
		SceneManager.LoadScene("TitleScene");
		Scenes.Press("btn_logico");
		Assert.True(SharedComponents.isTutorial);
		Assert.Equal("scenes/logico/LoadingTutorialScene", Application.loadedLevelName);
		// Clearing isTutorial and storing firstrun stand for a later run, after which the logic
		// button goes to the sections scene; the help button still opens the tutorial.
		SharedComponents.isTutorial = false;
		PlayerPrefs.SetInt("firstrun", 1);
		SceneManager.LoadScene("TitleScene");
		Scenes.Press("btn_logico");
		Assert.False(SharedComponents.isTutorial);
		Assert.Equal("scenes/logico/LoadingSectionsScene", Application.loadedLevelName);
		SceneManager.LoadScene("TitleScene");
		Scenes.Press("btn_help");
		Assert.True(SharedComponents.isTutorial);
		Assert.Equal("scenes/logico/LoadingTutorialScene", Application.loadedLevelName);
	}

	[Fact]
	public void TitlePanelsStorePageAndQuit()
	{
		SceneManager.LoadScene("TitleScene");
		Scenes.Press("btn_info");
		Assert.True(Shown("pnl_info"));
		Assert.False(Shown("pnl_title"));
		Scenes.Press("btn_back");
		Assert.True(Shown("pnl_title"));
		Assert.False(Shown("pnl_info"));
		Scenes.Press("btn_promo");
		Assert.True(Shown("pnl_promo"));
		Assert.Equal(3, Plays(SharedComponents.ButtonClip));
		Scenes.Press("btn_like");
		Assert.StartsWith("market://details?id=", Application.openedURL);
		// A frame without Escape doesn't quit; a pressed key holds for the next frame only, so the
		// quit comes during the frame right after PressKey.
		EngineHost.Frame();
		Assert.False(Application.quitRequested);
		Input.PressKey(KeyCode.Escape);
		EngineHost.Frame();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void PromoPanelOpensThreeStorePagesClosesAndPlays()
	{
		SceneManager.LoadScene("TitleScene");
		Scenes.Press("btn_promo");
		string[] pages = new[] { "btn_logico_store", "btn_math_store", "btn_counting_store" }
			.Select(b => { Scenes.Press(b); return Application.openedURL; }).ToArray();
		Assert.Equal(3, pages.Distinct().Count(p => p.StartsWith("market://details?id=")));
		Scenes.Press("btn_promo_back");
		Assert.False(Shown("pnl_promo"));
		// Two click sounds for the five presses so far: promo, three store pages and back.
		Assert.Equal(2, Plays(SharedComponents.ButtonClip));
		Scenes.Press("btn_promo");
		Scenes.Press("btn_play");
		Assert.Equal("LoadingTitleScene", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingFromSceneZeroHidesTheBannerPreloadsAndLoadsAtOnce()
	{
		GoogleMobileAdsScript.Instance.bannerVisible = true;
		Time.timeScale = 0;
		SceneManager.LoadScene("LoadingTitleScene");
		EngineHost.Frame();
		Assert.False(GoogleMobileAdsScript.Instance.bannerVisible);
		Assert.True(GoogleMobileAdsScript.Instance.interstitialLoaded);
		Assert.Equal("TitleScene", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(AudioSource.played);
	}

	[Fact]
	public void LoadingFromAnotherSceneClicksThenLoadsOneSecondLater()
	{
		SceneManager.LoadScene("TitleScene");
		// With timeScale at 0 a frame moves game time by nothing, so the later check that it is 1
		// again shows the loading scene resets it.
		Time.timeScale = 0;
		SceneManager.LoadScene("scenes/school/LoadingLevelsScene");
		// At the 0.02 s step the scene is still loading after about 0.9 s and has moved on by
		// about 1.1 s, so the wait ends between them.
		EngineHost.Run((int)(0.9f / EngineHost.step));
		Assert.Equal("scenes/school/LoadingLevelsScene", Application.loadedLevelName);
		EngineHost.Run((int)(0.2f / EngineHost.step));
		Assert.Equal("scenes/school/LevelsScene", Application.loadedLevelName);
		Assert.Equal(1, Plays(SharedComponents.ButtonClip));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(GoogleMobileAdsScript.Instance.interstitialLoaded);
	}

	[Fact]
	public void LetterMenuSwitchesPanelsAndReopensTheLastCategory()
	{
		SharedComponents.CurrentSector = SharedComponents.Sector.main;
		SceneManager.LoadScene("scenes/school/LevelsScene");
		EngineHost.Frame();
		Assert.True(Shown("pnl_category"));
		Scenes.Press("btn_training");
		Assert.Equal(SharedComponents.scCategory.training, SharedComponents.CurrentCategory);
		Assert.Equal(SharedComponents.Sector.subCat, SharedComponents.CurrentSector);
		Assert.True(Shown("pnl_levels") && Shown("lbl_exercise") && !Shown("lbl_learn") && !Shown("pnl_category"));
		Scenes.Press("btn_back");
		Assert.True(Shown("pnl_category") && !Shown("pnl_levels") && !Shown("lbl_exercise"));
		Scenes.Press("btn_learning");
		Assert.Equal(SharedComponents.scCategory.teaching, SharedComponents.CurrentCategory);
		Assert.Equal(3, Plays(SharedComponents.ButtonClip));
		// Learning left the sector at subCat, so the reloaded menu opens straight at the letters
		// with the learning label; back goes to the categories, and back again to
		// LoadingTitleScene.
		SceneManager.LoadScene("scenes/school/LevelsScene");
		EngineHost.Frame();
		Assert.True(Shown("pnl_levels") && Shown("lbl_learn") && !Shown("lbl_exercise") && !Shown("pnl_category"));
		Scenes.Press("btn_back");
		Scenes.Press("btn_back");
		Assert.Equal("LoadingTitleScene", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("scenes/school/LevelsScene", SharedComponents.scCategory.teaching, "baa", "scenes/school/LoadingArLearningGameScene")]
	[InlineData("scenes/school/LevelsScene", SharedComponents.scCategory.training, "baa", "scenes/school/LoadingGameScene")]
	[InlineData("scenes/school/LevelsEnglishScene", SharedComponents.scCategory.teaching, "b", "scenes/school/LoadingEnLearningGameScene")]
	[InlineData("scenes/school/LevelsEnglishScene", SharedComponents.scCategory.training, "b", "scenes/school/LoadingEnglishGameScene")]
	public void ChoosingALetterKeepsItAndLoadsItsScene(string menu, SharedComponents.scCategory category, string letter, string scene)
	{
		// Both current letters start elsewhere, so the press must store baa or b; teaching leads
		// to a learning scene and training to a game scene, by the menu's language.
		SharedComponents.CurrentAlphabet = SharedComponents.Alphabets.alef;
		SharedComponents.CurrentEnglishAlphabet = SharedComponents.EnglishAlphabets.a;
		SharedComponents.CurrentCategory = category;
		SharedComponents.CurrentSector = SharedComponents.Sector.subCat;
		SceneManager.LoadScene(menu);
		EngineHost.Frame();
		Scenes.Press("btn_" + letter);
		Assert.Equal(letter, menu.Contains("English") ? SharedComponents.CurrentEnglishAlphabet.ToString() : SharedComponents.CurrentAlphabet.ToString());
		Assert.Equal(letter, SharedComponents.AlphabetButton.name);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	// Opens the letter scene for baa (Arabic) or b (English), as the letter menu leaves it.
	static Transform OpenLetter(SharedComponents.scCategory category, SharedComponents.Language language)
	{
		SharedComponents.CurrentCategory = category;
		SharedComponents.CurrentLanguage = language;
		SharedComponents.CurrentAlphabet = SharedComponents.Alphabets.baa;
		SharedComponents.CurrentEnglishAlphabet = SharedComponents.EnglishAlphabets.b;
		// The prefab path joins category, language and letter, such as "teaching/arabic/baa" or
		// "training/en/b"; Resources.Add has already taken it out of the scene objects, so the
		// load doesn't destroy it.
		Scenes.AddLetter(category + "/" + language + "/" + (language == SharedComponents.Language.arabic ? "baa" : "b"));
		// Both languages load ArLearningGameScene, which Scenes builds as the game scene; the
		// letter's copy is the container's first child.
		SceneManager.LoadScene("scenes/school/ArLearningGameScene");
		return GameObject.Find("container").transform.GetChild(0);
	}

	[Theory]
	[InlineData(SharedComponents.scCategory.teaching, SharedComponents.Language.arabic, "baa(Clone)")]
	[InlineData(SharedComponents.scCategory.training, SharedComponents.Language.en, "b(Clone)")]
	public void LetterSceneShowsItsPrefabLabelAndOnlyItsBackdropToggles(SharedComponents.scCategory category, SharedComponents.Language language, string copy)
	{
		Sprite sprite = new Sprite();
		SharedComponents.AlphabetButton = sprite;
		Transform letter = OpenLetter(category, language);
		Assert.Equal(copy, letter.name);
		Assert.Equal(Vector3.zero, letter.localPosition);
		Assert.Equal(new Vector3(1, 1, 1), letter.localScale);
		Assert.Same(sprite, GameObject.Find("label").GetComponent<Image>().sprite);
		// Only the forest and farm toggles, the backdrops the prefab holds, are shown, and forest
		// is on because the prefab's forest child is active.
		Assert.True(Shown("tgl_forrest") && Shown("tgl_farm"));
		Assert.False(Shown("tgl_kitchen") || Shown("tgl_sea") || Shown("tgl_room") || Shown("tgl_road"));
		Assert.True(GameObject.Find("tgl_forrest").GetComponent<Toggle>().isOn);
		Assert.False(GameObject.Find("tgl_farm").GetComponent<Toggle>().isOn);
	}

	[Fact]
	public void TogglesSwitchTheBackdrop()
	{
		Transform letter = OpenLetter(SharedComponents.scCategory.teaching, SharedComponents.Language.arabic);
		GameObject forrest = letter.FindChild("forrest").gameObject, farm = letter.FindChild("farm").gameObject;
		// The first turn shows farm without a click; turning farm on again or forest off leaves
		// farm shown, and turning forest on switches back; the three later turns give two clicks.
		Scenes.Turn("tgl_farm", true);
		Assert.True(farm.activeSelf && !forrest.activeSelf);
		Assert.Equal(0, Plays(SharedComponents.ButtonClip));
		Scenes.Turn("tgl_farm", true);
		Scenes.Turn("tgl_forrest", false);
		Assert.True(farm.activeSelf && !forrest.activeSelf);
		Scenes.Turn("tgl_forrest", true);
		Assert.True(forrest.activeSelf && !farm.activeSelf);
		Assert.Equal(2, Plays(SharedComponents.ButtonClip));
	}

	[Fact]
	public void TappingTheLetterPlaysItsSound()
	{
		AudioSource sound = OpenLetter(SharedComponents.scCategory.teaching, SharedComponents.Language.arabic).GetComponent<AudioSource>();
		Scenes.Press("btn_letter");
		// Single fails unless exactly one sound was played; it must be the letter's clip on the
		// copy's own AudioSource.
		Assert.Equal("baa", AudioSource.played.Single().clip.name);
		Assert.Same(sound, AudioSource.played.Single().source);
	}

	[Theory]
	[InlineData(SharedComponents.Language.arabic, "scenes/school/LoadingLevelsScene")]
	[InlineData(SharedComponents.Language.en, "scenes/school/LoadingLevelsEnglishScene")]
	public void MenuShowsAnInterstitialAndGoesBackToTheLetters(SharedComponents.Language language, string scene)
	{
		// The preloaded interstitial is shown once and used up, and the menu goes to the loading
		// scene of the current language's letter menu.
		GoogleMobileAdsScript.Instance.preLoadInterstitial();
		OpenLetter(SharedComponents.scCategory.teaching, language);
		Scenes.Press("btn_menu");
		Assert.Equal(1, GoogleMobileAdsScript.Instance.interstitialsShown);
		Assert.False(GoogleMobileAdsScript.Instance.interstitialLoaded);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void MenuLogsAnAdErrorAndStillGoesBack()
	{
		OpenLetter(SharedComponents.scCategory.teaching, SharedComponents.Language.arabic);
		GoogleMobileAdsScript.Instance = null;
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { Scenes.Press("btn_menu"); }
		finally { Console.SetOut(console); }
		// Press would throw if the exception escaped, so passing shows the menu writes it out and
		// still loads the letter menu's loading scene.
		Assert.Contains("NullReferenceException", log.ToString());
		Assert.Equal("scenes/school/LoadingLevelsScene", Application.loadedLevelName);
	}
}
