/*
 * Homing projectile that chases the player at the player's speedMagn plus 0.5 and kills it on
 * contact. Its lifetime is the Boss's getFuTime for the current level. When that runs out or the
 * player is gone, it leaves a 1 s effect and destroys itself.
 */
using UnityEngine;

public class Fu : MonoBehaviour {

	Ghost player;
	Boss boss;
	public GameObject effect;
	float speed;
	float endTime;

	// Use this for initialization
	void Start () {
		GameObject go = GameObject.FindGameObjectWithTag ("Player");
		if (go == null) {
			Destroy (this.gameObject);
			return;
		}

		this.player = go.GetComponent<Ghost> ();
		speed = this.player.speedMagn + 0.5f;

		go = GameObject.FindGameObjectWithTag ("Boss");
		boss = go.GetComponent<Boss> ();

		endTime = Time.time + boss.speedData.getFuTime (boss.speedLevel);
	}

	void Update()
	{
		if (player == null) {
			GameObject fu = Instantiate (effect, this.transform.parent);
			fu.transform.position = this.transform.position;
			Destroy (fu, 1f);
			Destroy (this.gameObject);
			return;
		}
		if (Time.time > endTime) {
			GameObject fu = Instantiate (effect, this.transform.parent);
			fu.transform.position = this.transform.position;
			Destroy (fu, 1f);
			Destroy (this.gameObject);
			return;
		}
		// Each frame it moves a fixed distance of speed × deltaTime straight toward the player's
		// current position.
		Vector3 dir = (player.transform.position - this.transform.position).normalized * (speed * Time.deltaTime);
		this.transform.position += dir;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") {
			player.dead ();
			Destroy (this.gameObject);
		}
	}
}
