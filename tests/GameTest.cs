using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a new engine and the game's rules as they are when it starts: both keep static
// state. The scene's pieces come from the example's World1Level1.
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
		typeof(GameRulesScript).TypeInitializer.Invoke(null, null);
	}
}
