/*
 * Pulls the player toward this object. Every physics step, if the player is within its attractDis
 * of this point taken at the player's z, it sets isAttract and attractP on the player, and it
 * never clears isAttract itself.
 */
using UnityEngine;

public class Fo : MonoBehaviour {

	Ghost player;

	// Use this for initialization
	void Start () {
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (player == null) {
			return;
		}
		this.player = player.GetComponent<Ghost> ();
	}

	void FixedUpdate()
	{
		if (player == null) {
			return;
		}
		Vector3 point = new Vector3 (this.transform.position.x, this.transform.position.y, player.transform.position.z);
		if ((player.transform.position - point).magnitude < player.attractDis) {
			player.isAttract = true;
			player.attractP = point;
		}
	}
}
