/*
 * Kills the assigned ghost when any collider tagged Player enters this trigger.
 */
using UnityEngine;

public class DogEat : MonoBehaviour {

	public Ghost ghost;

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") {
			ghost.dead ();
		}
	}

}
