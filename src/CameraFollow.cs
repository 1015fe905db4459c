/*
 * Makes its object follow the player's x each LateUpdate, keeping its own y and z. It does nothing
 * once player is null.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public Transform player;

	void LateUpdate () {
		if (player == null) {
			return;
		}
		transform.position = new Vector3 (player.position.x, transform.position.y, transform.position.z);
	}
}
