/*
 * Serializable record of best distance, best gold and overturned-beer count; refreshAchivement
 * raises each one only when the given player's value is higher.
 */
using UnityEngine;
[System.Serializable]
public class AchievementData
{
	public float bestDis = 0;
	public float bestGold = 0;
	public float overturnBeer = 0; //碰撞的啤酒数量
	public int[] takeList = new int[200]; 

	public void refreshAchivement(Player player)
	{
		if (bestDis < player.dis)
		{
			bestDis = player.dis;
		}
		if (bestGold < player.gold)
		{
			bestGold = player.gold;
		}
        if (overturnBeer < player.overturnBeer)
        {
            overturnBeer = player.overturnBeer;
        }
	}
}
