/*
 * Companion of the Boss that switches between following it and lunging at the ghost. While
 * following, it moves toward 5 units ahead of the boss. When nextTime passes, it runs waitDis past
 * the ghost, turns, and jumps once the ghost comes within innerDis of that point. Animation events
 * relayed by DogModel call jumpEnd, which sets the next lunge innerTime later, and resetPos, which
 * moves the dog to selfAim's x and returns it to following. Once the boss reports end, it plays a
 * random win animation and stops.
 */
using UnityEngine;

public class Dog : MonoBehaviour {

	public Ghost ghost;
	public Boss boss;
	public GameObject model;
	public Transform selfAim;
	public Animator anim;
	public GameObject shadow;

	/// <summary>
	/// During a lunge, the mode moves from follow to forward, then waitAttack, then jumpAttack.
	/// </summary>
	bool follow;
	bool forward;
	bool waitAttack;
	bool jumpAttack;
	float aimX;

	public float speed;
	public float innerTime;
	/// <summary>
	/// Delay before the first lunge. innerTime is the delay, counted from jumpEnd, before each
	/// later one.
	/// </summary>
	public float firstTime;
	public float waitDis;
	public float innerDis;

	float nextTime;

	/// <summary>
	/// jumpEnd sets waitReset and resetPos consumes it, moving the dog to endPos.
	/// </summary>
	bool waitReset;
	Vector3 endPos;

	bool win;

	// Use this for initialization
	void Start () {
		model.SetActive (true);
		follow = true;
		nextTime = Time.time + firstTime;
	}

	void FixedUpdate()
	{
		if (boss == null) {
			return;
		}

		if (win) {
			return;
		}

		if (follow) {
			// Falling more than 10 units behind the boss jumps the dog 9 units forward in one
			// step.
			if (boss.transform.position.x > this.transform.position.x + 10) {
				this.transform.position = new Vector3 (this.transform.position.x + 9, this.transform.position.y, this.transform.position.z);
			}
			Vector3 target = new Vector3 (boss.transform.position.x + 5.0f, this.transform.position.y, this.transform.position.z);
			// The fraction is step length over remaining distance, giving a steady speed: speed
			// 10, step 0.02 and 4 units to go give 0.05. Past 1, Vector3.Lerp clamps it onto the
			// target.
			float lerp = speed * Time.deltaTime / ((target - this.transform.position).magnitude);
			this.transform.position = Vector3.Lerp (this.transform.position, target, lerp);
			// The dog faces backwards while the boss is pickuping or while the dog is ahead of its
			// target, and forwards otherwise.
			if (boss.pickuping || this.transform.position.x > target.x) {
				model.transform.localEulerAngles = new Vector3 (0, -100f, 0f);
			}
			else {
				model.transform.localEulerAngles = new Vector3 (0, 100f, 0f);
			}

			if (Time.time > nextTime && ghost) {
				follow = false;
				forward = true;
				model.transform.localEulerAngles = new Vector3 (0, 100f, 0f);
				if (AppGame.app) {
					AppGame.app.sound.playSoundEffct ("Dog");
				}
			}

			//赢了
			if (boss.end) {
				// The win waits until one step covers at least 95% of the remaining gap. The
				// trigger name is win0, win1 or win2.
				if (lerp > 0.95f) {
					anim.SetTrigger ("win" + Random.Range(0, 3).ToString());
					win = true;
				}
			}
		}
		else {//跑
			// With the ghost gone, the dog goes back to following unless a jump is in progress,
			// which resetPos ends instead.
			if (ghost == null) {
				if (!jumpAttack) {
					follow = true;
				}
				return;
			}
			if (forward) {
				this.transform.position = new Vector3 (this.transform.position.x + speed * Time.deltaTime, this.transform.position.y, this.transform.position.z);
				if (this.transform.position.x > ghost.transform.position.x + waitDis) {
					forward = false;
					waitAttack = true;
					aimX = ghost.transform.position.x + waitDis;
					model.transform.localEulerAngles = new Vector3 (0, -100f, 0f);
				}
			}
			else if (waitAttack) {
				// Example: aimX 60 and innerDis 3 trigger the jump once the ghost passes x 57.
				if (ghost.transform.position.x > aimX - innerDis) {
					waitAttack = false;
					jumpAttack = true;
					anim.SetTrigger (Random.Range (0f, 1f) > 0.5f ? "jump" : "jump2");
					shadow.SetActive (false);
					if (AppGame.app) {
						AppGame.app.sound.playSoundEffct ("Dog2");
					}
				}
			}
		}
	}
		
	public void jumpEnd()
	{
		waitReset = true;
		// endPos keeps the current y and z but takes selfAim's x, and resetPos moves the dog there
		// later.
		endPos = new Vector3 (selfAim.position.x, this.transform.position.y, this.transform.position.z);
		shadow.SetActive (true);
		anim.SetTrigger ("run");
		nextTime = Time.time + innerTime;
	}

	public void resetPos()
	{
		if (waitReset) {
			follow = true;
			jumpAttack = false;
			waitReset = false;
			this.transform.position = endPos;
		}
	}

	/// <summary>
	/// Door reads this as the dog's x, so the selfAim point counts rather than the dog's own
	/// position.
	/// </summary>
	public float posX {
		get {return selfAim.position.x;}
	}
}
