/*
 * Shows a title and a message from a hashtable and destroys its own object when confirmed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Alert : MonoBehaviour {

	public Text title;
	public Text content;

	public void render(Hashtable data) {
		title.text = (string)data["title"];
		content.text = (string)data["content"];
	}

	public void clickSure() {
		UnityEngine.Object.Destroy (this.gameObject);
	}
}
