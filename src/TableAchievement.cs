/*
 * Achievement table over a Data component. Getters scan the rows for the one whose column 0 parses
 * to the given id, and return its type, need, reward, name or description column.
 * accountAchievementTotalCount links these to saved progress: it treats ids as 1 through the row
 * count, maps each type to a stored value through getValue, and counts the rows whose value
 * reaches their need.
 */
using UnityEngine;

public class TableAchievement : MonoBehaviour {

	public GameObject achievement;
	private Data data;

	void Start()
	{
		// The table is resolved in Start, so any getter called before this component's Start has
		// run would dereference a null field.
		data = achievement.GetComponent<Data>();
	}
	
	public int getLength()
	{
		return data.list.Length;
	}
		
	public int getType(int id)
	{
		for(int i=0; i < getLength();i++)
		{
			if(id == int.Parse(data.list[i].data[0]))
			{
				return int.Parse(data.list[i].data[1]);
			}
		}
		return 1;
	}
	
	public int getNeed(int id)
	{
		for(int i=0; i < getLength();i++)
		{
			if(id == int.Parse(data.list[i].data[0]))
			{
				return int.Parse(data.list[i].data[2]);
			}
		}	
		return 0;
	}
	
	public int getReward(int id)
	{
		for(int i=0; i < getLength();i++)
		{
			if(id == int.Parse(data.list[i].data[0]))
			{
				return int.Parse(data.list[i].data[3]);
			}
		}	
		return 0;
	}
	
	public string getName(int id)
	{
		for(int i=0; i < getLength();i++)
		{
			if(id == int.Parse(data.list[i].data[0]))
			{
				return data.list[i].data[4];
			}
		}	
		return string.Empty;
	}
	
	public string getDesc(int id)
	{
		for(int i=0; i < getLength();i++)
		{
			if(id == int.Parse(data.list[i].data[0]))
			{
				return data.list[i].data[5];
			}
		}	
		return string.Empty;
	}
	
	public int accountAchievementTotalCount(AchievementData data)
	{
        int count = getLength();
		int takeCount = 0;
		for(int i=0; i < count;i++)
		{
			// Ids are assumed to run consecutively from 1. For example, with rows 1, 2 and 5, id 3
			// is queried, and getType and getNeed fall back to their defaults of 1 and 0.
			int type = getType(i+1);
			int need = getNeed(i+1);
			float value = getValue(type);
			// A type with no case in getValue gives 0, which meets only a need of 0 or less.
			if(value >= need)
			{
				takeCount = takeCount + 1;
			}
		}	
		return takeCount;
	}

	/// <summary>
	/// Progress toward an achievement of this type.
	/// </summary>
	public float getValue(int type)
	{
		float value = 0f;
		switch(type)
		{
		case AchievementConst.TypeBestDis:
			value = AppGame.app.data.achievement.bestDis;
			break;
		case AchievementConst.TypeBestGold:
			value = AppGame.app.data.achievement.bestGold;
			break;
		case AchievementConst.TypefashionCount:
			value = AppGame.app.data.playerData.fashionCount;
			break;	
		case AchievementConst.TypeadsCount:
			value = AppGame.app.data.playerData.adsCount;
			break;
		case AchievementConst.TypedeadCount:
			value = AppGame.app.data.playerData.deadCount;
			break;
		case AchievementConst.TypeoverturnBeer:
			value = AppGame.app.data.achievement.overturnBeer;
			break;
		case AchievementConst.TypeshareCount:
			value = AppGame.app.data.playerData.shareCount;
			break;
		case AchievementConst.TypeeatYuanBao:
			value = AppGame.app.data.playerData.eatYuanBao;
			break;
		case AchievementConst.TypeoverturnGudong:
			value = AppGame.app.data.playerData.overturnGudong;
			break;
		}
		return value;
	}
}
