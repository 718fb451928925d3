/*
 * Boots from the splash screen and checks that it reaches the 02_Start menu within 15 seconds,
 * counting no error.
 */
using UnityEngine;
using Xunit;

public class BootTests : Play
{
	[Fact]
	public void TheBootChainReachesTheMenuWithNoError()
	{
		Engine.LoadFirstScene();
		Assert.Equal("SplashScreen", Application.loadedLevelName);
		Do("wait 15");
		Assert.Equal("02_Start", Application.loadedLevelName);
		Assert.Equal(0, Engine.ErrorCount);
	}
}
