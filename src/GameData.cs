using UnityEngine;

/// <summary>
/// Everything that is saved to DataBase.txt as JSON.
/// </summary>
[System.Serializable]
public class GameData
{
	public Player player = new Player();
	public PlayerData playerData = new PlayerData();
	public AchievementData achievement = new AchievementData();
	public TreasureData treasure = new TreasureData();
}
