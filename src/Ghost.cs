using UnityEngine;

/// <summary>
/// The player. Once StartMove is called it flies right at its speed level's speed, toward the
/// pointer's height while it is pressed, and it dies once when caught.
/// </summary>
public class Ghost : MonoBehaviour {

	public DramaManage drama;
	public Boss boss;
	public TableSpeed speedData;
	public float minH;
	public float maxH;
	public float upSpeed;
	public float attractSpeed;

	[HideInInspector]
	public float speedMagn;
	[HideInInspector]
	public float attractDis;
	[HideInInspector]
	public bool isAttract;
	[HideInInspector]
	public Vector3 attractP;
	[HideInInspector]
	public bool isPress;
	[HideInInspector]
	public float pressH;

	int level;
	float levelEndTime;
	bool moving;
	bool isDead;

	void Start () {
		setLevel (0);
	}

	/// <summary>
	/// Starts the run, with a new Player for it.
	/// </summary>
	public void StartMove () {
		moving = true;
		if (AppGame.app) {
			AppGame.app.data.player = new Player ();
		}
	}

	/// <summary>
	/// One level up, capped at the table's last; the level's time starts again.
	/// </summary>
	public void SpeedUp () {
		setLevel (Mathf.Min (level + 1, speedData.count - 1));
	}

	void setLevel (int level) {
		this.level = level;
		speedMagn = speedData.getSpeed (level);
		attractDis = speedData.getSuction (level);
		levelEndTime = Time.time + speedData.getTime (level);
	}

	void FixedUpdate () {
		if (!moving) {
			return;
		}
		// A level above 0 lasts its time, then drops one.
		if (level > 0 && Time.time > levelEndTime) {
			setLevel (level - 1);
		}
		Vector3 pos = transform.position;
		pos.x += speedMagn * Time.deltaTime;
		if (isPress) {
			pos.y = Mathf.MoveTowards (pos.y, pressH, upSpeed * Time.deltaTime);
		}
		// Fo sets the pull again each step it holds the ghost.
		if (isAttract) {
			pos += (attractP - pos).normalized * (attractSpeed * Time.deltaTime);
			isAttract = false;
		}
		pos.y = Mathf.Clamp (pos.y, minH, maxH);
		transform.position = pos;

		// Same scale as the boss's laotouDis.
		float dis = (pos.x - 20f) / 2f;
		if (AppGame.app) {
			AppGame.app.data.player.dis = dis;
		}
		if (drama.toolbar) {
			drama.toolbar.renderDis (dis, (speedMagn - speedData.minSpeed) / (speedData.maxSpeed - speedData.minSpeed));
		}
	}

	void OnTriggerEnter (Collider other) {
		switch (other.tag) {
		case "Beer":
			AppGame.app.data.player.overturnBeer++;
			boss.Drink ();
			break;
		case "GuDong":
			AppGame.app.data.playerData.overturnGudong++;
			boss.PickUp ();
			break;
		case "YuanBao":
			AppGame.app.data.playerData.eatYuanBao++;
			Destroy (other.gameObject);
			break;
		case "Fashion":
			AppGame.app.data.playerData.fashionCount++;
			break;
		}
	}

	public void dead () {
		if (isDead) {
			return;
		}
		isDead = true;
		boss.Win ();
		Destroy (gameObject);
	}
}
