using UnityEngine;

/// <summary>
/// The app object that lives through scene loads: saved data and the managers. It loads Main once
/// it is up.
/// </summary>
public class AppGame : MonoBehaviour
{
	public static AppGame app;

	public GameData data;
	public SoundManager sound;
	public UIManager ui;
	public SceneLoader scene;
	public AdmobInit admobAds;
	[HideInInspector]
	public bool isFirst = true;
	[HideInInspector]
	public bool restart;

	void Awake()
	{
		app = this;
		DontDestroyOnLoad(gameObject);
		string text = DataBaseTool.ReadTXT("DataBase.txt");
		data = string.IsNullOrEmpty(text) ? new GameData() : JsonUtility.FromJson<GameData>(text);
	}

	void Start()
	{
		scene.LoadScene("Main");
	}
}
