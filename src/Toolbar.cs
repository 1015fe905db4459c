/*
 * Runs the in-game heads-up display: the distance, a speed slider, the gap to laotou, and the
 * pause, resume, retry and home buttons. Callers pass values in through renderDis and
 * renderGuangsu. Update copies them to the screen only on every tenth frame, and it swaps the
 * pause and play buttons one frame after stop or play sets isChange. Pausing sets Time.timeScale
 * to zero, and every other button sets it back to one before acting.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Toolbar : MonoBehaviour
{
    public Text disTxt;
    public GameObject disPanel;
    private RectTransform disPanelRect;

    public Slider speed;
    public GameObject speedMax;
    public ParticleSystem speedEff;
    public GameObject speedHand;
    public GameObject hand;
    public GameObject laotou;
    private RectTransform laotouRect;
    public Text laotouTxt;
    public Button btnStop;
    public GameObject btnPlay;

    // Use this for initialization
    void Start()
    {
        renderBtn();
        // hand is destroyed after three seconds, and the laotou group stays hidden until Update
        // decides to show it.
        GameObject.DestroyObject(hand, 3);
        laotou.transform.parent.gameObject.SetActive(false);
        disPanelRect = disPanel.GetComponent<RectTransform>();
        laotouRect = laotou.GetComponent<RectTransform>();
    }

    private bool isStop = false;
    private bool isChange = false;

    private float laotouDiffDis;
    private bool lightAttack;

    private float ghostDis;
    private float ghostSpeed;

    private bool isRender;

    // Update is called once per frame
    void Update()
    {
       
        if (isRender)
        {
            // Values from renderDis wait here for a frame count divisible by ten, so only the
            // latest of them is drawn.
            if (Time.frameCount % 10 == 0)
            {
                disTxt.text = ghostDis.ToString("f1");
                disPanelRect.sizeDelta = new Vector2(disTxt.preferredWidth * 0.88f, 10);
                speed.value = ghostSpeed;
                if (ghostSpeed >= 1)
                    speedMax.SetActive(true);
                else
                    speedMax.SetActive(false);
                disPanel.transform.parent.gameObject.SetActive(false);
                disPanel.transform.parent.gameObject.SetActive(true);

                // The gap is recomputed from player data. With dis 120 and laotouDis 105 it is 15,
                // which is over 9, so the group shows with the text 15.0 unless lightAttack is
                // set.
                laotouDiffDis = AppGame.app.data.player.dis - AppGame.app.data.player.laotouDis;
                if (laotouDiffDis > 9 && !lightAttack)
                {
                    laotou.transform.parent.gameObject.SetActive(false);
                    laotou.transform.parent.gameObject.SetActive(true);
                }


                // The absolute value keeps the text positive when laotouDis is ahead.
                laotouTxt.text = Mathf.Abs(laotouDiffDis).ToString("f1");
                laotouRect.sizeDelta = new Vector2(laotouTxt.preferredWidth * 0.88f, 10);

                if (laotouDiffDis > 9 && !lightAttack)
                    laotou.transform.parent.gameObject.SetActive(true);
                else
                    laotou.transform.parent.gameObject.SetActive(false);
                isRender = false;
            }
           
        }

        if (isChange)
        {
            renderBtn();
            isChange = false;
        }
    }

    void render(Hashtable data)
    {

    }

    public void renderSpeedEff()
    {
        speedEff.Play();
    }

    public void renderDis( float dis ,float speedP ){
        ghostDis = dis;
        ghostSpeed = speedP;
        isRender = true;
    }

    public void renderBossDis()
    {
        laotouDiffDis = AppGame.app.data.player.dis - AppGame.app.data.player.laotouDis;
    }


    public void renderGuangsu(bool islight)
    {
        lightAttack = islight;
    }

    void renderBtn()
    {
        btnStop.gameObject.SetActive(!isStop);
        btnPlay.gameObject.SetActive(isStop);
    }

    public void stop()
    {
        // Time.timeScale is global, but Update still runs at zero scale, so the button swap
        // through isChange still happens while the game is paused.
        Time.timeScale = 0;
        isStop = true;
        isChange = true;
        AppGame.app.sound.playSoundEffct("Select");
    }

    public void play()
    {
        Time.timeScale = 1.0f;
        isStop = false;
        isChange = true;
        AppGame.app.sound.playSoundEffct("Select");
    }

    /// <summary>
    /// Restoring timeScale before loading the scene keeps the reloaded game from starting paused.
    /// </summary>
    public void retry()
    {
        Time.timeScale = 1.0f;
        isStop = false;
        isChange = true;
        AppGame.app.restart = true;
        AppGame.app.scene.LoadScene("Main");
        AppGame.app.sound.playSoundEffct("Click");

        GameObject go = AppGame.app.ui.uiGo(UIConst.Toolbar);
        if (go == null) return;

        go.SetActive(true);
    }

    /// <summary>
    /// Works like retry, but reloads Main with restart and isFirst cleared.
    /// </summary>
    public void home()
    {
        Time.timeScale = 1.0f;
        isStop = false;
        isChange = true;
        AppGame.app.isFirst = false;
        AppGame.app.restart = false;
        AppGame.app.scene.LoadScene("Main");
        AppGame.app.sound.playSoundEffct("Click");
        GameObject go = AppGame.app.ui.uiGo(UIConst.Toolbar);
        if (go == null) return;

        go.SetActive(true);
    }
}
