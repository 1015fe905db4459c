/*
 * Drives a chasing enemy along x behind the Ghost. FixedUpdate moves it at a speed taken from
 * TableBossSpeed levels that rise with elapsed time, and picks one of three attacks by its
 * distance to the ghost. Attacks start as animator triggers, and the animation events relayed
 * through BossModel call back into Attack1 to Attack4, JumpDown and JumpEnd to deal the hits.
 * PickUp and Drink are called from outside and change movement through timers that each
 * FixedUpdate reads. Once Win is called, the boss switches to a victory run that ends in
 * drama.EndGame.
 */
using UnityEngine;

public class Boss : MonoBehaviour {

	public DramaManage drama;
	public Animator anim;
	public Animator animJump;
	public GameObject model;
	public Ghost ghost;
	/// <summary>
	/// Per-level table. speedLevel indexes it from 0, and getTime(n) is the elapsed time at which
	/// level n begins.
	/// </summary>
	public TableBossSpeed speedData;

	/// <summary>
	/// Seconds added up by FixedUpdate to step speedLevel. It stops growing once the last level is
	/// reached.
	/// </summary>
	public float time;
	[HideInInspector]
	public int speedLevel;
	[HideInInspector]
	public float speedMagn;
	[HideInInspector]
	public float nextTime;

	/// <summary>
	/// While the ghost is more than overDis ahead, each physics step jumps the boss forward by
	/// overAddDis instead of moving it at its speed.
	/// </summary>
	[HideInInspector]
	public float overDis;
	[HideInInspector]
	public float overAddDis;

	/// <summary>
	/// Bands measured as ghost x minus boss x: below attackDis1 is melee, attackStartDis2 to
	/// attackDis2 is the thrown attack, and attackDis2 to attackDis3 is the light attack. Each
	/// interval is a (min, max) random range in seconds.
	/// </summary>
	[HideInInspector]
	public float attackDis1;
	[HideInInspector]
	public Vector2 attackInterval1;
	/// <summary>
	/// Earliest Time.time at which attack 1 may start. Whichever attack fires resets all three of
	/// these.
	/// </summary>
	float nextAttackTime1;
	[HideInInspector]
	public float attackStartDis2;
	[HideInInspector]
	public float attackDis2;
	[HideInInspector]
	public Vector2 attackInterval2;
	float nextAttackTime2;
	[HideInInspector]
	public float attackDis3;
	[HideInInspector]
	public Vector2 attackInterval3;
	float nextAttackTime3;

	/// <summary>
	/// While Time.time is before drinkEndTime, drinkAddSpeed is added to speedMagn.
	/// </summary>
	bool isDrink;
	float drinkEndTime;
	float drinkAddSpeed;

	/// <summary>
	/// waitPickUp covers the whole pickup until pickupEndTime. pickuping is its later phase, set
	/// 0.6 s after PickUp, in which the boss walks backwards and Dog faces back.
	/// </summary>
	bool waitPickUp;
	[HideInInspector]
	public bool pickuping;
	float pickupEndTime;

	/// <summary>
	/// Cleared by JumpDown and set again by JumpEnd, so the boss does not advance during that part
	/// of the jump attack.
	/// </summary>
	bool runing;

	/// <summary>
	/// Warning tips of a pending light attack, later the hit effects that replace them. It is null
	/// when no light attack is active, and a non-null value blocks a new one.
	/// </summary>
	GameObject[] lightTips;

	public GameObject effectRun;
	public GameObject effectDrink;
	public GameObject hand;
	public GameObject effectAtk;
	public GameObject effectAtk2;
	public GameObject effectFu;
	public GameObject daoFu;
	public GameObject lightHit;
	public GameObject lightTip;
	public GameObject shadow;

	/// <summary>
	/// end is set once the boss passes the camera after Win. Dog reads it, and destoryTime then
	/// counts 3 s to EndGame.
	/// </summary>
	bool win;
	[HideInInspector]
	public bool end;
	float destoryTime;

	void Start()
	{
		model.SetActive (true);

		effectRun.SetActive (true);

		speedLevel = 0;
		time = 0f;
		runing = true;
		// Level 0 speed applies at once, and nextTime is when level 1 begins.
		speedMagn = speedData.getSpeed (speedLevel);
		nextTime = speedData.getTime (speedLevel + 1);
	}

	void FixedUpdate()
	{
		if (AppGame.app) {
			// Maps boss x to laotouDis: an x of 30 gives (30 − 20) / 2 = 5.
			AppGame.app.data.player.laotouDis = (this.transform.position.x - 20f) / 2f;
		}
		if (drama.toolbar) {
			drama.toolbar.renderBossDis ();
		}

		// After Win, the boss runs forward with no ghost checks until it passes the camera's x. It
		// then plays a win animation, is rotated and shifted 2 units along z, and calls EndGame 3
		// s later.
		if (win) {
			
			if (!end) {
				if (!runing) {
					return;
				}
				float x = this.transform.position.x + speedMagn * Time.deltaTime;
				this.transform.position = new Vector3 (x, this.transform.position.y, this.transform.position.z);
				if (x > Camera.main.transform.position.x) {
					end = true;
					model.transform.localEulerAngles = new Vector3 (0, 160f, 0f);
					model.transform.position = new Vector3 (model.transform.position.x, model.transform.position.y, model.transform.position.z - 2f);
					// A roll above 0.5 picks win2 and anything else picks win, so the odds are
					// about even.
					if (Random.Range (0f, 1f) > 0.5f) {
						anim.SetTrigger ("win2");
					}
					else {
						anim.SetTrigger ("win");
					}

					effectRun.SetActive (false);
					effectDrink.SetActive (false);
					destoryTime = Time.time + 3f;
				}
			}
			else {
				if (Time.time > destoryTime) {
					drama.EndGame ();
				}
			}
			return;
		}

		// All chase and attack logic stops once the ghost is gone.
		if (ghost == null) {
			return;
		}

		if (isDrink) {
			if (Time.time > drinkEndTime) {
				isDrink = false;
				effectDrink.SetActive (false);
			}
		}

		// An expired pickup ends first. While pickuping, the boss moves backwards at its current
		// speed (plus any drink bonus) and skips levelling, chasing and attacks for this step.
		if (waitPickUp) {
			if (Time.time > pickupEndTime) {
				EndPickUp ();
			}

			if (pickuping) {
				float moveSpeed = isDrink ? speedMagn + drinkAddSpeed : speedMagn;
				float x = this.transform.position.x - moveSpeed * Time.deltaTime;
				this.transform.position = new Vector3 (x, this.transform.position.y, this.transform.position.z);
				return;
			}
		}

		// Time accrues only below the last level. With count 3, the level climbs from 0 to at most
		// 2, and the last step zeroes nextTime.
		if (speedLevel < speedData.count - 1) {
			time += Time.deltaTime;
			if (time > nextTime) {
				speedLevel++;
				speedMagn = speedData.getSpeed (speedLevel);
				nextTime = speedLevel < speedData.count - 1 ? speedData.getTime (speedLevel + 1) : 0;
			}
		}

		if (runing) {
			float moveSpeed = isDrink ? speedMagn + drinkAddSpeed : speedMagn;
			// Example: ghost at 50, boss at 45.5 and a step of 1 give min(46, 46.5) = 46, so the
			// boss never closes past 4 units behind the ghost.
			float x = ghost.transform.position.x - this.transform.position.x > overDis ? this.transform.position.x + overAddDis : Mathf.Min (ghost.transform.position.x - 4f, this.transform.position.x + moveSpeed * Time.deltaTime);
			this.transform.position = new Vector3 (x, this.transform.position.y, this.transform.position.z);
		}

		float dis = ghost.transform.position.x - this.transform.position.x;
		// Attacks begin only from the Run state, so none can start mid-attack. The bands are
		// checked in order, and at most one fires per step.
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Run")) {
			if (dis < attackDis1) {//近战
				if (Time.time > nextAttackTime1) {
					// A ghost above y 8 gets the jump attack. Its shadow and run effect are hidden
					// here and restored by JumpEnd, and effectAtk2 stays shown until
					// closeAtkEffect2.
					if (ghost.transform.position.y > 8f) {
						animJump.SetTrigger ("jump");
						anim.SetTrigger ("attack4");
						shadow.SetActive (false);
						effectRun.SetActive (false);
						effectAtk2.SetActive (true);
					}
					else {
						anim.SetTrigger ("attack1");
					}
					// Example: interval (2, 4) rolling 3 with a level reduction of 0.5 allows that
					// attack again 2.5 s later.
					nextAttackTime1 = Time.time + Random.Range (attackInterval1.x, attackInterval1.y) - speedData.getReduceTime (speedLevel);
					nextAttackTime2 = Time.time + Random.Range (attackInterval2.x, attackInterval2.y) - speedData.getReduceTime (speedLevel);
					nextAttackTime3 = Time.time + Random.Range (attackInterval3.x, attackInterval3.y) - speedData.getReduceTime (speedLevel);
				}
			}
			else if(dis > attackStartDis2 && dis < attackDis2 && speedData.getFuTime(speedLevel) > 0f){//飞刀
				// Used only on levels whose getFuTime is positive, the same value Fu takes as its
				// lifetime.
				if (Time.time > nextAttackTime2) {
					anim.SetTrigger ("attack2");
					nextAttackTime1 = Time.time + Random.Range (attackInterval1.x, attackInterval1.y) - speedData.getReduceTime (speedLevel);
					nextAttackTime2 = Time.time + Random.Range (attackInterval2.x, attackInterval2.y) - speedData.getReduceTime (speedLevel);
					nextAttackTime3 = Time.time + Random.Range (attackInterval3.x, attackInterval3.y) - speedData.getReduceTime (speedLevel);
				}
			}
			else if(dis > attackDis2 && dis < attackDis3 && speedData.getSwordCount(speedLevel) > 0 && lightTips == null && Time.time > nextAttackTime3){//光剑
				// Needs a positive sword count, no active light attack and its own cooldown
				// passed. Unlike the other attacks, its sound plays when it is triggered.
				if (AppGame.app) {
					AppGame.app.sound.playSoundEffct ("LaoTouAtk0");
				}
				anim.SetTrigger ("attack3");
				nextAttackTime1 = Time.time + Random.Range (attackInterval1.x, attackInterval1.y) - speedData.getReduceTime (speedLevel);
				nextAttackTime2 = Time.time + Random.Range (attackInterval2.x, attackInterval2.y) - speedData.getReduceTime (speedLevel);
				nextAttackTime3 = Time.time + Random.Range (attackInterval3.x, attackInterval3.y) - speedData.getReduceTime (speedLevel);
			}
		}
	}

	void LateUpdate()
	{
		if (ghost == null) {
			return;
		}
		// Each frame, every tip is moved to the world x of screen point (0, 0) and keeps its own y
		// and z.
		if (lightTips != null) {
			for(int i = 0; i < lightTips.Length; i++) {
				var tip = lightTips [i];
				Vector3 pos = Camera.main.ScreenToWorldPoint (Vector3.zero);
				tip.transform.position = new Vector3 (pos.x, tip.transform.position.y, tip.transform.position.z);
			}
		}
	}

	public void PickUp()
	{
		// A repeat PickUp cancels the pending PickUping, stops the backwards walk, faces forward
		// and restarts the timer without replaying the animation.
		if (waitPickUp) {
			CancelInvoke ("PickUping");
			pickuping = false;
			model.transform.localEulerAngles = new Vector3 (0, 100f, 0f);
			pickupEndTime = Time.time + speedData.getGuDongTime (speedLevel);
			return;
		}
		waitPickUp = true;
		// The timer length is the level's getGuDongTime, and the backwards walk begins 0.6 s after
		// the trigger.
		pickupEndTime = Time.time + speedData.getGuDongTime (speedLevel);
		anim.SetTrigger ("pickup");
		Invoke ("PickUping", 0.6f);
	}

	void PickUping()
	{
		// The delayed call can land after Win, so it is skipped then; a second PickUp cancels it.
		if (pickuping || win) {
			return;
		}
		pickuping = true;
		model.transform.localEulerAngles = new Vector3 (0, -100f, 0f);
	}

	void EndPickUp()
	{
		// Reached when the timer runs out or from Win. It resets both flags and the facing, then
		// plays pickover.
		waitPickUp = false;
		pickuping = false;
		model.transform.localEulerAngles = new Vector3 (0, 100f, 0f);
		anim.SetTrigger ("pickover");
	}

	public void Drink()
	{
		// A second Drink restarts the timer and replaces the bonus with the current level's value
		// instead of stacking.
		isDrink = true;
		drinkAddSpeed = speedData.getBeerSpeed (speedLevel);
		drinkEndTime = Time.time + speedData.getBeerTime (speedLevel);
		effectDrink.SetActive (true);
	}

	//atk1
	public void Attack1()
	{
		if (ghost == null) {
			return;
		}
		if (AppGame.app) {
			AppGame.app.sound.playSoundEffct ("LaoTouAtk0");
		}
		effectAtk.SetActive (true);
		Invoke ("closeAtkEffect", 1f);
		// The hit test is the plain distance from the hand object to the ghost: anything under 5.5
		// units kills.
		if ((ghost.transform.position - hand.transform.position).magnitude < 5.5f) {
			ghost.dead ();
		}
	}

	//atk4
	public void Attack4()
	{
		if (ghost == null) {
			return;
		}
		if (AppGame.app) {
			AppGame.app.sound.playSoundEffct ("LaoTouAtk0");
		}
		Invoke ("closeAtkEffect2", 1f);
		// The jump attack reaches farther and kills within 10 units of the hand. Its effect was
		// shown when FixedUpdate started the attack.
		if ((ghost.transform.position - hand.transform.position).magnitude < 10) {
			ghost.dead ();
		}
	}

	//atk4
	public void JumpDown()
	{
		runing = false;
	}
	//atk4
	public void JumpEnd()
	{
		runing = true;
		// Restores what FixedUpdate hid when the jump attack started.
		shadow.SetActive (true);
		effectRun.SetActive (true);
	}

	void closeAtkEffect()
	{
		effectAtk.SetActive (false);
	}

	void closeAtkEffect2()
	{
		effectAtk2.SetActive (false);
	}

	//atk2
	public void Attack2()
	{
		if (AppGame.app) {
			AppGame.app.sound.playSoundEffct ("LaoTouAtk0");
		}
		// The flash is parented to the boss and removed after 1 s. The three daoFu copies go under
		// the boss's parent at fixed offsets ahead of it at three heights, so they do not move
		// with the boss.
		GameObject fu = Instantiate (effectFu, this.transform);
		fu.transform.localPosition = new Vector3 (4.6f, 4.6f, 0);
		Destroy (fu, 1f);

		fu = Instantiate (daoFu, this.transform.parent);
		fu.transform.position = this.transform.position + new Vector3 (4.6f, 1.6f, 0);

		fu = Instantiate (daoFu, this.transform.parent);
		fu.transform.position = this.transform.position + new Vector3 (5.6f, 5.6f, 0);

		fu = Instantiate (daoFu, this.transform.parent);
		fu.transform.position = this.transform.position + new Vector3 (4.6f, 8.6f, 0);
	}

	//atk3
	public void Attack3()
	{
		if (ghost == null) {
			return;
		}
		if (AppGame.app) {
			AppGame.app.sound.playSoundEffct ("Warn");
		}
		// Creates one tip per sword: the first at the ghost's current height, the rest at random
		// heights between ghost.minH and ghost.maxH. LightAttack resolves them 1.5 s later.
		int count = speedData.getSwordCount(speedLevel);
		lightTips = new GameObject[count];
		for(int i = 0; i < count; i++) {
			float posY = i == 0 ? ghost.transform.position.y : Random.Range (ghost.minH, ghost.maxH);
			GameObject tip = Instantiate (lightTip, this.transform.parent);
			tip.transform.position = new Vector3 (0f, posY, -12f);
			lightTips [i] = tip;
		}
		if (drama.toolbar) {
			drama.toolbar.renderGuangsu (true);
		}
		Invoke ("LightAttack", 1.5f);
	}

	void LightAttack()
	{
		// If the ghost is gone, the tips are cleared without firing.
		if (ghost == null) {
			for(int i = 0; i < lightTips.Length; i++) {
				Destroy (lightTips [i]);
			}
			lightTips = null;
			return;
		}

		bool hit = false;
		// Each tip becomes a hit effect at the same height. The ghost dies if any tip is within 1
		// unit of its y, e.g. a tip at 3.4 and a ghost at 4.2 differ by 0.8 and hit.
		for(int i = 0; i < lightTips.Length; i++) {
			var tip = lightTips [i];
			GameObject fx = Instantiate (lightHit, this.transform.parent);
			Vector3 pos = Camera.main.ScreenToWorldPoint (Vector3.zero);
			fx.transform.position = new Vector3 (pos.x, tip.transform.position.y, ghost.transform.position.z);
			if (Mathf.Abs (ghost.transform.position.y - tip.transform.position.y) < 1) {
				hit = true;
			}
			Destroy (tip);
			// The array now holds the effects, so EndLightAttack can destroy them and allow light
			// attacks again.
			lightTips [i] = fx;
		}
		Invoke ("EndLightAttack", 1f);
		if (AppGame.app) {
			AppGame.app.sound.playSoundEffct ("Light");
		}
		if (drama.toolbar) {
			drama.toolbar.renderGuangsu (false);
		}
		if (hit) {
			ghost.dead ();
		}
	}

	void EndLightAttack()
	{
		for(int i = 0; i < lightTips.Length; i++) {
			Destroy (lightTips [i]);
		}
		// Resetting to null lets FixedUpdate start another light attack.
		lightTips = null;
	}

	public void Win()
	{
		// Any pickup is ended first, so the victory run starts facing forward with no backwards
		// walk pending.
		if (waitPickUp) {
			EndPickUp ();
		}
		win = true;
	}
}
