using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Screens by name: made once from their prefab under the UI root, rendered on each show, destroyed
/// on hide.
/// </summary>
public class UIManager : MonoBehaviour
{
	public Transform root;
	public GameObject[] prefabs;
	Dictionary<string, GameObject> screens = new Dictionary<string, GameObject>();

	public GameObject show(string name, Hashtable data = null)
	{
		GameObject go = uiGo(name);
		if (go == null)
		{
			go = Instantiate(System.Array.Find(prefabs, p => p.name == name), root);
			screens[name] = go;
		}
		go.SetActive(true);
		go.SendMessage("render", data);
		return go;
	}

	public void hide(string name)
	{
		GameObject go = uiGo(name);
		if (go == null) return;
		Destroy(go);
		screens.Remove(name);
	}

	public GameObject uiGo(string name)
	{
		GameObject go;
		return screens.TryGetValue(name, out go) && go != null ? go : null;
	}
}
