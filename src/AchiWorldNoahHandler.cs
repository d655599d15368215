/*
 * Receives the SDK's events on the Unity side as a subclass of NoahHandler. Awake, OnDestroy,
 * On15minutes, each On... event method and the two view-controller methods all pass straight
 * through to the base implementation with the same argument. Only OnApplicationPause adds its own
 * behaviour: it closes the banner and suspends the SDK on pause, and on resume it calls Resume
 * without reconnecting. Because these methods are declared without override, each one hides the
 * base member, and Unity reaches Awake, OnApplicationPause and OnDestroy by name on this
 * component.
 */
using UnityEngine;
using NoahUnity;

public class AchiWorldNoahHandler : NoahHandler
{

    public void Awake()
    {
        // Calling base.Awake keeps the NoahHandler setup that this method would otherwise hide.
        base.Awake();
    }


    // Use this for initialization
    public void Start()
    {
    }

    public void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            Noah.Instance.CloseBanner();
            Noah.Instance.Suspend();
        }
        else
        {
            Noah.Instance.Resume();
        }
    }

    public void OnDestroy()
    {
        base.OnDestroy();
    }

    public void On15minutes()
    {
        base.On15minutes();
    }


    public void OnCommit(string arg)
    {
        base.OnCommit(arg);
    }

    public void OnConnect(string arg)
    {
        base.OnConnect(arg);
    }

    public void OnDelete(string arg)
    {
        base.OnDelete(arg);
    }

    public void OnGetPoint(string arg)
    {
        base.OnGetPoint(arg);
    }

    public void OnGUID(string arg)
    {
        base.OnGUID(arg);
    }

    public void OnPurchased(string arg)
    {
        base.OnPurchased(arg);
    }

    public void OnUsedPoint(string arg)
    {
        base.OnUsedPoint(arg);
    }

    public void OnBannerView(string arg)
    {
        base.OnBannerView(arg);
    }


    public void OnReview(string arg)
    {
        base.OnReview(arg);     
    }

    public void OnRewardView(string arg)
    {
        base.OnRewardView(arg);        
    }

    public void OnOffer(string arg)
    {
        base.OnOffer(arg);

    }

    public void OnShop(string arg)
    {
        base.OnShop(arg);
    }


    public void NoahBannerWallViewControllerDidFnish(string arg)
    {
        base.NoahBannerWallViewControllerDidFnish(arg);
    }

    public void NoahOfferViewControllerDidDisappear(string arg)
    {
        base.NoahOfferViewControllerDidDisappear(arg);
    }
}
