/*
 * Runs the scene's intro and the end of a run. Start picks one of three openings: a direct start
 * when there is no AppGame or it is a restart, a first-time intro with the player hidden, or an
 * intro that shows Home and waits for its OnStart. Update hands over to the chase once the player
 * passes x 40 by enabling Boss and Dog and switching itself off. EndGame, called from Boss after
 * its win, destroys the chase objects, pays out gold through account, shows End and saves the
 * data.
 */
using UnityEngine;

public class DramaManage : MonoBehaviour {

	public Ghost player;
	public Animator anim;
	public GameObject yaoyi;//妖艺
	public GameObject gou;//狗
	public GameObject hu;//虎
	public Boss boss;
	public Dog dog;
	public MouseEffect me;
	[HideInInspector]
	public Toolbar toolbar;

	/// <summary>
	/// Reward table read by account, fetched at the end of Start.
	/// </summary>
	TableAccount data;

	// Use this for initialization
	void Start () {
		if (!AppGame.app || AppGame.app.restart) {
			// The player starts at the x 40 threshold that Update checks, so the handover happens
			// as soon as it moves forward.
			player.transform.position = new Vector3 (40f, 7.25f, player.transform.position.z);
			player.StartMove ();
			me.gameObject.SetActive (true);

			yaoyi.SetActive (false);
			gou.SetActive (false);
			hu.SetActive (false);

			if (AppGame.app) {
				GameObject go = AppGame.app.ui.show (UIConst.Toolbar);
				go.SetActive (true);
				toolbar = go.GetComponent<Toolbar> ();
				toolbar.renderDis (AppGame.app.data.player.dis, 0);
			}
		}
		else if (AppGame.app.isFirst) {
			// On the first intro, the player is disabled and scaled to zero, and the toolbar is
			// created but hidden.
			player.enabled = false;
			player.transform.localScale = new Vector3 (0, 0, 0);

			AppGame.app.sound.playMusic ("BackGroundIntro");
			AppGame.app.ui.show (UIConst.Toolbar);
			AppGame.app.ui.uiGo (UIConst.Toolbar).SetActive (false);
		}
		else {
			hu.SetActive (false);
			anim.enabled = true;
			player.enabled = true;
			// empty and start are animator parameters. letGo sets start when Home raises OnStart.
			anim.SetBool ("empty", true);
			AppGame.app.sound.playMusic ("BackGroundIntro");
			AppGame.app.ui.show (UIConst.Toolbar);
			AppGame.app.ui.uiGo (UIConst.Toolbar).SetActive (false);
			ShowUi ();
		}

		data = GetComponent<TableAccount> ();
	}

	public void ShowGhost()
	{
		anim.enabled = true;
	}

	public void ShowUi()
	{
		GameObject go = AppGame.app.ui.show (UIConst.Home);
		Home home = go.GetComponent<Home> ();
		// Each ShowUi call adds another letGo handler to the new Home's OnStart.
		home.OnStart += letGo;
	}

	private void letGo()
	{
		anim.SetBool ("start", true);
		AppGame.app.ui.hide (UIConst.Home);
	}

	// Update is called once per frame
	void Update () {
		if (player.transform.position.x > 40) {
			yaoyi.SetActive (false);
			gou.SetActive (false);
			hu.SetActive (false);
			boss.enabled = true;
			dog.enabled = true;
			this.enabled = false;
		}
	}

	public void StartGame()
	{
		// Hands control from the intro animator to the player and shows the toolbar if it exists.
		anim.enabled = false;
		player.enabled = true;
		player.StartMove ();
		me.gameObject.SetActive (true);
		AppGame.app.sound.playMusic ("BackGroundLoop");

		if (AppGame.app) {
			GameObject go = AppGame.app.ui.uiGo (UIConst.Toolbar);
			if (go == null) {
				return;
			}
			go.SetActive (true);
			toolbar = go.GetComponent<Toolbar> ();
			toolbar.renderDis (AppGame.app.data.player.dis, 0);
		}
	}

	//游戏结束
	public void EndGame()
	{
		Destroy (me);
		Destroy (dog.gameObject);
		Destroy (boss.gameObject);

		if (AppGame.app) {

			AppGame.app.sound.playMusic ("BackGroundEnd");
			AppGame.app.data.playerData.deadCount ++;
			account ();
			// End compares this run with the best before the records take it in.
			AppGame.app.ui.show (UIConst.End);
			AppGame.app.data.achievement.refreshAchivement (AppGame.app.data.player);

			// The whole data object is saved as JSON to DataBase.txt after the counters and gold
			// are updated.
			string jsonData = JsonUtility.ToJson(AppGame.app.data);
			DataBaseTool.WriteTXT(jsonData, "DataBase.txt");
		}
	}

	void account()
	{
		// Gold comes from every row whose [minDis, maxDis) holds dis, where maxDis -1 means no
		// upper bound. Each row pays its base award plus spanAward for each whole spanDis past
		// minDis: minDis 100, spanDis 50, spanAward 5, base 20 and dis 230 give 20 + 2 × 5 = 30.
		float dis = AppGame.app.data.player.dis;
		AppGame.app.data.player.gold = 0;
		var length = data.getLength ();
		for(var i = 0; i < length; i++) {
			var order = i + 1;
			var minDis = data.getMinDis (order);
			var maxDis = data.getMaxDis (order);
			if (dis >= minDis && (dis < maxDis || maxDis == -1)) {
				var baseAward = data.getBaseAward (order);
				var spanDis = data.getSpanDis (order);
				var spanAward = data.getSpanAward (order);
				AppGame.app.data.player.gold += (int)(baseAward + (int)((dis - minDis) / spanDis) * spanAward);
			}
		}
		// The run's gold is then added to the lifetime total.
		AppGame.app.data.playerData.totalGold += AppGame.app.data.player.gold;
	}
}
