/*
 * Loads and shows a rewarded video through the single shared RewardBasedVideoAd instance. Start
 * loads the first video. Closing a video or granting a reward loads another through
 * cargarIncentivado. Every handler logs its event and calls actualizarEstado, which queries
 * IsLoaded. mostrarVídeoIncentivado shows the video only once it is loaded, and OnDestroy detaches
 * the handlers from the instance.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class IncentivadoController : MonoBehaviour
{
    /// <summary>
    /// Holds RewardBasedVideoAd.Instance, which is the same object every time it is read, so every
    /// controller shares it.
    /// </summary>
    private static RewardBasedVideoAd rewardBasedVideo;

    // Start is called before the first frame update
    void Start()
    {
        cargarIncentivado();
        actualizarEstado();
    }

    private void cargarIncentivado()
    {

        Debug.Log("aaa: cargarIncentivado();");
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Uses AdmobController's Android unit id whatever the platform.
        string adUnitId = AdmobController.INCENTIVADO_ANDROID;

        // Removing the handlers before adding them keeps exactly one copy attached.
        // cargarIncentivado runs repeatedly (from Start, on close and on reward), and without this
        // each event would fire its handler once per earlier call.
        rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted -= HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;

        // Called when an ad request has successfully loaded.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

        AdRequest request = new AdRequest.Builder().Build();

        // The unit id goes to LoadAd, not to the singleton, so the same instance can load any
        // unit.
        rewardBasedVideo.LoadAd(request, adUnitId);

        actualizarEstado();
    }

    void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        print("aaa: HandleRewardBasedVideoLoaded event received");
        actualizarEstado();
    }

    void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print(
            "aaa: HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
        actualizarEstado();
    }
    void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        print("aaa: HandleRewardBasedVideoOpened event received");
        actualizarEstado();
    }

    void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        print("aaa: HandleRewardBasedVideoStarted event received");
        actualizarEstado();
    }

    void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        print("aaa: HandleRewardBasedVideoClosed event received");
        // After a video that paid a reward, this is the second reload, because darRecompensa
        // already called cargarIncentivado.
        cargarIncentivado();  //Preparamos un vídeo incentivado nuevo.
        actualizarEstado();
    }

    void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // darRecompensa only reloads, so the reward type and amount are just logged below.
        darRecompensa();
     
        string type = args.Type;
        double amount = args.Amount;
        print("aaa: HandleRewardBasedVideoRewarded event received for " + amount.ToString() + " " + type);

        actualizarEstado();
    }

    void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        print("aaa: HandleRewardBasedVideoLeftApplication event received");
        actualizarEstado();
    }

    // The singleton outlives the scene, so a destroyed controller takes its handlers off it.
    void OnDestroy()
    {
        RewardBasedVideoAd.Instance.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        RewardBasedVideoAd.Instance.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
        RewardBasedVideoAd.Instance.OnAdOpening -= HandleRewardBasedVideoOpened;
        RewardBasedVideoAd.Instance.OnAdStarted -= HandleRewardBasedVideoStarted;
        RewardBasedVideoAd.Instance.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        RewardBasedVideoAd.Instance.OnAdClosed -= HandleRewardBasedVideoClosed;
        RewardBasedVideoAd.Instance.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
    }

    public void actualizarEstado()
    {
        rewardBasedVideo.IsLoaded();
    }

    public void darRecompensa()
    {
        cargarIncentivado();
    }
    /// <summary>
    /// If no video is loaded, the call does nothing and shows nothing.
    /// </summary>
    public void mostrarVídeoIncentivado()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }
}
