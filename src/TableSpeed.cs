/*
 * Speed table indexed directly by zero-based level. Each getter parses one column of that row, and
 * minSpeed and maxSpeed read column 0 of the first and last rows.
 */
using UnityEngine;

public class TableSpeed : MonoBehaviour {
	
	public GameObject table;
	private Data data;
	
	void Awake()
	{
		data = table.GetComponent<Data>();
	}
	
	public int count
	{
		get
		{
			return data.list.Length;
		}
	}
	
	public float minSpeed
	{
		get
		{
			return float.Parse(data.list[0].data[0]);
		}
	}
	
	public float maxSpeed
	{
		get
		{
			// Reports the last row's column 0. That is the largest value only if the rows are in
			// ascending order; an empty list throws IndexOutOfRangeException.
			return float.Parse(data.list[data.list.Length - 1].data[0]);
		}
	}
	
	//------------------------------------
	//
	//			速度
	//
	//-------------------------------------
	public float getSpeed(int level)
	{
		return float.Parse(data.list[level].data[0]);
	}
	
	//------------------------------------
	//
	//			吸引力
	//
	//-------------------------------------
	public float getSuction(int level)
	{
		return float.Parse(data.list[level].data[3]);
	}
	
	//------------------------------------
	//
	//			增加额外的锡币
	//
	//-------------------------------------
	public int getGold(int level)
	{
		return int.Parse(data.list[level].data[1]);
	}
	
	//------------------------------------
	//
	//			持续的时间
	//
	//-------------------------------------
	public float getTime(int level)
	{
		return float.Parse(data.list[level].data[2]);
	}
}
