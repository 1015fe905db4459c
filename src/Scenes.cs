/*
 * Builds the game's two scenes in code, keyed by name in SceneManager.scenes. Boot makes the
 * AppGame object that survives scene loads, with its managers, the achievement and treasure
 * tables, and every UI screen as a prefab. Main makes the run: ghost, camera, boss, dog, pointer,
 * story objects, obstacles and pickups, wired to one another and to DramaManage through public
 * fields. Small helpers make each object with a name, parent, local position and tag, and turn
 * finished objects into prefabs that others instantiate.
 */
using cn.sharesdk.unity3d;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// What the editor would hold, built by code with no art: the boot scene (the app object, its
/// managers, tables and UI prefabs) and scene Main (the run and its prefabs).
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		SceneManager.scenes["Boot"] = Boot;
		SceneManager.scenes["Main"] = MainScene;
	}

	/// <summary>
	/// The position is set after parenting, so x and y are offsets from the parent, or world
	/// coordinates when there is none.
	/// </summary>
	static GameObject Node(string name, Transform parent = null, float x = 0f, float y = 0f, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	static T Add<T>(string name, Transform parent = null, float x = 0f, float y = 0f) where T : Component, new()
	{
		return Node(name, parent, x, y).AddComponent<T>();
	}

	static Text Label(string name, Transform parent, string text = "")
	{
		Text t = Add<Text>(name, parent);
		t.text = text;
		return t;
	}

	static GameObject Btn(string name, Transform parent, UnityAction click)
	{
		Button b = Add<Button>(name, parent);
		b.onClick.AddListener(click);
		return b.gameObject;
	}

	/// <summary>
	/// Starts inactive, so Program's show skips it and everything below it until something
	/// activates it.
	/// </summary>
	static GameObject Hidden(string name, Transform parent)
	{
		GameObject go = Node(name, parent);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// The object's name is the table's name, which Data's Awake uses to load
	/// Resources/Tables/&lt;name&gt;, so each name here must match a table file.
	/// </summary>
	static GameObject Table(string name, Transform parent)
	{
		return Add<Data>(name, parent).gameObject;
	}

	/// <summary>
	/// Persistent prefabs are kept through scene loads, so the UI screens built in Boot are still
	/// there after Main loads; Main's spawn prefabs pass false.
	/// </summary>
	static GameObject Prefab(GameObject go, bool persistent = true)
	{
		if (persistent)
			Object.DontDestroyOnLoad(go);
		return go.AsPrefab();
	}

	static void Boot()
	{
		// Every manager and table component sits on this one object, which is how
		// AppGame.app.GetComponent<TableAchievement>() and <TableTreasure>() in the screens find
		// them.
		GameObject go = Node("AppGame");
		AppGame app = go.AddComponent<AppGame>();
		app.ui = go.AddComponent<UIManager>();
		app.sound = go.AddComponent<SoundManager>();
		app.scene = go.AddComponent<SceneLoader>();
		app.admobAds = go.AddComponent<AdmobInit>();
		// The id must not be empty: LoadAd with an empty id raises OnAdFailedToLoad and loads
		// nothing.
		app.admobAds.adUnitId = "end-reward";
		go.AddComponent<ShareSDK>();
		go.AddComponent<TestShare>();
		// The table objects are children of AppGame, so they are kept with it through scene loads.
		go.AddComponent<TableAchievement>().achievement = Table("TableAchievement", go.transform);
		go.AddComponent<TableTreasure>().treasure = Table("TableTreasure", go.transform);
		app.sound.music = Add<AudioSource>("Music", go.transform);
		app.sound.effect = Add<AudioSource>("Effect", go.transform);
		app.ui.root = Node("UI", go.transform).transform;
		// UIManager.show finds a prefab by its object name, which is why each screen's root is
		// named with its UIConst value.
		app.ui.prefabs = new[] { HomeUi(), ToolbarUi(), EndUi(), CheckUi(), AchievementUi(), TreasureUi(), AlertUi(), LoadingUi() };
	}

	static GameObject HomeUi()
	{
		Home h = Add<Home>(UIConst.Home);
		Transform t = h.transform;
		h.textPanel = Node("textPanel", Node("best", t).transform);
		h.txtBest = Label("txtBest", h.textPanel.transform);
		h.setPanel = Node("setPanel", t);
		// Both music buttons call clickMusic and both sound buttons call clickSoundEffect, so one
		// handler serves each pair.
		h.openMusicBtn = Btn("openMusic", h.setPanel.transform, h.clickMusic);
		h.closeMusicBtn = Btn("closeMusic", h.setPanel.transform, h.clickMusic);
		h.openSoundBtn = Btn("openSound", h.setPanel.transform, h.clickSoundEffect);
		h.closeSoundBtn = Btn("closeSound", h.setPanel.transform, h.clickSoundEffect);
		h.checkBtn = Btn("check", t, h.clickCheck);
		Btn("start", t, h.clickStart);
		Btn("achievement", t, h.clickAchievement);
		Btn("baobei", t, h.clickBaobei);
		Btn("set", t, h.clickSet);
		return Prefab(h.gameObject);
	}

	static GameObject ToolbarUi()
	{
		Toolbar tb = Add<Toolbar>(UIConst.Toolbar);
		Transform t = tb.transform;
		tb.disPanel = Node("disPanel", Node("dis", t).transform);
		tb.disTxt = Label("disTxt", tb.disPanel.transform);
		tb.speed = Add<Slider>("speed", t);
		tb.speedMax = Label("speedMax", tb.speed.transform, "MAX").gameObject;
		tb.speedEff = Add<ParticleSystem>("speedEff", t);
		tb.speedHand = Node("speedHand", t);
		tb.hand = Node("hand", t);
		tb.laotou = Node("laotou", Node("chaser", t).transform);
		tb.laotouTxt = Label("laotouTxt", tb.laotou.transform);
		tb.btnStop = Btn("stop", t, tb.stop).GetComponent<Button>();
		tb.btnPlay = Btn("play", t, tb.play);
		// retry and home are children of play, so they show and hide with it.
		Btn("retry", tb.btnPlay.transform, tb.retry);
		Btn("home", tb.btnPlay.transform, tb.home);
		return Prefab(tb.gameObject);
	}

	static GameObject EndUi()
	{
		End e = Add<End>(UIConst.End);
		Transform t = e.transform;
		e.gameObject.AddComponent<EndAnim>();
		Animator a = e.gameObject.AddComponent<Animator>();
		// Enabling the Animator starts show; at 0.5 s of its 1 s, startPlay is sent to the End
		// object itself, since no receiver is given.
		a.entry = "show";
		a.AddClip("show", 1f, (0.5f, "startPlay", null));
		Transform box = Node("box", t).transform;
		e.disPanel = Node("disPanel", box);
		e.disTxt = Label("disTxt", e.disPanel.transform);
		e.goldPanel = Node("goldPanel", box);
		e.goldTxt = Label("goldTxt", e.goldPanel.transform);
		e.best = Label("best", t, "New best!").gameObject;
		e.jinbiEff = Node("jinbiEff", t);
		e.p1 = Add<ParticleSystem>("p1", t);
		e.p2 = Add<ParticleSystem>("p2", t);
		e.p3 = Add<ParticleSystem>("p3", t);
		e.playBtn = Btn("Ads", t, e.Ads);
		Btn("weixin", t, e.weixin);
		Btn("retry", t, e.retry);
		Btn("home", t, e.home);
		return Prefab(e.gameObject);
	}

	static GameObject CheckUi()
	{
		Check c = Add<Check>(UIConst.Check);
		Btn("back", c.transform, c.back);
		return Prefab(c.gameObject);
	}

	static GameObject AchievementUi()
	{
		AchievementItem it = Add<AchievementItem>("AchievementItem");
		Transform t = it.transform;
		it.btnTake = Btn("take", t, it.takeAward).GetComponent<Button>();
		it.arivedPanel = Label("arrived", t, "Taken").gameObject;
		it.awardPanel = Node("awardPanel", t);
		it.awardTxt = Label("awardTxt", it.awardPanel.transform);
		it.blueBei = Node("blueBei", t);
		it.goldBei = Node("goldBei", t);
		it.txtDesc = Label("txtDesc", Add<HorizontalLayoutGroup>("descBox", t).transform);

		Achievement a = Add<Achievement>(UIConst.Achievement);
		// itemPrefab is the prefab's AchievementItem component; instantiating it clones the whole
		// row object.
		a.itemPrefab = Prefab(it.gameObject).GetComponent<AchievementItem>();
		a.list = Node("list", a.transform).transform;
		a.txtCount = Label("txtCount", a.transform);
		Btn("back", a.transform, a.back);
		return Prefab(a.gameObject);
	}

	static GameObject TreasureUi()
	{
		// The child order name, desc, cost, buy, choose must stay as it is: Treasure reads row
		// children by index 0 to 4.
		GameObject item = Node("TreasureItem");
		foreach (string n in new[] { "name", "desc", "cost" })
			Label(n, item.transform);
		Add<Button>("buy", item.transform);
		Add<Button>("choose", item.transform);

		Treasure tr = Add<Treasure>(UIConst.Treasure);
		tr.itemPrefab = Prefab(item);
		tr.list = Node("list", tr.transform).transform;
		tr.txtGold = Label("txtGold", tr.transform);
		Btn("back", tr.transform, tr.back);
		return Prefab(tr.gameObject);
	}

	static GameObject AlertUi()
	{
		Alert a = Add<Alert>(UIConst.Alert);
		a.title = Label("title", a.transform);
		a.content = Label("content", a.transform);
		Btn("sure", a.transform, a.clickSure);
		return Prefab(a.gameObject);
	}

	static GameObject LoadingUi()
	{
		Loading l = Add<Loading>(UIConst.Loading);
		l.slid = Add<Slider>("slid", l.transform);
		return Prefab(l.gameObject);
	}

	static void MainScene()
	{
		Transform tables = Node("Tables").transform;
		DramaManage drama = Add<DramaManage>("DramaManage");
		GameObject dm = drama.gameObject;
		dm.AddComponent<TableAccount>().dataPrefan = Table("TableAccount", tables);
		drama.anim = dm.AddComponent<Animator>();
		// Disabled, the Animator's Tick does nothing; once enabled, its first Tick plays intro,
		// which sends ShowUi at 0.5 s. The empty clip has no events, and start sends StartGame at
		// 0.5 s.
		drama.anim.enabled = false;
		drama.anim.entry = "intro";
		drama.anim.AddClip("intro", 1f, (0.5f, "ShowUi", null)).AddClip("empty", 0.1f).AddClip("start", 1f, (0.5f, "StartGame", null));

		// At x 30, Ghost's distance (x − 20) / 2 starts at 5; y 7.25 lies inside minH 1 and maxH
		// 14.
		Ghost ghost = Add<Ghost>("Ghost", null, 30f, 7.25f);
		ghost.gameObject.tag = "Player";
		ghost.gameObject.AddComponent<Collider>().size = new Vector3(1.5f, 1.5f, 1f);
		ghost.speedData = ghost.gameObject.AddComponent<TableSpeed>();
		ghost.speedData.table = Table("TableSpeed", tables);
		ghost.drama = drama;
		ghost.minH = 1f;
		ghost.maxH = 14f;
		ghost.upSpeed = 12f;
		ghost.attractSpeed = 5f;
		drama.player = ghost;

		Camera cam = Add<Camera>("Main Camera");
		cam.gameObject.tag = "MainCamera";
		cam.transform.position = new Vector3(30f, 7.5f, -10f);
		cam.gameObject.AddComponent<CameraFollow>().player = ghost.transform;

		drama.boss = ghost.boss = MakeBoss(drama, ghost, tables);
		drama.dog = MakeDog(drama.boss, ghost);
		drama.me = Add<MouseEffect>("MouseEffect");
		drama.me.ghost = ghost;
		drama.me.drama = drama;
		// Starts inactive, so its Update neither steers nor speeds up the ghost until something
		// activates it.
		drama.me.gameObject.SetActive(false);

		drama.yaoyi = Node("yaoyi", null, 33f, 3f);
		drama.yaoyi.AddComponent<Animator>().entry = "show";
		// The event names dm as its receiver, so ShowGhost goes to DramaManage's object and not to
		// yaoyi.
		drama.yaoyi.GetComponent<Animator>().AddClip("show", 1f, (0.5f, "ShowGhost", dm));
		drama.gou = Node("gou", null, 26f, 1f);
		drama.hu = Node("hu", null, 36f, 1f);

		Door door = Add<Door>("Door", null, 70f, 5f);
		door.render = door.gameObject.AddComponent<SpriteRenderer>();
		door.dis = 3f;
		Add<Fo>("Fo", null, 90f, 10f);
		DiaoXiang dx = Add<DiaoXiang>("DiaoXiang", null, 110f, 0f);
		dx.anim = dx.gameObject.AddComponent<Animator>();
		dx.effect = Hidden("effect", dx.transform);
		dx.attack = true;
		// The box is centred 7 up with height 16, so it spans y −1 to 15 and covers the ghost's
		// whole range from 1 to 14.
		Collider area = dx.gameObject.AddComponent<Collider>();
		area.center = new Vector3(0f, 7f, 0f);
		area.size = new Vector3(3f, 16f, 1f);
		// Each pickup's tag is also its name. Ghost's OnTriggerEnter acts on these tags, for
		// example Beer adds to overturnBeer and calls boss.Drink.
		foreach (var (tag, x, y) in new[] { ("Beer", 60f, 3f), ("GuDong", 80f, 11f), ("YuanBao", 100f, 7.25f), ("Fashion", 120f, 5f) })
			Node(tag, null, x, y, tag).AddComponent<Collider>().size = new Vector3(2f, 2f, 1f);
	}

	static Boss MakeBoss(DramaManage drama, Ghost ghost, Transform tables)
	{
		// Starting at x 20, the boss stands where Ghost's distance formula gives 0.
		Boss boss = Add<Boss>("Boss", null, 20f, 0f);
		GameObject go = boss.gameObject;
		go.tag = "Boss";
		boss.enabled = false;
		boss.drama = drama;
		boss.ghost = ghost;
		boss.speedData = go.AddComponent<TableBossSpeed>();
		boss.speedData.table = Table("TableBossSpeed", tables);
		boss.animJump = go.AddComponent<Animator>();
		boss.model = Node("model", boss.transform);
		boss.model.AddComponent<BossModel>().boss = boss;
		boss.anim = boss.model.AddComponent<Animator>();
		// While no clip plays, GetCurrentAnimatorStateInfo reports Run, so IsName("Run") is true
		// between attacks.
		boss.anim.defaultState = "Run";
		// attack4 sends JumpDown, Attack4 and JumpEnd at 0.2, 0.6 and 1.0 s. If a handler starts
		// another clip, Tick sends no more of this clip's events that frame.
		boss.anim.AddClip("attack1", 0.8f, (0.4f, "Attack1", null))
			.AddClip("attack2", 0.8f, (0.4f, "Attack2", null))
			.AddClip("attack3", 0.6f, (0.3f, "Attack3", null))
			.AddClip("attack4", 1.2f, (0.2f, "JumpDown", null), (0.6f, "Attack4", null), (1f, "JumpEnd", null));
		boss.hand = Node("hand", boss.model.transform, 3f, 5f);
		boss.effectRun = Node("effectRun", boss.transform);
		boss.effectDrink = Hidden("effectDrink", boss.transform);
		boss.effectAtk = Hidden("effectAtk", boss.transform);
		boss.effectAtk2 = Hidden("effectAtk2", boss.transform);
		boss.shadow = Node("shadow", boss.transform);

		// These prefabs pass false because they belong to Main and are not kept through scene
		// loads.
		boss.effectFu = Prefab(Node("effectFu"), false);
		boss.lightTip = Prefab(Node("lightTip"), false);
		boss.lightHit = Prefab(Node("lightHit"), false);
		Fu fu = Add<Fu>("daoFu");
		fu.gameObject.AddComponent<Collider>();
		fu.effect = Prefab(Node("fuEffect"), false);
		boss.daoFu = Prefab(fu.gameObject, false);

		boss.overDis = 20f;
		boss.overAddDis = 0.4f;
		boss.attackDis1 = 6f;
		boss.attackInterval1 = new Vector2(1f, 2f);
		boss.attackStartDis2 = 8f;
		boss.attackDis2 = 14f;
		boss.attackInterval2 = new Vector2(2f, 4f);
		boss.attackDis3 = 20f;
		boss.attackInterval3 = new Vector2(3f, 5f);
		return boss;
	}

	static Dog MakeDog(Boss boss, Ghost ghost)
	{
		Dog dog = Add<Dog>("Dog", null, 22f, 0f);
		dog.gameObject.tag = "Dog";
		dog.enabled = false;
		dog.ghost = ghost;
		dog.boss = boss;
		dog.model = Node("model", dog.transform);
		dog.model.AddComponent<DogModel>().dog = dog;
		dog.anim = dog.model.AddComponent<Animator>();
		dog.anim.AddClip("jump", 0.6f, (0.5f, "jumpEnd", null)).AddClip("jump2", 0.6f, (0.5f, "jump2End", null)).AddClip("run", 0.3f, (0.1f, "resetPos", null));
		// selfAim sits 6 behind the dog, at world x 16 while the dog is at 22.
		dog.selfAim = Node("selfAim", dog.transform, -6f, 0f).transform;
		dog.shadow = Node("shadow", dog.transform);
		DogEat eat = Add<DogEat>("mouth", dog.transform, 0f, 1f);
		eat.ghost = ghost;
		eat.gameObject.AddComponent<Collider>().size = new Vector3(2f, 2f, 1f);
		dog.speed = 16f;
		dog.innerTime = 6f;
		dog.firstTime = 4f;
		dog.waitDis = 12f;
		dog.innerDis = 3f;
		return dog;
	}
}
