using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, with its save in a new folder, and plays it.
/// </summary>
static class Game
{
	public static void Boot(bool keepSave = false)
	{
		Engine.Reset();
		if (!keepSave)
			Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Scenes.Register();
		SceneManager.LoadScene("Boot");
	}

	/// <summary>A first launch, through the intro to Home.</summary>
	public static void ToHome()
	{
		Boot();
		Engine.Run(3f);
	}

	/// <summary>Straight into a run, as retry does: the ghost is at x 40 and the boss and dog are on.</summary>
	public static void StartRun()
	{
		Boot();
		AppGame.app.restart = true;
		Engine.Step();
		Engine.Step();
	}

	/// <summary>Start from Home, then play until End shows and its gold is counted.</summary>
	public static void RunToEnd()
	{
		Click("start");
		WaitForEnd();
	}

	public static void WaitForEnd()
	{
		for (int i = 0; i < 5000 && Ui(UIConst.End) == null; i++)
			Engine.Step();
		Engine.Run(3f);
	}

	public static GameObject Ui(string name) => AppGame.app.ui.uiGo(name);
	public static T Tagged<T>(string tag) => GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
	/// <summary>Clicks as the host does: the click, then one frame.</summary>
	public static void Click(string name)
	{
		Assert.True(Engine.Click(name), "no active button " + name);
		Engine.Step();
	}

	public static GameData Saved => JsonUtility.FromJson<GameData>(DataBaseTool.ReadTXT("DataBase.txt"));
}
