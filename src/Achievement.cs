/*
 * Builds the achievement screen each time the UI manager sends render on show. render fills one
 * row per table id from TableAchievement and the saved take list, then sets the reached count.
 * Each new row's OnTakeAward calls refresh, so taking a reward redraws the whole list.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Achievement list: a row per table id, refreshed when a reward is taken, and the count of
/// reached achievements.
/// </summary>
public class Achievement : MonoBehaviour {

	public AchievementItem itemPrefab;
	public Transform list;
	public Text txtCount;

	void render(Hashtable data)
	{
		TableAchievement table = AppGame.app.GetComponent<TableAchievement>();
		for (int id = 1; id <= table.getLength(); id++)
		{
			// A row is made only while the list has fewer than id children, so later renders reuse
			// rows and add each row's handler once; id 1 sits at child 0.
			if (list.childCount < id)
				Instantiate(itemPrefab, list).OnTakeAward += refresh;
			Hashtable row = new Hashtable();
			row["current"] = table.getValue(table.getType(id));
			row["need"] = table.getNeed(id);
			row["id"] = id;
			row["award"] = table.getReward(id);
			row["taked"] = AppGame.app.data.achievement.takeList[id];
			row["desc"] = table.getDesc(id);
			list.GetChild(id - 1).GetComponent<AchievementItem>().render(row);
		}
		txtCount.text = table.accountAchievementTotalCount(AppGame.app.data.achievement) + "/" + table.getLength();
	}

	void refresh()
	{
		render(null);
	}

	public void back()
	{
		AppGame.app.ui.hide(UIConst.Achievement);
		AppGame.app.ui.show(UIConst.Home);
		AppGame.app.sound.playSoundEffct("Select");
	}
}
