/*
 * Drives the game through its screens with Game's helpers and button clicks, then checks shown
 * texts and the save read back from disk: a full run, pause, retry, going home, settings, the
 * video, sharing, a second launch, and the gold, speed and attack rules of a run started straight
 * in.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of a run, from Home to End and back, and the rules of the chase they rest on.
/// </summary>
public class RunTests
{
	[Fact]
	public void WholeRunEndsWithTheGoldOfItsDistanceSaved()
	{
		Game.ToHome();
		// After the three seconds of ToHome the loading screen is gone, and a fresh save shows a
		// best of 0.0.
		Assert.Null(Game.Ui(UIConst.Loading));
		Assert.Equal("0.0", Game.Ui(UIConst.Home).GetComponent<Home>().txtBest.text);
		Game.RunToEnd();
		Player run = AppGame.app.data.player;
		End end = Game.Ui(UIConst.End).GetComponent<End>();
		Assert.Equal(run.dis.ToString("f1"), end.disTxt.text);
		Assert.True(run.gold > 0);
		Assert.Equal(run.gold.ToString(), end.goldTxt.text);
		GameData saved = Game.Saved;
		Assert.Equal(1, saved.playerData.deadCount);
		Assert.Equal(run.gold, saved.playerData.totalGold);
		Assert.Equal(run.dis, saved.achievement.bestDis);
	}

	[Fact]
	public void PauseStopsTimeAndPlayResumes()
	{
		Game.StartRun();
		Transform ghost = GameObject.FindGameObjectWithTag("Player").transform;
		Game.Click("stop");
		// x is read after the stop click's frame, so motion during that frame does not break the
		// check.
		float x = ghost.position.x;
		Engine.Run(1f);
		Assert.Equal(x, ghost.position.x);
		Game.Click("play");
		Engine.Run(0.2f);
		Assert.True(ghost.position.x > x);
	}

	[Fact]
	public void RetryStartsANewRunAtForty()
	{
		Game.ToHome();
		Game.RunToEnd();
		Game.Click("retry");
		Engine.Run(0.1f);
		Assert.Null(Game.Ui(UIConst.End));
		Assert.True(Game.Ui(UIConst.Toolbar).activeSelf);
		float x = GameObject.FindGameObjectWithTag("Player").transform.position.x;
		// The range up to 42 allows for motion in the 0.1 s run after the click.
		Assert.InRange(x, 40f, 42f);
		Assert.Equal(0, AppGame.app.data.player.gold);
	}

	[Fact]
	public void HomeReturnsToHomeWithoutTheIntro()
	{
		Game.ToHome();
		Game.RunToEnd();
		Game.Click("home");
		Engine.Run(0.1f);
		Assert.Null(Game.Ui(UIConst.End));
		Assert.True(Game.Ui(UIConst.Home).activeSelf);
		Assert.False(Game.Ui(UIConst.Toolbar).activeSelf);
		// Home shows the best distance with one decimal, as txtBest showed 0.0 for a fresh save.
		Assert.Equal(AppGame.app.data.achievement.bestDis.ToString("f1"), Game.Ui(UIConst.Home).GetComponent<Home>().txtBest.text);
	}

	[Fact]
	public void SettingsSwitchMusicAndSoundAndCheckGoesBackHome()
	{
		Game.ToHome();
		Home home = Game.Ui(UIConst.Home).GetComponent<Home>();
		AudioSource effects = AppGame.app.sound.effect;
		Game.Click("set");
		Assert.False(home.checkBtn.activeSelf);
		Game.Click("closeMusic");
		Assert.False(AppGame.app.sound.music.isPlaying);
		Assert.True(home.openMusicBtn.activeSelf);
		Game.Click("closeSound");
		int played = effects.played.Count;
		Game.Click("openMusic");
		Assert.True(AppGame.app.sound.music.isPlaying);
		// Sound is off, so the openMusic click must add no clip name to the effects source.
		Assert.Equal(played, effects.played.Count);
		Game.Click("set");
		Game.Click("check");
		Assert.False(home.gameObject.activeSelf);
		Game.Click("back");
		Assert.True(home.gameObject.activeSelf);
	}

	[Fact]
	public void VideoDoublesTheShownGoldAndBanksItOnce()
	{
		Game.ToHome();
		Game.RunToEnd();
		int gold = AppGame.app.data.player.gold;
		Game.Click("Ads");
		Engine.Run(0.1f);
		Assert.Equal((gold * 2).ToString(), Game.Ui(UIConst.End).GetComponent<End>().goldTxt.text);
		// Engine.Click returns false when no active, interactable Ads button is left, so the video
		// can be watched only once.
		Assert.False(Engine.Click("Ads"));
		GameData saved = Game.Saved;
		Assert.Equal(1, saved.playerData.adsCount);
		Assert.Equal(gold * 2, saved.playerData.totalGold);
	}

	[Fact]
	public void ShareCountsAndSaves()
	{
		Game.ToHome();
		Game.RunToEnd();
		Game.Click("weixin");
		Assert.Equal(1, Game.Saved.playerData.shareCount);
	}

	[Fact]
	public void SecondLaunchReadsTheSave()
	{
		Game.ToHome();
		Game.RunToEnd();
		float best = AppGame.app.data.achievement.bestDis;
		// keepSave keeps the same data folder, so the new boot reads the save the first run wrote.
		Game.Boot(keepSave: true);
		Engine.Run(3f);
		Assert.Equal(best.ToString("f1"), Game.Ui(UIConst.Home).GetComponent<Home>().txtBest.text);
	}

	[Theory]
	[InlineData(30f, 16)]  // band 1: 10 + floor(30 / 10) * 2
	[InlineData(50f, 30)]  // band 1 ends before its maxDis, band 2 starts at its minDis
	[InlineData(230f, 85)] // the last band has no upper limit: 80 + floor(30 / 20) * 5
	public void GoldComesFromTheDistanceBands(float dis, int gold)
	{
		Game.StartRun();
		AppGame.app.data.player.dis = dis;
		// Calling EndGame directly skips the chase, so the gold depends only on the distance set
		// above.
		Game.Tagged<Ghost>("Player").drama.EndGame();
		Assert.Equal(gold, AppGame.app.data.player.gold);
	}

	[Fact]
	public void BossSpeedLevelFollowsTheTableTimesAndStopsAtTheLast()
	{
		Game.StartRun();
		Engine.Step();
		Boss boss = Game.Tagged<Boss>("Boss");
		boss.time = 9.99f;
		Engine.Step();
		Assert.Equal(1, boss.speedLevel);
		Assert.Equal(8f, boss.speedMagn);
		// 1000 s is past every time in the speed table, so the level must stop at the last row,
		// count - 1.
		boss.time = 1000f;
		Engine.Run(0.2f);
		Assert.Equal(boss.speedData.count - 1, boss.speedLevel);
		Assert.Equal(12f, boss.speedMagn);
	}

	[Theory]
	[InlineData(5f, 7f, 0f, "attack1")]  // melee
	[InlineData(5f, 10f, 0f, "attack4")] // jump at a ghost above y 8
	[InlineData(10f, 7f, 0f, "Run")]     // level 0 has no charm time
	[InlineData(10f, 7f, 10.5f, "attack2")]
	[InlineData(17f, 7f, 0f, "attack3")] // beams
	public void BossPicksItsAttackByTheGap(float gap, float y, float bossTime, string attack)
	{
		Game.StartRun();
		Ghost ghost = Game.Tagged<Ghost>("Player");
		Boss boss = Game.Tagged<Boss>("Boss");
		ghost.enabled = false;
		Game.Tagged<Dog>("Dog").enabled = false;
		ghost.transform.position = new Vector3(200f, y, 0f);
		boss.transform.position = new Vector3(170f, 0f, 0f);
		Engine.Step();
		// The first frame, with the boss 30 units behind, checks that it is still running before
		// the gap is set.
		Assert.True(boss.anim.GetCurrentAnimatorStateInfo(0).IsName("Run"));
		boss.time = bossTime;
		// With the ghost disabled it stays at x 200, so the boss stands exactly gap units behind;
		// for gap 5 that is x 195.
		boss.transform.position = new Vector3(200f - gap, 0f, 0f);
		Engine.Step();
		Assert.True(boss.anim.GetCurrentAnimatorStateInfo(0).IsName(attack));
	}
}
