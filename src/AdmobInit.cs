using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// The rewarded video. showType tells the listening screens which of them asked for it.
/// </summary>
public class AdmobInit : MonoBehaviour
{
	public enum ShowType { None, End }

	[HideInInspector]
	public ShowType showType;
	public RewardBasedVideoAd rewardedVideoAd;
	public string adUnitId;

	void Awake()
	{
		rewardedVideoAd = RewardBasedVideoAd.Instance;
	}

	public void RewardBasedVideoLoaded()
	{
		rewardedVideoAd.LoadAd(new AdRequest.Builder().Build(), adUnitId);
	}

	public void ShowRewardVideo()
	{
		if (rewardedVideoAd.IsLoaded())
			rewardedVideoAd.Show();
	}
}
