/*
 * Plays Program.Main from a fresh launch, expecting 300 coins and lockFrom 1.
 */
using UnityEngine;
using Xunit;

public class PlayThroughTests
{
	[Fact]
	public void FirstLaunchPlaysPloughLevelToCompletion()
	{
		Play.Fresh();
		Program.Main();
		Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("lockFrom"));
	}
}
