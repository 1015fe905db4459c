/*
 * Returns from the check screen to the home screen with a select sound; its render ignores its
 * data.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Check : MonoBehaviour {
	public void back()
    {
        AppGame.app.ui.hide(UIConst.Check);
        AppGame.app.ui.show(UIConst.Home);
        AppGame.app.sound.playSoundEffct("Select");
    }

    void render(Hashtable data)
    {
    }
}
