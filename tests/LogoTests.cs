/*
 * Checks that the logo screen starts fading between 2.19 and 2.22 seconds, still shows the Logo
 * scene at that point, and reaches the level selection half a second later.
 */
using UnityEngine;
using Xunit;
using static World1Level1;

public class LogoTests : GameTest
{
	[Fact]
	public void LogoFadesToTheLevelSelectionAfterItsTime()
	{
		Host.LoadLevel("Logo");
		MainCamera();
		FadeScript fade = Fade();
		Make("Logo", 0, 0).AddComponent<LogoScreenScript>();
		Host.Run(2.19f);
		Assert.False(fade.fadeOut);
		Host.Run(0.03f);
		Assert.True(fade.fadeOut);
		Assert.Equal("Logo", Application.loadedLevelName);
		Host.Run(0.5f);
		Assert.Equal("ChooseLevel", Application.loadedLevelName);
	}
}
