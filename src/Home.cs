/*
 * Runs the home screen. It shows the best distance, opens other screens by hiding itself, toggles
 * the settings panel and the music and sound settings, and raises OnStart when play is pressed.
 * render fills in the best distance and sets FixedUpdate to refresh the text panel over five
 * physics steps.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Home : MonoBehaviour {
    public GameObject textPanel;

    public Text txtBest;
    public GameObject setPanel;

    public GameObject openMusicBtn;
    public GameObject openSoundBtn;
    public GameObject closeMusicBtn;
    public GameObject closeSoundBtn;
    public GameObject checkBtn;

    public delegate void OnStartDelegate();
    public event OnStartDelegate OnStart;

    void render(Hashtable data)
    {
        txtBest.text = AppGame.app.data.achievement.bestDis.ToString("f1") + string.Empty;

        textPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(txtBest.preferredWidth*0.88f, 10);

        // Five steps of toggling follow, and calling render again restarts the count.
        renderSteps = 5;
        setPanel.SetActive(false);
        checkBtn.SetActive(true);
        renderSetPanel();
    }
    int renderSteps;
    private void FixedUpdate()
    {
        if (renderSteps > 0)
        {
            //--手机bug，显示有延迟，必须两帧间隔重新刷新
            textPanel.transform.parent.gameObject.SetActive(false);
            textPanel.transform.parent.gameObject.SetActive(true);
            renderSteps--;
        }
    }
    /// <summary>
    /// Opens the achievement screen and deactivates the home object; the treasure and check
    /// handlers follow the same pattern.
    /// </summary>
    public void clickAchievement()
    {
        AppGame.app.ui.show(UIConst.Achievement);
        GameObject go = AppGame.app.ui.uiGo(UIConst.Home);
        go.SetActive(false);
        AppGame.app.sound.playSoundEffct("Click");
    }

	public void clickBaobei()
	{
		AppGame.app.ui.show(UIConst.Treasure);
		GameObject go = AppGame.app.ui.uiGo(UIConst.Home);
		go.SetActive(false);
		AppGame.app.sound.playSoundEffct("Click");
	}
    public void clickSet()
    {
        // The check button is shown only while the settings panel is closed.
        setPanel.SetActive(!setPanel.activeSelf);
        checkBtn.SetActive(!setPanel.activeSelf);

        AppGame.app.sound.playSoundEffct("Click");
    }
    public void clickCheck()
    {
        AppGame.app.ui.show(UIConst.Check);
        GameObject go = AppGame.app.ui.uiGo(UIConst.Home);
        go.SetActive(false);
        AppGame.app.sound.playSoundEffct("Click");
    }
    public void clickMusic()
    {
        // The flag is flipped before musicOpenOrClose receives it, and the panel is redrawn to
        // match.
        AppGame.app.sound.musicEnabled = !AppGame.app.sound.musicEnabled;
        AppGame.app.sound.playSoundEffct("Select");
        AppGame.app.sound.musicOpenOrClose(AppGame.app.sound.musicEnabled);
        renderSetPanel();
    }

    public void clickSoundEffect()
    {
        AppGame.app.sound.soundEffctEnabled = !AppGame.app.sound.soundEffctEnabled;
        AppGame.app.sound.playSoundEffct("Select");
        renderSetPanel();
    }

    /// <summary>
    /// Each setting shows its open button while it is off and its close button while it is on,
    /// never both.
    /// </summary>
    void renderSetPanel()
    {
        openMusicBtn.SetActive(!AppGame.app.sound.musicEnabled);
        closeMusicBtn.SetActive(AppGame.app.sound.musicEnabled);

        openSoundBtn.SetActive(!AppGame.app.sound.soundEffctEnabled);
        closeSoundBtn.SetActive(AppGame.app.sound.soundEffctEnabled);
    }

    public void clickStart()
    {
        AppGame.app.sound.playSoundEffct("Click");
        // With no subscribers, pressing start only plays the click sound.
        if (OnStart != null)
            OnStart.Invoke();
    }

   
}
