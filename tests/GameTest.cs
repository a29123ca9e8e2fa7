using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a new engine and the game's rules as they are when it starts: both keep static state.
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
		typeof(GameRulesScript).TypeInitializer.Invoke(null, null);
	}

	// An object in the scene with the given components, as a scene would hold it.
	protected static GameObject Make(string name, float x, float y, params Type[] components)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0);
		foreach (Type type in components) made.AddComponent(type);
		return made;
	}

	protected static GameObject MainCamera()
	{
		GameObject camera = Make("Main Camera", 0, 0, typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		return camera;
	}

	protected static FadeScript Fade()
	{
		return Make("Fade", 0, 0, typeof(SpriteRenderer), typeof(AudioSource), typeof(FadeScript)).GetComponent<FadeScript>();
	}
}
