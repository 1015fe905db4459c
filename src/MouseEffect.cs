using UnityEngine;

/// <summary>
/// The pointer during a run: follows it while pressed and steers the ghost; each new press speeds
/// the ghost up one level.
/// </summary>
public class MouseEffect : MonoBehaviour {

	public Ghost ghost;
	public DramaManage drama;

	void Update () {
		if (ghost == null) {
			return;
		}
		ghost.isPress = Input.GetMouseButton (0);
		if (!ghost.isPress) {
			return;
		}
		Vector3 p = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		transform.position = new Vector3 (p.x, p.y, transform.position.z);
		ghost.pressH = p.y;
		if (Input.GetMouseButtonDown (0)) {
			ghost.SpeedUp ();
			if (drama.toolbar) {
				drama.toolbar.renderSpeedEff ();
			}
		}
	}
}
