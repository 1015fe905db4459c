/*
 * Per-level parameter table. Each getter indexes the Data rows directly by zero-based level, with
 * no id lookup, and parses one fixed column (0 to 7) as a float or int. The level must lie between
 * 0 and count-1, or the array access throws IndexOutOfRangeException. The table is resolved in
 * Awake.
 */
using UnityEngine;

public class TableBossSpeed : MonoBehaviour {
	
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
	
	//------------------------------------
	//
	//			时间
	//
	//-------------------------------------
	public float getTime(int level)
	{
		// float.Parse follows the current culture, so decimal separators in the cells must match
		// it.
		return float.Parse(data.list[level].data[0]);
	}
	
	//------------------------------------
	//
	//			速度
	//
	//-------------------------------------
	public float getSpeed(int level)
	{
		return float.Parse(data.list[level].data[1]);
	}
	
	//------------------------------------
	//
	//			浮梁
	//
	//-------------------------------------
	public float getFuTime(int level)
	{
		return float.Parse(data.list[level].data[2]);
	}
	
	//------------------------------------
	//
	//			飞剑数量
	//
	//-------------------------------------
	public int getSwordCount(int level)
	{
		return int.Parse(data.list[level].data[3]);
	}
	
	//------------------------------------
	//
	//			骨灰瓮
	//
	//-------------------------------------
	public float getGuDongTime(int level)
	{
		return float.Parse(data.list[level].data[4]);
	}
	
	//------------------------------------
	//
	//			啤酒
	//
	//-------------------------------------
	public float getBeerTime(int level)
	{
		return float.Parse(data.list[level].data[5]);
	}
	
	public float getBeerSpeed(int level)
	{
		// Column 6 of the same row whose column 5 getBeerTime reads.
		return float.Parse(data.list[level].data[6]);
	}
	
	//------------------------------------
	//
	//			糖
	//
	//-------------------------------------
	public float getReduceTime(int level)
	{
		return float.Parse(data.list[level].data[7]);
	}
}
