/*
 * Checks the static state in SharedComponents and how lastSolvedCard is saved in PlayerPrefs and
 * read back when a SharedComponents awakes. It also checks the button and solve sounds and the
 * setup of the Accordion and BoundTooltipItem components. Each test starts from the flags that
 * SceneTest clears, then reads its results from static fields, PlayerPrefs and the
 * AudioSource.played log.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

/// <summary>Shared state and saved progress, and the two UI extension components.</summary>
public class SharedTests : SceneTest
{
	[Fact]
	public void ProgressIsSavedPerSectionAndCategoryAndReadBackOnAwake()
	{
		Assert.Equal(1, SharedComponents.Category);
		// The key joins section 2, read from PlayerPrefs, with category 1, so storing 7 writes
		// LastSolvedCard_2_1.
		PlayerPrefs.SetInt("section", 2);
		SharedComponents.lastSolvedCard = 7;
		Assert.Equal(7, PlayerPrefs.GetInt("LastSolvedCard_2_1", 0));
		SharedComponents.Section = 3;
		// Awake under section 3 finds no saved card and reads 0, and it clears all three flags;
		// back under section 2, it reads the stored 7.
		SharedComponents.isSolveMode = SharedComponents.isPaused = SharedComponents.isTutorial = true;
		Scenes.Make("shared").AddComponent<SharedComponents>();
		Assert.Equal(0, SharedComponents.lastSolvedCard);
		Assert.False(SharedComponents.isSolveMode || SharedComponents.isPaused || SharedComponents.isTutorial);
		SharedComponents.Section = 2;
		Scenes.Make("shared").AddComponent<SharedComponents>();
		Assert.Equal(7, SharedComponents.lastSolvedCard);
	}

	[Fact]
	public void ALowerCardDoesNotOverwriteAHigherOne()
	{
		// Storing 3 after 7 keeps 7 saved, so the next Awake reads 7.
		SharedComponents.lastSolvedCard = 7;
		SharedComponents.lastSolvedCard = 3;
		Scenes.Make("shared").AddComponent<SharedComponents>();
		Assert.Equal(7, SharedComponents.lastSolvedCard);
	}

	[Fact]
	public void ClickAndSolveSoundsPlayOnceAtFullVolume()
	{
		Transform panel = Scenes.Make("panel").transform;
		// Both calls play through an AudioSource on the panel, with clips named button and solve,
		// at volume 1 and without looping.
		SharedComponents.playButtonClip(panel);
		SharedComponents.playSolveClip(panel);
		Assert.Equal(2, AudioSource.played.Count);
		Assert.Same(panel.GetComponent<AudioSource>(), AudioSource.played[0].source);
		Assert.Equal("button", AudioSource.played[0].clip.name);
		Assert.Equal("solve", AudioSource.played[1].clip.name);
		Assert.Equal(1f, AudioSource.played[1].volume);
		Assert.False(panel.GetComponent<AudioSource>().loop);
	}

	[Fact]
	public void AccordionBringsItsLayoutAndStartsInstant()
	{
		// Adding an Accordion also adds a vertical layout, a size fitter and a toggle group, and
		// it starts with an instant transition and a duration of 0.3.
		Accordion accordion = Scenes.Make("accordion").AddComponent<Accordion>();
		Assert.NotNull(accordion.GetComponent<VerticalLayoutGroup>());
		Assert.NotNull(accordion.GetComponent<ContentSizeFitter>());
		Assert.NotNull(accordion.GetComponent<ToggleGroup>());
		Assert.Equal(Accordion.Transition.Instant, accordion.transition);
		Assert.Equal(0.3f, accordion.transitionDuration);
	}

	[Fact]
	public void TooltipTakesItsTextHidesAndShowsAtTheOffset()
	{
		GameObject go = Scenes.Make("tooltip");
		Text text = Scenes.Make("text", go.transform).AddComponent<Text>();
		// The tooltip picks up its child's Text, becomes Instance and starts hidden; showing it at
		// (3, 4) with offset (1, 2) places it at (4, 6).
		BoundTooltipItem item = Scenes.Script<BoundTooltipItem>(go, t => t.ToolTipOffset = new Vector3(1, 2));
		Assert.Same(text, item.TooltipText);
		Assert.Same(item, BoundTooltipItem.Instance);
		Assert.False(item.IsActive);
		item.ShowTooltip("alef", new Vector3(3, 4));
		Assert.Equal("alef", text.text);
		Assert.Equal(new Vector3(4, 6), item.transform.position);
		Assert.True(item.IsActive);
		item.HideTooltip();
		Assert.False(item.IsActive);
		// A newer BoundTooltipItem replaces the earlier one as Instance.
		BoundTooltipItem last = Scenes.Make("another").AddComponent<BoundTooltipItem>();
		Assert.Same(last, BoundTooltipItem.Instance);
	}
}
