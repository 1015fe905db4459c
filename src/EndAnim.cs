/*
 * A flag that End polls before it starts counting up the gold.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndAnim : MonoBehaviour {
    public bool isPlaying;
	public void startPlay()
    {
        isPlaying = true;
    }

}
