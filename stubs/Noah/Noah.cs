// Stand-in for the NOAH ad/offer SDK (NoahUnity): a service that is up. Every call answers its callback at
// once with a Hashtable holding "result" (the ResultState as int); Commit also returns its "action_id".
// Connecting keeps it connected; the banner and the offer wall print what they were asked.
using System;
using System.Collections;
using UnityEngine;

namespace NoahUnity
{
	public class Noah
	{
		public enum ResultState { SUCCESS, CONNECTED, RECONNECTED, NOT_SUPPORT_DEVICE, SHOW_BANNER, SHOW_OFFER, NOT_COMMITED, NO_PRESENT, CLIENT_ERROR, Complete, Close }
		public enum BannerSize { STANDARD, WIDE_X, WideBanner728x90PX_Tablet }
		public enum BannerEffect { SLIDE_IN, Translation }
		public enum Orientation { LANDSCAPE, PORTRAIT }

		public static Noah Instance { get; } = new Noah();
		bool connected;

		public static ResultState ConvertResultState(int code)
		{
			return (ResultState)code;
		}

		static Hashtable Result(ResultState state)
		{
			return new Hashtable { { "result", (int)state } };
		}

		public void SetDebugMode(bool debug) {}
		public void Suspend() {}
		public void Resume() {}
		public void CloseBanner() {}
		public void SetBannerEffect(BannerEffect effect) {}
		public void SetOfferWebViewOrientation(Orientation orientation) {}

		public bool IsConnecting()
		{
			return connected;
		}

		public void Connect(string consumerKey, string secretKey, NoahPlugin.ConnectCallback callback)
		{
			connected = true;
			callback?.Invoke(Result(ResultState.CONNECTED));
		}

		public void Connect(string consumerKey, string secretKey, string actionId, NoahPlugin.ConnectCallback callback, NoahPlugin.CommitCallback commitCallback)
		{
			Connect(consumerKey, secretKey, callback);
			Commit(actionId, commitCallback);
		}

		public void SetGUID(string guid, NoahPlugin.GUIDCallback callback)
		{
			callback?.Invoke(Result(ResultState.SUCCESS));
		}

		public void Commit(string actionId, NoahPlugin.CommitCallback callback)
		{
			Hashtable result = Result(ResultState.Complete);
			result["action_id"] = actionId;
			callback?.Invoke(result);
		}

		public Vector2 GetBannerSize(BannerSize size)
		{
			return size == BannerSize.STANDARD ? new Vector2(320, 50) : size == BannerSize.WIDE_X ? new Vector2(640, 100) : new Vector2(728, 90);
		}

		public void ShowBannerView(BannerSize size, float x, float y, NoahPlugin.ShowBannerViewCallback callback)
		{
			Console.WriteLine("Noah: banner " + size);
			callback?.Invoke(Result(ResultState.SHOW_BANNER));
		}

		public bool GetOfferFlag()
		{
			return true;
		}

		public int GetRewardNum()
		{
			return 0;
		}

		public void ShowRewardView(int x, int y, NoahPlugin.ShowRewardViewCallback callback)
		{
			callback?.Invoke(Result(ResultState.SUCCESS));
		}

		public void OfferGlobalOrientation(string guid, NoahPlugin.OfferCallback callback)
		{
			Console.WriteLine("Noah: offer wall for " + guid);
			callback?.Invoke(Result(ResultState.SHOW_OFFER));
		}
	}

	public class NoahPlugin
	{
		public delegate void ConnectCallback(Hashtable result);
		public delegate void GUIDCallback(Hashtable result);
		public delegate void OfferCallback(Hashtable result);
		public delegate void ShowBannerViewCallback(Hashtable result);
		public delegate void CommitCallback(Hashtable result);
		public delegate void ShowRewardViewCallback(Hashtable result);
	}

	public class NoahHandler : MonoBehaviour
	{
		public static string consumer_key = "YOUR_NOAH_CONSUMER_KEY";
		public static string secret_key = "YOUR_NOAH_SECRET_KEY";
		public static string action_id = "YOUR_NOAH_ACTION_ID";
		public static string action_id_cpe = "YOUR_NOAH_ACTION_ID_CPE";
		public static bool NoahDebug;

		public virtual void Awake() {}
		public virtual void OnDestroy() {}
		public virtual void On15minutes() {}
		public virtual void OnCommit(string arg) {}
		public virtual void OnConnect(string arg) {}
		public virtual void OnDelete(string arg) {}
		public virtual void OnGetPoint(string arg) {}
		public virtual void OnGUID(string arg) {}
		public virtual void OnPurchased(string arg) {}
		public virtual void OnUsedPoint(string arg) {}
		public virtual void OnBannerView(string arg) {}
		public virtual void OnReview(string arg) {}
		public virtual void OnRewardView(string arg) {}
		public virtual void OnOffer(string arg) {}
		public virtual void OnShop(string arg) {}
		public virtual void NoahBannerWallViewControllerDidFnish(string arg) {}
		public virtual void NoahOfferViewControllerDidDisappear(string arg) {}
	}
}
