/*
 * Starts a run with the boss's animator idle and the dog off, then moves the ghost by pointer
 * presses, near Fo and onto props, and checks its speed, height, pull and prop counts.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The ghost's own rules: its speed levels, its height, Fo's pull and the props it runs into.
/// </summary>
public class GhostTests
{
	static Ghost Calm()
	{
		Game.StartRun();
		Game.Tagged<Boss>("Boss").anim.defaultState = null;
		Game.Tagged<Dog>("Dog").enabled = false;
		return Game.Tagged<Ghost>("Player");
	}

	[Fact]
	public void PressSpeedsUpForTheLevelTimeAndHeightStaysInRange()
	{
		Ghost ghost = Calm();
		// On the 1280 by 720 stub screen, (640, 720) is the top centre and (640, 0) the bottom
		// centre.
		Input.Press(640f, 720f);
		Engine.Step();
		Assert.Equal(10f, ghost.speedMagn);
		Assert.True(ghost.drama.toolbar.speedEff.isPlaying);
		Engine.Run(1f);
		Assert.Equal(ghost.maxH, ghost.transform.position.y);
		// The pointer is still held, so Input.Press sets down to !held, which is false: it moves
		// without a new press.
		Input.Press(640f, 0f);
		Engine.Run(1.5f);
		Assert.Equal(ghost.minH, ghost.transform.position.y);
		Assert.Equal(10f, ghost.speedMagn);
		Engine.Run(1f);
		Assert.Equal(8f, ghost.speedMagn);
	}

	[Fact]
	public void FoPullsTheGhostWithinItsReach()
	{
		Ghost ghost = Calm();
		ghost.transform.position = new Vector3(88f, 9f, 0f); // Fo stands at (90, 10)
		float y = ghost.transform.position.y;
		Engine.Run(0.1f);
		Assert.True(ghost.transform.position.y > y);
	}

	[Fact]
	public void PropsCountAndTheBossReacts()
	{
		Ghost ghost = Calm();
		Boss boss = Game.Tagged<Boss>("Boss");
		foreach (string tag in new[] { "Beer", "GuDong", "YuanBao", "Fashion" })
		{
			// Placing the prop on the ghost makes their boxes overlap, so the next Step sends
			// OnTriggerEnter to both.
			GameObject.FindGameObjectWithTag(tag).transform.position = ghost.transform.position;
			Engine.Step();
		}
		Engine.Run(0.7f);
		Assert.Equal(1, AppGame.app.data.player.overturnBeer);
		Assert.True(boss.effectDrink.activeSelf);
		Assert.Equal(1, AppGame.app.data.playerData.overturnGudong);
		Assert.True(boss.pickuping);
		Assert.Equal(1, AppGame.app.data.playerData.eatYuanBao);
		Assert.Null(GameObject.FindGameObjectWithTag("YuanBao"));
		Assert.Equal(1, AppGame.app.data.playerData.fashionCount);
	}
}
