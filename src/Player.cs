using UnityEngine;

/// <summary>
/// This run only: a new one starts with each run.
/// </summary>
[System.Serializable]
public class Player
{
	public float dis = 0;
	public float laotouDis = 0;
	public int gold = 0;
	public int overturnBeer = 0;
}
