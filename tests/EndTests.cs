/*
 * Plays whole runs through to End and checks two of its rules: the best mark shows only when a run
 * beats the saved best, and the video, after three runs and End shown again, banks its gold once.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The End screen's best mark and the rewarded video over several runs.
/// </summary>
public class EndTests
{
	[Fact]
	public void BestMarkShowsOnlyForARunThatBeatsTheBest()
	{
		Game.ToHome();
		Game.RunToEnd();
		Assert.True(Game.Ui(UIConst.End).GetComponent<End>().best.activeSelf);
		Assert.Equal(AppGame.app.data.player.dis, Game.Saved.achievement.bestDis);
		Game.Click("retry");
		// Raising the best above anything the second run can reach must leave End's best mark
		// hidden.
		AppGame.app.data.achievement.bestDis = 1000f;
		Game.WaitForEnd();
		Assert.False(Game.Ui(UIConst.End).GetComponent<End>().best.activeSelf);
	}

	[Fact]
	public void OneVideoAfterThreeRunsAndASecondRenderCountsOnce()
	{
		Game.ToHome();
		Game.RunToEnd();
		for (int i = 0; i < 2; i++)
		{
			Game.Click("retry");
			Game.WaitForEnd();
		}
		// Showing End again, then one frame, renders it a second time, yet the video must still
		// count once.
		AppGame.app.ui.show(UIConst.End);
		Engine.Step();
		int total = AppGame.app.data.playerData.totalGold;
		Game.Click("Ads");
		Engine.Run(0.1f);
		Assert.Equal(1, Game.Saved.playerData.adsCount);
		Assert.Equal(total + AppGame.app.data.player.gold, Game.Saved.playerData.totalGold);
	}
}
