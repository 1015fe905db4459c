/*
 * Renders the treasure shop from TableTreasure and the saved TreasureData; the UI manager sends
 * render on each show. Table index i uses row child i. The buy button shows while takeList[id] is
 * 0 and the choose button while it is 1. Buying or choosing changes AppGame.app.data, writes all
 * of it as JSON to DataBase.txt, and then renders again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Treasure shop, cheapest first: gold buys a treasure, and an owned one can be chosen.
/// </summary>
public class Treasure : MonoBehaviour {

	public GameObject itemPrefab;
	public Transform list;
	public Text txtGold;

	/// <summary>
	/// Row children: name, desc, cost, then the buy and choose buttons.
	/// </summary>
	void render(Hashtable data)
	{
		TableTreasure table = AppGame.app.GetComponent<TableTreasure>();
		TreasureData treasure = AppGame.app.data.treasure;
		for (int i = 0; i < table.getLength(); i++)
		{
			int id = table.getId(i);
			// Rows are made only when missing, and their buttons keep the id captured at that
			// time, so later renders reuse each row's listeners.
			if (list.childCount <= i)
			{
				Transform item = Instantiate(itemPrefab, list).transform;
				item.GetChild(3).GetComponent<Button>().onClick.AddListener(() => buy(id));
				item.GetChild(4).GetComponent<Button>().onClick.AddListener(() => choose(id));
			}
			Transform row = list.GetChild(i);
			row.GetChild(0).GetComponent<Text>().text = table.getName(id);
			row.GetChild(1).GetComponent<Text>().text = table.getDesc(id);
			row.GetChild(2).GetComponent<Text>().text = table.getCoast(id).ToString();
			row.GetChild(3).gameObject.SetActive(treasure.takeList[id] == 0);
			row.GetChild(4).gameObject.SetActive(treasure.takeList[id] == 1);
			// The chosen treasure's choose button stays visible but disabled.
			row.GetChild(4).GetComponent<Button>().interactable = treasure.selectId != id;
		}
		txtGold.text = AppGame.app.data.playerData.totalGold.ToString();
	}

	/// <summary>
	/// Too little gold shows the Alert and changes nothing.
	/// </summary>
	void buy(int id)
	{
		AppGame.app.sound.playSoundEffct("Click");
		int cost = AppGame.app.GetComponent<TableTreasure>().getCoast(id);
		if (AppGame.app.data.playerData.totalGold < cost)
		{
			Hashtable alert = new Hashtable();
			alert["title"] = "Not enough gold";
			alert["content"] = "This treasure costs " + cost + " gold.";
			AppGame.app.ui.show(UIConst.Alert, alert);
			return;
		}
		// The gold is spent and the treasure marked owned before a single save writes both.
		AppGame.app.data.playerData.totalGold -= cost;
		AppGame.app.data.treasure.takeList[id] = 1;
		save();
	}

	void choose(int id)
	{
		AppGame.app.sound.playSoundEffct("Select");
		AppGame.app.data.treasure.selectId = id;
		save();
	}

	/// <summary>
	/// The whole GameData is written, not just the treasure part; rendering again then shows the
	/// new gold and buttons.
	/// </summary>
	void save()
	{
		DataBaseTool.WriteTXT(JsonUtility.ToJson(AppGame.app.data), "DataBase.txt");
		render(null);
	}

	public void back()
	{
		AppGame.app.ui.hide(UIConst.Treasure);
		AppGame.app.ui.show(UIConst.Home);
		AppGame.app.sound.playSoundEffct("Select");
	}
}
