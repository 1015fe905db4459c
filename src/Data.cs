using System.Linq;
using UnityEngine;

/// <summary>
/// Rows of the table named like this object, read from Resources/Tables; the header row is skipped.
/// </summary>
public class Data : MonoBehaviour
{
	public Data2[] list;

	void Awake()
	{
		string text = Resources.Load<TextAsset>("Tables/" + gameObject.name).text;
		list = text.Split('\n').Skip(1).Where(l => l.Trim().Length > 0).Select(l => new Data2 { data = l.Trim().Split(',') }).ToArray();
	}
}

[System.Serializable]
public class Data2
{
	public string[] data;
}
