// Stand-in for ShareSDK (cn.sharesdk.unity3d): nothing leaves the device; a share answers Success
// for the platform asked, through shareHandler.
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
	public enum ResponseState { Success, Fail, Cancel }

	public enum PlatformType { WeChat }

	public class ShareSDK : MonoBehaviour
	{
		public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);
		public EventHandler shareHandler;
		int reqID;

		/// <summary>Shares the content (title, text, url) to the platform; the answer comes to shareHandler.</summary>
		public int ShareContent(PlatformType platform, Hashtable content)
		{
			reqID++;
			shareHandler?.Invoke(reqID, ResponseState.Success, platform, content);
			return reqID;
		}
	}
}
