using System.Collections;
using cn.sharesdk.unity3d;
using UnityEngine;

/// <summary>
/// Shares the game to WeChat through the ShareSDK component beside it; the caller sets
/// ssdk.shareHandler for the answer.
/// </summary>
public class TestShare : MonoBehaviour
{
	public static ShareSDK ssdk;

	void Awake()
	{
		ssdk = GetComponent<ShareSDK>();
	}

	public static void shareWeixin()
	{
		Hashtable content = new Hashtable();
		content["title"] = "Run, little ghost!";
		content["text"] = "I flew " + AppGame.app.data.achievement.bestDis.ToString("f1") + " from the old man and his dog.";
		ssdk.ShareContent(PlatformType.WeChat, content);
	}
}
