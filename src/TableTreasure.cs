/*
 * Treasure table. In Start it reorders its rows ascending by column 5; getId then maps a position
 * in that order to an id, and the other getters find rows by id in column 0.
 */
using UnityEngine;

public class TableTreasure : MonoBehaviour {
	public GameObject treasure;
	private Data data;
	
	void Start()
	{
		data = treasure.GetComponent<Data>();
		// Every ordered pair is compared, and rows are swapped when row i's column 5 is smaller,
		// which leaves the rows ascending. For example, 3,1,2 becomes 1,3,2 at i=1 and 1,2,3 at
		// i=2. The Data component's own array is reordered in place.
		for(int i=0;i<data.list.Length;i++)
		{
			for(int j=0;j<data.list.Length;j++)
			{
				int valueOne = int.Parse(data.list[i].data[5].ToString());
				int valueTwo = int.Parse(data.list[j].data[5].ToString());
				if(valueOne<valueTwo)
				{
					Data2 temp = data.list[j];
					data.list[j] = data.list[i];
					data.list[i] = temp;
				}
			}
		}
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
				return int.Parse(data.list[i].data[2]);
			}
		}
		return 1;
	}
	
	public int getId(int index)
	{
		// Any index outside 0 to length-1 gives 0.
		for(int i=0; i < getLength();i++)
		{
			if(index == i)
			{
				return int.Parse(data.list[i].data[0]);
			}
		}
		return 0;
	}
	
	public int getValue(int id)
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
				return data.list[i].data[1];
			}
		}	
		return string.Empty;
	}
	
	public int getCoast(int id)
	{
		for(int i=0; i < getLength();i++)
		{
			if(id == int.Parse(data.list[i].data[0])){
				return int.Parse(data.list[i].data[5].ToString());
			}
		}	
		return 0;
	}
	
	public string getDesc(int id)
	{
		for(int i=0; i < getLength();i++)
		{
			if(id == int.Parse(data.list[i].data[0])){
				return data.list[i].data[4];
			}
		}	
		return string.Empty;
	}
	
	public string getIconSign(int id)
	{
		for(int i=0; i < getLength();i++)
		{
			if(id == int.Parse(data.list[i].data[0])){
				return data.list[i].data[6];
			}
		}	
		return string.Empty;
	}
}
