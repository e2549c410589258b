// One short test a job of ../shared/jobs.md, played through the example's scenes.
using UnityEngine;
using Xunit;

public class JobTests : Play
{
	[Fact]
	public void CityStartClearsTheFlagsAndHidesTheFakeCar()
	{
		GameManager.GAME_OVER = GameManager.GAME_PAUSED = true;
		Do("load TheCity", "frames 1");
		Assert.False(GameManager.GAME_OVER || GameManager.GAME_PAUSED);
		Assert.False(Object("FakeCar").active);
	}
}
