/*
 * Drives the Home, Achievement, Treasure and Alert screens through simulated clicks and checks
 * both the visible rows and the player data. Some tests set fields on AppGame.app.data before
 * opening a screen, so each screen is built from that state. Reward and purchase results are
 * checked on Game.Saved as well as on the live data.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The Achievement and Treasure screens, opened from Home.
/// </summary>
public class ScreenTests
{
	/// <summary>
	/// Rows are looked up by 1-based achievement id, so Row(6) is the sixth child of the list, at
	/// index 5.
	/// </summary>
	static AchievementItem Row(int id) => Game.Ui(UIConst.Achievement).GetComponent<Achievement>().list.GetChild(id - 1).GetComponent<AchievementItem>();

	[Fact]
	public void AchievementRewardIsTakenOnceAfterARun()
	{
		Game.ToHome();
		Game.RunToEnd();
		Game.Click("home");
		Engine.Run(0.1f);
		int gold = AppGame.app.data.playerData.totalGold;
		Game.Click("achievement");
		Achievement screen = Game.Ui(UIConst.Achievement).GetComponent<Achievement>();
		Assert.Equal(9, screen.list.childCount);
		Assert.Equal("1/9", screen.txtCount.text);
		Game.Click("take");
		Assert.True(Row(6).arivedPanel.activeSelf);
		// A second take must find no clickable button, because the reward can only be claimed
		// once.
		Assert.False(Engine.Click("take"));
		// The 50 gold matches the "+50" award that the next test reads on row 6.
		Assert.Equal(gold + 50, Game.Saved.playerData.totalGold);
		Game.Click("back");
		Assert.Null(Game.Ui(UIConst.Achievement));
		Assert.True(Game.Ui(UIConst.Home).activeSelf);
	}

	[Fact]
	public void RowsShowReachedTakenAndUnreachedWithAwardsInThousands()
	{
		Game.ToHome();
		AppGame.app.data.playerData.deadCount = 1;
		AppGame.app.data.playerData.shareCount = 1;
		// The tests treat takeList as indexed by achievement id, so index 5 marks row 5 as already
		// taken.
		AppGame.app.data.achievement.takeList[5] = 1;
		Game.Click("achievement");
		Assert.True(Row(6).btnTake.gameObject.activeSelf);
		Assert.True(Row(6).btnTake.interactable);
		Assert.False(Row(5).btnTake.gameObject.activeSelf);
		Assert.True(Row(5).arivedPanel.activeSelf);
		Assert.True(Row(7).btnTake.gameObject.activeSelf);
		Assert.False(Row(7).btnTake.interactable);
		Assert.Equal("+1k", Row(5).awardTxt.text);
		Assert.Equal("+50", Row(6).awardTxt.text);
	}

	[Fact]
	public void TreasuresAreListedCheapestFirstBoughtAndChosen()
	{
		Game.ToHome();
		AppGame.app.data.playerData.totalGold = 400;
		Game.Click("baobei");
		Transform list = Game.Ui(UIConst.Treasure).GetComponent<Treasure>().list;
		// Child 2 of each row holds the price text.
		Assert.Equal(new[] { "50", "300", "600", "1200" }, Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).GetChild(2).GetComponent<Text>().text));
		Game.Click("buy");
		Game.Click("choose");
		GameData saved = Game.Saved;
		// Buying the 50-gold treasure leaves 400 - 50 = 350.
		Assert.Equal(350, saved.playerData.totalGold);
		Assert.Equal(1, saved.treasure.takeList[2]);
		Assert.Equal(2, saved.treasure.selectId);
		Assert.False(list.GetChild(0).GetChild(3).gameObject.activeSelf);
	}

	[Fact]
	public void BuyingWithTooLittleGoldShowsTheAlertAndChangesNothing()
	{
		Game.ToHome();
		AppGame.app.data.playerData.totalGold = 40;
		Game.Click("baobei");
		Game.Click("buy");
		Assert.Equal("Not enough gold", Game.Ui(UIConst.Alert).GetComponent<Alert>().title.text);
		// Live data is read here, showing that the failed purchase changed nothing in memory.
		Assert.Equal(40, AppGame.app.data.playerData.totalGold);
		Assert.Equal(0, AppGame.app.data.treasure.takeList[2]);
		Game.Click("sure");
		Assert.Null(Game.Ui(UIConst.Alert));
	}
}
