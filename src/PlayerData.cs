using UnityEngine;

/// <summary>
/// Totals over all runs.
/// </summary>
[System.Serializable]
public class PlayerData
{
	public int totalGold = 0;
	public int deadCount = 0;
	public int shareCount = 0;
	public int adsCount = 0;
	public int fashionCount = 0;
	public int eatYuanBao = 0;
	public int overturnGudong = 0;
}
