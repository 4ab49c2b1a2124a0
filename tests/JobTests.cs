// One short test a job of shared/JOBS.md, played through the host's scene and commands.
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : GameTest
{
	[Fact]
	public void Splash_CountsLaunch_AsksAdPoint_LoadsRaceScene()
	{
		Assert.Contains("Global: GetProps(0)", Log.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("LoadingCount"));
		Frames(2);
		Assert.NotNull(GameObject.Find("GameManager"));
	}
}
