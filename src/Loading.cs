/*
 * Drives a progress slider, set to zero on Start and updated through RenderUi.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

    public Slider slid;

    // Use this for initialization
    void Start()
    {
        RenderUi(0);
    }

    public void RenderUi(float progress)
    {
        slid.value = progress;
    }

}
