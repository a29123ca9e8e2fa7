using System.Reflection;
using UnityEngine;
using Xunit;
using static World1Level1;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a new engine and the game's rules as they are when the game starts: both keep
// static state. The scene's pieces come from the example's World1Level1.
public abstract class GameTest
{
	static readonly FieldInfo[] rules = typeof(GameRulesScript).GetFields(BindingFlags.Static | BindingFlags.Public);
	static readonly object[] rulesAtStart = System.Array.ConvertAll(rules, rule => rule.GetValue(null));

	protected GameTest()
	{
		Host.Reset();
		for (int i = 0; i < rules.Length; i++) rules[i].SetValue(null, rulesAtStart[i]);
	}

	// The key held for a frame or the given seconds, then released.
	protected static void Press(string key, float seconds = 1 / 60f)
	{
		Input.SetKey(key, true);
		Host.Run(seconds);
		Input.SetKey(key, false);
	}

	// The mouse button held for a frame at the pixel, then released.
	protected static void Click(float x, float y, int button = 0)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.SetMouseButton(button, true);
		Host.Frame();
		Input.SetMouseButton(button, false);
	}

	// A level's scene with the dragon at its nest, the time, the fade and the music, as the example's
	// World1Level1 makes them.
	protected static PlayerScript Level(string name = "World1Level1", int nestHealth = 3, int time1 = 3, int time2 = 0, int time3 = 0, int time4 = 0)
	{
		Host.LoadLevel(name);
		MainCamera().gameObject.AddComponent<CameraScript>();
		PlayerScript dragon = Dragon(0, 0, Nest(0, 0, nestHealth));
		Timer(time1, time2, time3, time4);
		Fade();
		Music();
		return dragon;
	}
}
