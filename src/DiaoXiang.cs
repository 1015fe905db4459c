/*
 * Obstacle that reacts only to the first Player collider to enter. With attack set, it plays its
 * attack and shows its effect, then 0.2 s later kills the ghost if it is in a box beside it;
 * otherwise it only plays play2.
 */
using UnityEngine;

public class DiaoXiang : MonoBehaviour {

	Ghost player;
	public Animator anim;
	public GameObject effect;
	public bool attack;
	bool isAttack;

	// Use this for initialization
	void Start () {
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (player == null) {
			return;
		}
		this.player = player.GetComponent<Ghost> ();
	}

	void OnTriggerEnter(Collider other)
	{
		if (isAttack) {
			return;
		}
		if (other.tag == "Player") {
			isAttack = true;
			if (attack) {
				anim.SetTrigger ("play");
				effect.SetActive (true);
				Invoke ("checkHit", 0.2f);
				if (AppGame.app) {
					AppGame.app.sound.playMusic ("Dx");
				}
			}
			else {
				anim.SetTrigger ("play2");
			}
		}
	}

	void checkHit()
	{
		if (player) {
			Vector3 pos = player.transform.position - this.transform.position;
			// The box is relative to this object, with x between -2 and 5 and y between 0 and 6.
			// An offset of (3, 2) kills and (6, 2) does not.
			if (pos.x > -2 && pos.y > 0 && pos.x < 5 && pos.y < 6) {
				player.dead ();
			}
		}
	}
}
