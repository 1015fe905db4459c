/*
 * Fades a sprite to 30% alpha while the player, boss or dog is within dis of it along x, and back
 * to full alpha otherwise. Start finds them by tag and disables this component when no Player
 * exists.
 */
using UnityEngine;

public class Door : MonoBehaviour {

	public SpriteRenderer render;
	public float dis;

	Transform player;
	Transform boss;
	Dog dog;
	bool hide;

	// Use this for initialization
	void Start () {
		GameObject go = GameObject.FindGameObjectWithTag ("Player");
		if (go == null) {
			this.enabled = false;
			return;
		}
		this.player = go.transform;

		go = GameObject.FindGameObjectWithTag ("Boss");
		this.boss = go.transform;
		go = GameObject.FindGameObjectWithTag ("Dog");
		this.dog = go == null ? null : go.GetComponent<Dog> ();
	}
	
	// Update is called once per frame
	void Update () {
		hide = false;
		// Any one of the three in range is enough, and missing ones are skipped.
		if (this.player && Mathf.Abs (this.player.position.x - this.transform.position.x) < dis) {
			hide = true;
		}
		else if (this.boss && Mathf.Abs (this.boss.position.x - this.transform.position.x) < dis) {
			hide = true;
		}
		else if (this.dog && Mathf.Abs (this.dog.posX - this.transform.position.x) < dis) {
			hide = true;
		}

		var endColor = hide ? new Color (1, 1, 1, 0.3f) : new Color (1, 1, 1, 1f);
		if (!render.material.color.Equals (endColor)) {
			// Closes deltaTime × 4 of the remaining color gap each frame, e.g. 4% at 0.01 s per
			// frame, easing rather than snapping.
			render.material.color = Color.Lerp (render.material.color, endColor, Time.deltaTime * 4f);
		}
	}
}
