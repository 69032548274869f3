/*
 * Drives the puzzle scene with simulated pointer input, one engine frame at a time, and checks the
 * dragged token, the question sound and the click effects. The constructor loads PuzzleScene,
 * which the scene builder hooked up by SceneTest fills with objects. It then adds a path collider,
 * two tagged guide points and a MoveButtons token wired to them, so each test starts from the same
 * layout. Tests set the pointer on Input and call EngineHost.Frame or Run so components react.
 * They then read back transforms, collider radii, Animator state and the AudioSource.played log
 * through Plays.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The drag puzzle, the question sound and the click effects, driven by pointer input.</summary>
public class PuzzleTests : SceneTest
{
	/// <summary>
	/// The MoveButtons under test; its GameObject carries the button tag and the CircleCollider2D
	/// that Radius reads.
	/// </summary>
	readonly MoveButtons token;

	// A path from x -1 to 5 along y 0, a guide point at each end of the run, and a token of scale
	// 0.5 and radius 1 starting on the x guide.
	public PuzzleTests()
	{
		// The SceneTest constructor has already run and set sceneLoaded, so this load builds the
		// scene's objects before the test adds its own.
		SceneManager.LoadScene("PuzzleScene");
		Scenes.Make("btn_solve", Scenes.Make("Canvas").transform);
		GameObject path = Scenes.Make("path");
		path.transform.position = new Vector3(2, 0);
		path.AddComponent<Rigidbody2D>();
		// Centred at x 2, the 6 by 1 box spans x -1 to 5 and y -0.5 to 0.5, the area the token is
		// expected to stay within.
		path.AddComponent<BoxCollider2D>().size = new Vector2(6, 1);
		// End sits at x 4 with the y_guid tag, and start sits at x 0 with x_guid, where the token
		// begins.
		Transform end = Guide("end", "y_guid", 4), start = Guide("start", "x_guid", 0);
		GameObject go = Scenes.Make("token");
		go.tag = "button";
		go.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		go.AddComponent<CircleCollider2D>().radius = 1;
		token = Scenes.Script<MoveButtons>(go, m => { m.startPoint = start; m.path = path.transform; m.points = new[] { end, start }; });
	}

	static Transform Guide(string name, string tag, float x)
	{
		GameObject go = Scenes.Make(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, 0);
		return go.transform;
	}

	/// <summary>
	/// Reads the unscaled collider radius, which the tests expect to be 1.3 while the token rests
	/// and 1 while it is grabbed.
	/// </summary>
	float Radius { get { return token.GetComponent<CircleCollider2D>().radius; } }

	/// <summary>
	/// Moves the pointer and advances one frame, so a held drag sees each position once.
	/// </summary>
	static void PointAt(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y);
		EngineHost.Frame();
	}

	[Fact]
	public void TokenIsGrabbedDraggedOnItsLineSnappedAndDropped()
	{
		// Placed away from start, one frame puts the token back on the start guide at the origin
		// with the resting radius of 1.3.
		token.transform.position = new Vector3(3, 3);
		EngineHost.Frame();
		Assert.Equal(Vector3.zero, token.transform.position);
		Assert.Equal(1.3f, Radius);
		// A press at (0.3, 0.1) grabs the token: its scale grows to 1.1, its radius drops to 1,
		// and its y is held to the path line, giving (0.3, 0).
		Input.PressMouse(new Vector3(0.3f, 0.1f));
		EngineHost.Frame();
		Assert.Equal(1.1f, token.transform.localScale.x, 4);
		Assert.Equal(1f, Radius);
		Assert.Equal(new Vector3(0.3f, 0), token.transform.position);
		PointAt(1.2f, 0.2f);
		Assert.Equal(new Vector3(1.2f, 0), token.transform.position);
		// At y 0.05 the token goes back to the start guide at the origin, and on the next frame it
		// is dropped at scale 0.5 with radius 1.3.
		PointAt(1.2f, 0.05f);
		Assert.Equal(Vector3.zero, token.transform.position);
		PointAt(1.2f, 0.05f);
		Assert.Equal(0.5f, token.transform.localScale.x);
		Assert.Equal(1.3f, Radius);
		// A later press and release at the origin leaves the token at resting scale, and while
		// paused a press does not grab it.
		Input.PressMouse(Vector3.zero);
		EngineHost.Frame();
		Input.ReleaseMouse();
		EngineHost.Frame();
		Assert.Equal(0.5f, token.transform.localScale.x);
		SharedComponents.isPaused = true;
		Input.PressMouse(Vector3.zero);
		EngineHost.Frame();
		Assert.Equal(0.5f, token.transform.localScale.x);
	}

	[Fact]
	public void MovesOffThePathOrOntoAnotherTokenAreRefused()
	{
		GameObject other = Scenes.Make("other");
		other.tag = "button";
		other.transform.position = new Vector3(1.8f, 0);
		other.AddComponent<CircleCollider2D>().radius = 1;
		// With the other token at x 1.8, a step to (0, 0.9) leaves the path box, which ends at y
		// 0.5, and a step to (0.9, 0) moves toward the other token; both leave the token at the
		// origin.
		Input.PressMouse(Vector3.zero);
		EngineHost.Frame();
		PointAt(0, 0.9f);
		Assert.Equal(Vector3.zero, token.transform.position);
		PointAt(0.9f, 0);
		Assert.Equal(Vector3.zero, token.transform.position);
	}

	[Fact]
	public void ReachingTheYGuideSnapsPlaysTheSolveClipAndDrops()
	{
		Input.PressMouse(Vector3.zero);
		EngineHost.Frame();
		// Steps of 0.8, one per frame, bring the token to x 3.2, still 0.8 short of the end guide,
		// so no solve clip plays yet.
		foreach (float x in new[] { 0.8f, 1.6f, 2.4f, 3.2f })
			PointAt(x, 0);
		Assert.Equal(0, Plays(SharedComponents.SolveClip));
		// At x 3.6, 0.4 from the end guide, the token snaps to (4, 0) and the solve clip plays
		// once; the next frame drops it back to scale 0.5.
		PointAt(3.6f, 0);
		Assert.Equal(new Vector3(4, 0), token.transform.position);
		Assert.Equal(1, Plays(SharedComponents.SolveClip));
		EngineHost.Frame();
		Assert.Equal(0.5f, token.transform.localScale.x);
	}

	[Fact]
	public void QuestionPlaysOncePerPressOnAnyOfItsColliders()
	{
		GameObject question = Scenes.Make("question");
		AudioClip clip = question.AddComponent<AudioSource>().clip = new AudioClip();
		question.AddComponent<PlayQuestion>();
		// The collider sits on a child, so a press on a child of the question still plays the
		// parent's clip.
		GameObject part = Scenes.Make("part", question.transform);
		part.transform.position = new Vector3(5, 0);
		part.AddComponent<CircleCollider2D>();
		// In tutorial mode a press plays nothing.
		SharedComponents.isTutorial = true;
		Input.PressMouse(new Vector3(5, 0));
		EngineHost.Frame();
		Assert.Equal(0, Plays(clip));
		SharedComponents.isTutorial = false;
		Input.PressMouse(new Vector3(5, 0));
		// The press is held over two frames, yet the clip plays once; paused frames add nothing,
		// and only a release followed by a new press plays it again.
		EngineHost.Run(2);
		Assert.Equal(1, Plays(clip));
		SharedComponents.isPaused = true;
		EngineHost.Run(2);
		Assert.Equal(1, Plays(clip));
		SharedComponents.isPaused = false;
		Input.ReleaseMouse();
		EngineHost.Frame();
		Input.PressMouse(new Vector3(5, 0));
		EngineHost.Frame();
		Assert.Equal(2, Plays(clip));
	}

	/// <summary>
	/// Each clickable gets a clip named after itself, a Button and an Animator, so Plays can tell
	/// the four apart.
	/// </summary>
	static Animator Clickable(string name)
	{
		GameObject go = Scenes.Make(name);
		go.AddComponent<AudioSource>().clip = new AudioClip { name = name };
		go.AddComponent<Button>();
		return go.AddComponent<Animator>();
	}

	[Fact]
	public void ClickEffectsPlayTheSoundAndReplayTheAnimation()
	{
		Animator star = Clickable("star"), left = Clickable("left"), picture = Clickable("picture"), card = Clickable("card");
		star.gameObject.AddComponent<endAnimation>();
		left.gameObject.AddComponent<endAnimation>();
		EngineHost.Run(5);
		// After five frames, end() stops the star's Animator, so its playback time stays put over
		// the next frame.
		star.GetComponent<endAnimation>().end();
		float stopped = star.playbackTime;
		EngineHost.Frame();
		Assert.Equal(stopped, star.playbackTime);
		// Star and left are clicked through their Button, picture through the pointer-click
		// handler of Test, and card through buttonsHandler.
		star.GetComponent<Button>().onClick.Invoke();
		left.GetComponent<Button>().onClick.Invoke();
		picture.gameObject.AddComponent<Test>().OnPointerClick(new PointerEventData());
		Scenes.Make("handler").AddComponent<buttonsHandler>().OnClickObject(card.transform);
		foreach (Animator a in new[] { star, picture, card })
		{
			Assert.True(a.enabled);
			Assert.Equal(0f, a.playbackTime);
			Assert.Equal(1, Plays(a.GetComponent<AudioSource>().clip));
		}
		// Left's button click plays no sound and does not rewind its animation, unlike the other
		// three, which restart at time 0 with their clip played once.
		Assert.Equal(0, Plays(left.GetComponent<AudioSource>().clip));
		Assert.True(left.playbackTime > 0);
	}
}
