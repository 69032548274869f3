using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and SharedComponents keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the engine anew, with the example's scenes built as each one loads.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		EngineHost.Reset();
		EngineHost.sceneLoaded = Scenes.Build;
		GoogleMobileAdsScript.Instance = new GoogleMobileAdsScript();
		SharedComponents.isSolveMode = SharedComponents.isTutorial = SharedComponents.isPaused = false;
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static int Plays(AudioClip clip)
	{
		return AudioSource.played.Count(p => p.clip == clip);
	}
}
