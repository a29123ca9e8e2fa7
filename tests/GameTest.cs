using System.Reflection;
using UnityEngine;
using Xunit;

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

	// The key held for a frame, then released.
	protected static void Press(string key)
	{
		Input.SetKey(key, true);
		Host.Frame();
		Input.SetKey(key, false);
	}
}
