/*
 * Reads numeric columns from the rows of a Data component by id. Each getter walks the rows in
 * order, parses column 0 as an integer id and parses one other column of the first matching row.
 * Lookups are linear, and a non-numeric id cell throws FormatException.
 */
using UnityEngine;

public class TableAccount : MonoBehaviour {
	public GameObject dataPrefan;
	private Data data;
	
	void Awake()
	{
		// Resolved in Awake, so dataPrefan must carry a Data component before any getter runs.
		data = dataPrefan.GetComponent<Data>();
	}
	
	public int getLength()
	{
		return data.list.Length;
	}
		
	public int getMinDis(int id)
	{
		for(int i=0; i < getLength();i++)
		{
			if(id == int.Parse(data.list[i].data[0]))
			{
				return int.Parse(data.list[i].data[1]);
			}
		}
		// A missing id yields 1 here but 0 in the other getters.
		return 1;
	}
	
	public int getMaxDis(int id)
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
	
	public int getBaseAward(int id)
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
	

	public int getSpanDis(int id)
	{
		for(int i=0; i < getLength();i++)
		{
			if(id == int.Parse(data.list[i].data[0]))
			{
				return int.Parse(data.list[i].data[4].ToString());
			}
		}	
		return 0;
	}
	
	public float getSpanAward(int id)
	{
		for(int i=0; i < getLength();i++)
		{
			if(id == int.Parse(data.list[i].data[0]))
			{
				return float.Parse(data.list[i].data[5].ToString());
			}
		}	
		return 0f;
	}
}
