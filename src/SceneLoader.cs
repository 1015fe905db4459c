using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene behind the Loading screen, which shows the load's progress until it is done.
/// </summary>
public class SceneLoader : MonoBehaviour
{
	AsyncOperation op;

	public void LoadScene(string name)
	{
		AppGame.app.ui.show(UIConst.Loading);
		op = SceneManager.LoadSceneAsync(name);
	}

	void Update()
	{
		if (op == null) return;
		AppGame.app.ui.uiGo(UIConst.Loading).GetComponent<Loading>().RenderUi(op.progress);
		if (op.isDone)
		{
			op = null;
			AppGame.app.ui.hide(UIConst.Loading);
		}
	}
}
