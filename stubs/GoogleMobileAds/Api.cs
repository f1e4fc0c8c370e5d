// Stand-in for the Google Mobile Ads SDK (not the SDK itself): no network and no ads. A load makes
// the ad loaded at once and raises its events; a show plays nothing and raises the events that a
// watched ad would.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        // Host side: the app id the game started the SDK with.
        public static string appId;
        // Host side: while set, every load fails, as with no network.
        public static bool offline;

        public static void Initialize(string appId)
        {
            MobileAds.appId = appId;
        }

        // Host side: a fresh SDK, as on a new start of the app.
        public static void Reset()
        {
            appId = null;
            offline = false;
            RewardBasedVideoAd.Instance = new RewardBasedVideoAd();
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    // What the three kinds of ad share here.
    public class Ad
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        // Never raised: no ad here is clicked.
#pragma warning disable CS0067
        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore CS0067
        private bool cargado;

        public void LoadAd(AdRequest request)
        {
            cargado = !MobileAds.offline;
            if (cargado)
            {
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Network Error" });
            }
        }

        public bool IsLoaded()
        {
            return cargado;
        }

        public void Show()
        {
            if (cargado)
            {
                cargado = false;
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                Watch();
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Destroy()
        {
            cargado = false;
        }

        protected virtual void Watch()
        {
        }
    }

    public class BannerView : Ad
    {
        // Host side: where the banner stands.
        public readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.position = position;
        }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId)
        {
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        internal RewardBasedVideoAd()
        {
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            LoadAd(request);
        }

        protected override void Watch()
        {
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
        }
    }
}
