/*
 * Runs the end-of-run screen, which shows the distance, counts the run's gold up on screen and
 * offers a rewarded video that doubles the gold, or a share. render fills in the texts and raises
 * flags. Update then wires the ad handlers, polls whether the video has loaded, counts the gold up
 * once EndAnim reports playing, and applies ad results and saves. The ad callback changes only
 * game data and flags, and Update makes the screen changes and writes the file.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class End : MonoBehaviour
{

    public Text disTxt;
    public GameObject disPanel;
    public Text goldTxt;
    public GameObject goldPanel;

    public GameObject best;
    public GameObject playBtn;

    public ParticleSystem p1, p2, p3;


    private EndAnim anim;
    public GameObject jinbiEff;
    /// <summary>
    /// Set once the ad is shown, so later load events no longer bring the play button back; each
    /// new showing clears it.
    /// </summary>
    private bool hasPlayAds;
    private bool isPlayComlete;
    private bool isLoaded;
    private bool saveData;
    private void Awake()
    {
        p1.Stop();
        p2.Stop();
        p3.Stop();

    }

    void Start()
    {
        anim = disPanel.transform.parent.parent.GetComponent<EndAnim>();
    }
    private bool isRender;
    private bool isHideOpen;
    /// <summary>
    /// Gold still left to count up; the screen shows the run's gold minus this amount.
    /// </summary>
    private int currentGold;
    private bool isAddComplete;
    void Update()
    {
        if (isRender)
        {
            isRender = false;

            // OnDestroy drops this screen's handlers before they are added, and again when it is
            // hidden, so no render stacks them; the showType check filters calls meant for other
            // screens.
            AppGame.app.admobAds.showType = AdmobInit.ShowType.End;
            OnDestroy();
            AppGame.app.admobAds.rewardedVideoAd.OnAdRewarded += onAdmobRewardCompleted;
            AppGame.app.admobAds.rewardedVideoAd.OnAdLoaded += HandleOnAdLoadSucceeded;
            AppGame.app.admobAds.rewardedVideoAd.OnAdFailedToLoad += HandleAdLoadFailed;
            AppGame.app.admobAds.RewardBasedVideoLoaded();
            if (AppGame.app.admobAds.rewardedVideoAd.IsLoaded())
            {
                playBtn.SetActive(true);
                isLoaded = true;
            }
            else
            {
                playBtn.SetActive(false);
                isLoaded = false;
            }
            hasPlayAds = false;

        }
        // Asks for another load on every frame the video is not ready, so the button can still
        // appear later through HandleOnAdLoadSucceeded.
        if (!AppGame.app.admobAds.rewardedVideoAd.IsLoaded()) 
                 AppGame.app.admobAds.RewardBasedVideoLoaded();

        // Turning both panels off and on makes them pick up the new text and size; this repeats
        // every frame once isHideOpen is set.
        if (isHideOpen)
        {
            disPanel.SetActive(false);
            disPanel.SetActive(true);
            goldPanel.SetActive(false);
            goldPanel.SetActive(true);
        }

        if (isAddComplete)
        {
            isAddComplete = false;
            disPanel.transform.parent.parent.GetComponent<Animator>().SetBool("shark", false);
            jinbiEff.SetActive(false);

        }
        // Runs after a rewarded video: it shows double the run's gold and stops the count-up by
        // setting currentGold to zero.
        if (isPlayComlete)
        {
            isPlayComlete = false;
            playBtn.SetActive(false);
            goldTxt.text = (AppGame.app.data.player.gold*2).ToString();
            goldPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(goldTxt.preferredWidth * 0.88f, 0);

            currentGold = 0;
            isAddComplete = true;
            isHideOpen = true;

        }

        // Each frame removes 1% of the remainder, rounded up, so the remainder drops by at least
        // one and the count always ends; 250 goes to 247, then 244, and near the end it drops by
        // one per frame.
        if (currentGold > 0 && anim.isPlaying)
        {
            goldTxt.text = (AppGame.app.data.player.gold- currentGold).ToString();
            goldPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(goldTxt.preferredWidth * 0.88f, 0);
            currentGold = currentGold - Mathf.CeilToInt(currentGold * 0.01f);

            // At zero the full gold is shown, and isAddComplete stops the shaking and the coin
            // effect on the next frame.
            if (currentGold <= 0)
            {
                currentGold = 0;
                isAddComplete = true;
                goldTxt.text = (AppGame.app.data.player.gold - currentGold).ToString();
                goldPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(goldTxt.preferredWidth * 0.88f, 0);
            }
            isHideOpen = true;
        }

        // A loaded video shows the play button only while no ad has been played from this screen.
        if (isLoaded)
        {
            if (!hasPlayAds)
            {
                isLoaded = false;
                playBtn.SetActive(true);
            }
        }

        if (saveData)
        {
            string data = JsonUtility.ToJson(AppGame.app.data);
            DataBaseTool.WriteTXT(data, "DataBase.txt");

            saveData = false;
        }

 
    }
    private void OnDestroy()
    {
        AppGame.app.admobAds.rewardedVideoAd.OnAdRewarded -= onAdmobRewardCompleted;
        AppGame.app.admobAds.rewardedVideoAd.OnAdLoaded -= HandleOnAdLoadSucceeded;
        AppGame.app.admobAds.rewardedVideoAd.OnAdFailedToLoad -= HandleAdLoadFailed;
    }

    void render(Hashtable data)
    {

        disTxt.text = AppGame.app.data.player.dis.ToString("f1");
       

        disPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(disTxt.preferredWidth*0.88f, 60);
        // Starting the remainder at the full gold makes the count-up run from 0 to the run's gold.
        currentGold = AppGame.app.data.player.gold;
        if (currentGold > 0)
        {
            disPanel.transform.parent.parent.GetComponent<Animator>().SetBool("shark", true);
            jinbiEff.SetActive(true);
        }
        else
        {
            disPanel.transform.parent.parent.GetComponent<Animator>().SetBool("shark", false);
            jinbiEff.SetActive(false);
        }
        goldTxt.text = "0";
        goldPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(goldTxt.preferredWidth * 0.88f, 0);

        isHideOpen = true;

        // The comparison is strict, so a distance equal to the saved best does not show the best
        // badge.
        bool isBest = AppGame.app.data.player.dis > AppGame.app.data.achievement.bestDis;

        if (isBest)
            best.SetActive(true);
        else
            best.SetActive(false);

        isRender = true;
    }

    /// <summary>
    /// Adds the run's gold to the total a second time, which matches the doubled amount Update
    /// displays, then leaves the screen changes and the save to Update through flags.
    /// </summary>
    void onAdmobRewardCompleted(object sender, GoogleMobileAds.Api.Reward args)
    {
        if (AppGame.app.admobAds.showType != AdmobInit.ShowType.End)
            return;
        isPlayComlete = true;

        AppGame.app.data.playerData.adsCount++;
        AppGame.app.data.playerData.totalGold += AppGame.app.data.player.gold;
        AppGame.app.data.achievement.refreshAchivement(AppGame.app.data.player);
        saveData = true;
    }




    public void HandleOnAdLoadSucceeded(object sender, System.EventArgs args)
    {
        if (AppGame.app.admobAds.showType != AdmobInit.ShowType.End)
            return;
        isLoaded = true;
    }

    public void HandleAdLoadFailed(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
    {
        print("HandleRewardBasedVideoFailedToLoad event received with message: "
                            + args.Message);

    }
    /// <summary>
    /// Hides the button as the video starts; hasPlayAds keeps it hidden for the rest of this
    /// showing.
    /// </summary>
    public void Ads()
    {
        AppGame.app.admobAds.ShowRewardVideo();
        AppGame.app.sound.playSoundEffct("Click");
        hasPlayAds = true;
        isPlayComlete = false;
        playBtn.SetActive(false);
    }

    /// <summary>
    /// Sets restart before reloading Main, then shows the toolbar again if it exists.
    /// </summary>
    public void retry()
    {
        AppGame.app.restart = true;
        AppGame.app.ui.hide(UIConst.End);
        AppGame.app.scene.LoadScene("Main");
        AppGame.app.sound.playSoundEffct("Click");
        AppGame.app.sound.playMusic("BackGroundLoop");
        GameObject go = AppGame.app.ui.uiGo(UIConst.Toolbar);
        if (go == null) return;

        go.SetActive(true);
    }

    /// <summary>
    /// The result arrives in shareBack, and only a successful share raises the share count,
    /// refreshes achievements and saves at once.
    /// </summary>
    public void weixin()
    {
        TestShare.ssdk.shareHandler = shareBack;
        TestShare.shareWeixin();
        AppGame.app.sound.playSoundEffct("Click");
    }
    void shareBack(int reqID, cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, System.Collections.Hashtable data)
    {

        if (state == cn.sharesdk.unity3d.ResponseState.Success)
        {


            AppGame.app.data.playerData.shareCount++;
            AppGame.app.data.achievement.refreshAchivement(AppGame.app.data.player);

            string dataStr = JsonUtility.ToJson(AppGame.app.data);
            DataBaseTool.WriteTXT(dataStr, "DataBase.txt");

        }

    }



    /// <summary>
    /// Reloads Main with restart and isFirst both false and, unlike retry, leaves the toolbar as it
    /// is.
    /// </summary>
    public void home()
    {
        AppGame.app.isFirst = false;
        AppGame.app.restart = false;
        AppGame.app.ui.hide(UIConst.End);
        AppGame.app.scene.LoadScene("Main");
        AppGame.app.sound.playSoundEffct("Click");
    }
}
