/*
 * Fills one achievement row from a hashtable holding current, need, desc, id, award and taked, and
 * lets the player claim it once. render sets the blue or gold marker and the button state, then
 * flags Update to lay the text out again one frame later. takeAward marks the id as taken, adds
 * the reward to total gold, notifies listeners and writes all game data to DataBase.txt as JSON.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AchievementItem : MonoBehaviour {

	public Button btnTake;
	public GameObject arivedPanel;
	public GameObject awardPanel;
	public Text awardTxt;
	public GameObject blueBei;
	public GameObject goldBei;
	public int id;
	private int award;
	public delegate void OnTakeAwardDelegate();
	public event OnTakeAwardDelegate OnTakeAward;
	public Text txtDesc;
    private bool isRender;

	public void render (Hashtable data) {

		float current = float.Parse(data["current"].ToString ());
		txtDesc.text = HtmlText.sprintf(HtmlText.Format(data["desc"].ToString(),"FFFFFFFF",35),HtmlText.Format(current.ToString("f0") + "/" + data["need"].ToString(),"FFB478FF",35));
		id = int.Parse( data ["id"].ToString() );
		award = int.Parse( data ["award"].ToString() );
		// Awards of a thousand or more are shown in whole thousands by integer division, so 1500
		// shows "+1k".
		if (award >= 1000) {
			awardTxt.text = "+" + award/1000 + "k";
		} else {
			awardTxt.text = "+" + award + string.Empty;
		}

		awardPanel.GetComponent<RectTransform> ().sizeDelta = new Vector2(awardTxt.preferredWidth * 0.8f,53);

		// Progress is rounded to a whole number before the comparison, so current 9.6 against need
		// 10 counts as reached.
		bool isTag = int.Parse(current.ToString("f0")) >= int.Parse( data ["need"].ToString() );
		bool isTaked = int.Parse( data["taked"].ToString() ) == 1;

		if (isTag) {
			blueBei.SetActive (false);
			goldBei.SetActive (true);
		} else {
			blueBei.SetActive (true);
			goldBei.SetActive (false);
		}

		if (isTag) {
			if (isTaked) {
				btnTake.gameObject.SetActive (false);
				arivedPanel.SetActive (true);
			} else {
				btnTake.gameObject.SetActive (true);
				btnTake.interactable = true;
				arivedPanel.SetActive (false);
			}
		} else {
			btnTake.gameObject.SetActive (true);
			btnTake.interactable = false;
			arivedPanel.SetActive (false);
		}

        isRender = true;
	}
    private void Update()
    {
        if (isRender)
        {
            // Disabling and re-enabling the layout group makes it arrange the row again once the
            // new text is in place.
            isRender = false;
            txtDesc.transform.parent.GetComponent<HorizontalLayoutGroup>().enabled = false;
            txtDesc.transform.parent.GetComponent<HorizontalLayoutGroup>().enabled = true;
        }
    }

    public void takeAward()
    {

        AppGame.app.data.achievement.takeList[id] = 1;
        AppGame.app.data.playerData.totalGold += award;


        btnTake.gameObject.SetActive (false);
		arivedPanel.SetActive (true);
		if (OnTakeAward != null) {
			OnTakeAward.Invoke ();
		}

        // The save comes after the event, so any change a handler makes to the game data is
        // included in the file.
        string data = JsonUtility.ToJson(AppGame.app.data);
        DataBaseTool.WriteTXT(data, "DataBase.txt");
    }


}
