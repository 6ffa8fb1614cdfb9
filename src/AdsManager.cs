/*
 * Keeps one persistent MonoBehaviour that loads and shows AdMob banners, interstitials and
 * rewarded videos, shows Unity Ads, raises Facebook ad requests as PlayerPrefs flags, and sends
 * Firebase Analytics events. Awake normalizes the "Removeads" preference and claims the singleton
 * slot. Start then initializes AdMob, preloads and hides every banner, loads the interstitial and
 * rewarded video, initializes Unity Ads, and starts the Firebase dependency check. Every
 * non-rewarded show path checks "Removeads" first, while hide paths never do. Closing an
 * interstitial or rewarded video, or failing to load one, triggers a fresh request, so one of each
 * is kept loading in the background.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using Firebase;


public class AdsManager : MonoBehaviour

{
    /// <summary>
    /// Set by the first Awake or by the Instance getter; any later copy found in a scene destroys
    /// its own GameObject.
    /// </summary>
    private static AdsManager _instance;


    

    /// <summary>
    /// Gates the Firebase messages and the logging of an exception from the Firebase try in Start;
    /// the ad handlers print regardless of it.
    /// </summary>
    public bool isDebugLog = false;

    /// <summary>
    /// Passed to MobileAds.Initialize in Start, but overwritten with a fixed id when Test_Ads is
    /// set, so the inspector value only counts with Test_Ads off.
    /// </summary>
    public string Admob_app_Id = "";


    //----------------Admob Variable
    [SerializeField]
    string AdmobBanner = "";
    [SerializeField]
    string AdmobInterital = "";
    [SerializeField]
    string AdmobRewardedVideo = "";

    /// <summary>
    /// Three standard banners at top, top-left and top-right, each built once in Start and toggled
    /// by its own show/hide pair.
    /// </summary>
    BannerView bannerView;
    BannerView bannerView1;
    BannerView bannerView2;


    /// <summary>
    /// Medium rectangle placed by coordinates instead of by an AdPosition.
    /// </summary>
    BannerView bannerViewMedium;


    /// <summary>
    /// Replaced by a new object after each close or load failure, through
    /// InitializeAdmobInterstitial.
    /// </summary>
    private InterstitialAd interstitial;

    //----------------

    //----------------Unity Variable
    [SerializeField]
    string UnityID = "";
    //----------------
    public bool Test_Ads=true;


    /// <summary>
    /// Null until the first RequestRewardBasedVideo, which uses that null as the signal to attach
    /// the event handlers.
    /// </summary>
    RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// Starts as unavailable and is overwritten by the Firebase dependency check, which finishes
    /// after Start has returned.
    /// </summary>
    DependencyStatus dependencyStatus = DependencyStatus.UnavailableOther;
    //----------------------------------------
    public static AdsManager Instance
    {
        get
        {
            // Covers access before this object's own Awake has run; it finds the scene's instance
            // and marks it persistent itself.
            if (_instance == null)
            {

                _instance = FindObjectOfType<AdsManager>();

                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }
    //---------------------
    void Awake()
    {

        // GetInt returns 0 for a missing key, so a first launch stores 0, and any stored value
        // other than 1 is reset to 0. Since the show methods test for exactly 0, only 1 means ads
        // are removed: a stray stored 2 would become 0 and ads would show again.
        if (PlayerPrefs.GetInt("Removeads") != 1)
        {
            PlayerPrefs.SetInt("Removeads",0);
            PlayerPrefs.Save();
        }

        // Reset to 0 on every Awake; nothing in this class reads it.
        PlayerPrefs.SetInt("admobclosed", 0);
        PlayerPrefs.Save();




        // The preference writes above run before this check, so a duplicate that is about to
        // destroy itself still performs them.
        if (_instance == null)
        {
            //If I am the first instance, make me the Singleton
            _instance = this;
            // Called with the component, this keeps the whole root GameObject alive across scene
            // loads.
            DontDestroyOnLoad(this);
        }

        else
        {
            //If a Singleton already exists and you find
            //another reference in scene, destroy it!
            if (this != _instance)
                Destroy(this.gameObject);

        }
    }


    //---------------------
    public void Start()
    {
        // All ad setup shares one try, so an exception in any step is logged and every step after
        // it is skipped; Firebase has its own try below so it still starts.
        try
        {
           


            if (Test_Ads)
            {
                Admob_app_Id = "ca-app-pub-3940256099942544~3347511713";
            }

            MobileAds.Initialize(Admob_app_Id);
            InitializeBanner();
            InitializeBanner1();
            InitializeBanner2();
            InitializeBannerMedium();
            InitializeAdmobInterstitial();
            RequestRewardBasedVideo();
            InitializeUnityadd();
            

        }



        catch (Exception e)
        {
            Debug.LogException(e, this);
        }

        try
        {
            // Only starting the check happens inside this try; its continuation runs later, after
            // Start has returned, so exceptions raised there are not caught here.
            FireBaseInitilization();

        }

        catch (Exception e)
        {
            if (isDebugLog)
            {
                Debug.Log("Exception Generated" + e);
            }
            
        }

    }



    //-----------------Rewarded Video
    public void RequestRewardBasedVideo()
    {
        try
        {
            // The SDK exposes one shared rewarded object, so handlers are attached only on the
            // first call; without this guard every reload after a close or failure would add
            // another set and each event would fire repeatedly.
            if (this.rewardBasedVideo == null)
            {
                this.rewardBasedVideo = RewardBasedVideoAd.Instance;

                // Called when an ad request has successfully loaded.
                this.rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
                // Called when an ad request failed to load.
                this.rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
                // Called when an ad is shown.
                this.rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
                // Called when the ad starts to play.
                this.rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
                // Called when the user should be rewarded for watching a video.
                this.rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
                // Called when the ad is closed.
                this.rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
                // Called when the ad click caused the user to leave the application.
                this.rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
            }


            // The fixed id is written into the field itself, so it stays in place for every later
            // reload in the session.
            if (Test_Ads)
            {
                AdmobRewardedVideo = "ca-app-pub-3940256099942544/5224354917";
            }








            AdRequest request = new AdRequest.Builder().Build();

            this.rewardBasedVideo.LoadAd(request, this.AdmobRewardedVideo);
        }
        catch (Exception e)
        {
            Debug.LogException(e, this);
        }
    }

    /// <summary>
    /// Does not consult "Removeads", so rewarded videos stay available after ads are removed.
    /// </summary>
    public void UserOptToWatchAd()
    {
        try
        {
            print("Jordan ShowRewardedVideo");

            // When nothing is loaded this only starts a load and shows nothing; the caller has to
            // try again once HandleRewardBasedVideoLoaded has fired.
            if (rewardBasedVideo.IsLoaded())
            {
                rewardBasedVideo.Show();



            }

            else
            {
                RequestRewardBasedVideo();
            }

        }
        catch (Exception e)
        {
            Debug.LogException(e, this);
        }

    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
        // Requests again at once, so repeated failures keep issuing requests with no delay between
        // them.
        RequestRewardBasedVideo();
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");
        // A shown video is used up, so a new one is requested as soon as it closes, ready for the
        // next UserOptToWatchAd.
        RequestRewardBasedVideo();
    }

    /// <summary>
    /// Only logs the reward, e.g. an amount of 10 with type "coins" prints "...received for 10
    /// coins".
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }


    //-----------------Banner--------------------------
    public void InitializeBanner()
    {
        // Loading and then hiding at once fetches the banner in advance but keeps it invisible
        // until showBanner; with Test_Ads set, each of the four banner setups writes the same
        // fixed id into the shared AdmobBanner field.
        try
        {
            if (Test_Ads)
            {
                AdmobBanner = "ca-app-pub-3940256099942544/6300978111";

            }

            bannerView = new BannerView(AdmobBanner, AdSize.Banner, AdPosition.Top);
            AdRequest request = new AdRequest.Builder().Build();

            bannerView.LoadAd(request);
            bannerView.Hide();
        }

        catch (Exception e)
        {
            Debug.LogException(e, this);
        }
    }

    /// <summary>
    /// Same preload-and-hide as InitializeBanner, anchored top-left and using the same AdmobBanner
    /// unit id.
    /// </summary>
    public void InitializeBanner1()
    {
        try
        {
            if (Test_Ads)
            {
                AdmobBanner = "ca-app-pub-3940256099942544/6300978111";

            }

            bannerView1 = new BannerView(AdmobBanner, AdSize.Banner, AdPosition.TopLeft);
            AdRequest request = new AdRequest.Builder().Build();

            bannerView1.LoadAd(request);
            bannerView1.Hide();
        }

        catch (Exception e)
        {
            Debug.LogException(e, this);
        }
    }

    /// <summary>
    /// Same preload-and-hide again, anchored top-right.
    /// </summary>
    public void InitializeBanner2()
    {
        try
        {
            if (Test_Ads)
            {
                AdmobBanner = "ca-app-pub-3940256099942544/6300978111";

            }

            bannerView2 = new BannerView(AdmobBanner, AdSize.Banner, AdPosition.TopRight);
            AdRequest request = new AdRequest.Builder().Build();

            bannerView2.LoadAd(request);
            bannerView2.Hide();
        }

        catch (Exception e)
        {
            Debug.LogException(e, this);
        }
    }

    public void InitializeBannerMedium()
    {
        try
        {
            if (Test_Ads)
            {
                AdmobBanner = "ca-app-pub-3940256099942544/6300978111";

            }

            // Takes x 0 and y 50 in place of an AdPosition, placing the rectangle at that offset
            // from the screen's top-left corner.
            bannerViewMedium = new BannerView(AdmobBanner, AdSize.MediumRectangle, 0, 50);
            AdRequest request = new AdRequest.Builder().Build();

            bannerViewMedium.LoadAd(request);
            bannerViewMedium.Hide();
        }

        catch (Exception e)
        {
            Debug.LogException(e, this);
        }
    }

    public void showBanner()
    {


        // Only an exact 0 shows the banner, and Awake keeps the value at 0 or 1; calling this
        // before Start has built the view ends in a null reference that is caught and logged.
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {

            try
            {
                bannerView.Show();
            }
            catch (Exception e)
            {
                Debug.LogException(e, this);
            }
        }
    }
    public void showBanner1()
    {

        if (PlayerPrefs.GetInt("Removeads") == 0)
        {

            try
            {
                bannerView1.Show();
            }
            catch (Exception e)
            {
                Debug.LogException(e, this);
            }
        }
    }

    public void showBanner2()
    {

        if (PlayerPrefs.GetInt("Removeads") == 0)
        {

            try
            {
                bannerView2.Show();
            }
            catch (Exception e)
            {
                Debug.LogException(e, this);
            }
        }
    }

    /// <summary>
    /// No "Removeads" check here, so a banner shown earlier can still be hidden after ads are
    /// removed.
    /// </summary>
    public void hideBanner()
    {
        try
        {
            bannerView.Hide();
        }
        catch (Exception e)
        {
            Debug.LogException(e, this);
        }

    }


    public void hideBanner1()
    {
        try
        {
            bannerView1.Hide();
        }
        catch (Exception e)
        {
            Debug.LogException(e, this);
        }

    }

    public void hideBanner2()
    {
        try
        {
            bannerView2.Hide();
        }
        catch (Exception e)
        {
            Debug.LogException(e, this);
        }

    }

    public void showBanner_Medium()
    {

        if (PlayerPrefs.GetInt("Removeads") == 0)
        {

            try
            {
                bannerViewMedium.Show();
            }
            catch (Exception e)
            {
                Debug.LogException(e, this);
            }
        }
    }


    public void hideBanner_Medium()
    {
        try
        {
            bannerViewMedium.Hide();
        }
        catch (Exception e)
        {
            Debug.LogException(e, this);
        }

    }
    //------------------Interstetial----------------

    public void InitializeAdmobInterstitial()
    {
        try
        {
            if (Test_Ads)
            {
                AdmobInterital = "ca-app-pub-3940256099942544/1033173712";

            }

            // An InterstitialAd can be shown only once, so a fresh object is built each time, with
            // its own handlers and its own request; the one it replaces is destroyed first.
            if (interstitial != null)
                interstitial.Destroy();
            interstitial = new InterstitialAd(AdmobInterital);
            // Called when an ad request has successfully loaded.
            interstitial.OnAdLoaded += HandleOnAdLoaded;
            // Called when an ad request failed to load.
            interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
            // Called when an ad is shown.
            interstitial.OnAdOpening += HandleOnAdOpened;
            // Called when the ad is closed.
            interstitial.OnAdClosed += HandleOnAdClosed;
            // request and load the interstitial.
            AdRequest request = new AdRequest.Builder().Build();


            interstitial.LoadAd(request);
        }
        catch (Exception e)
        {
            Debug.LogException(e, this);
        }


    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
        // Rebuilds and reloads right away; as on the rewarded path, repeated failures retry with
        // no delay.
        InitializeAdmobInterstitial();

    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
        // A shown interstitial cannot be shown again, so closing it builds and loads the next one.
        InitializeAdmobInterstitial();
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
        print("HandleAdLeavingApplication event received");
    }

    /// <summary>
    /// If the ad is not loaded yet this shows nothing and requests nothing; loading is left to the
    /// rebuild that the close and failure handlers start.
    /// </summary>
    public void ShowInterstitial()
    {
        try
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {

                if (interstitial.IsLoaded())
                {
                    interstitial.Show();
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e, this);
        }


    }

    public void HideAdmobInterstitial()
    {
        try
        {
            // Destroys without building a replacement; this method itself starts no new load.
            interstitial.Destroy();
        }
        catch (Exception e)
        {
            Debug.LogException(e, this);
        }


    }

    //---------------------------------------------


    //---------------------------------------------
    //------------------Facebook Ads---------------



    public void FB_ShowBanner()
    {
        // The Facebook methods display nothing themselves: each sets a PlayerPrefs flag and saves
        // it, and nothing in this class reads or clears these flags; show flags are written only
        // while ads are not removed.
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            PlayerPrefs.SetInt("LoadfbBanner", 1);
            PlayerPrefs.Save();

        }
    }
    public void FB_HideBanner()
    {
        // Unlike the show flags, this is written whatever Removeads is, so a banner shown before
        // the ads were removed can still be destroyed.
        PlayerPrefs.SetInt("DestroyefbBanner", 1);
        PlayerPrefs.Save();
    }



    public void FB_ShowBanner_Rectangle()
    {
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            PlayerPrefs.SetInt("LoadfbBannerMedium", 1);
            PlayerPrefs.Save();
        }
    }
    public void FB_HideBanner_Rectangle()
    {
        PlayerPrefs.SetInt("DestroyefbBannerMedium", 1);
        PlayerPrefs.Save();

    }


    public void FB_showIntertial()
    {
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            PlayerPrefs.SetInt("FB_Inter", 1);
            PlayerPrefs.Save();
        }
    }

    public void FB_HideIntertial()
    {
        PlayerPrefs.SetInt("FB_InterDestroye", 1);
        PlayerPrefs.Save();

    }



    //---------------------------------------------
    //------------------Unity ADs------------------

    public void InitializeUnityadd()
    {
        // Test_Ads doubles as the Unity Ads test-mode switch, so the one flag governs both
        // networks.
        Advertisement.Initialize(UnityID, Test_Ads);

    }

    public void ShowUnityAd()
    {
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {

            try
            {
                string zoneId = "";

                if (zoneId == "")
                {
                    zoneId = null;
                }

                // When the ad is not ready nothing is shown and no load is started here.
                if (Advertisement.IsReady(zoneId))
                {
                    Advertisement.Show(zoneId);
                }

            }
            catch (Exception e)
            {
                Debug.LogException(e, this);
            }

        }
    }


    /// <summary>
    /// Tries Unity Ads first and falls back to the AdMob interstitial; ShowInterstitial checks
    /// "Removeads" again, which is already known to be 0 here.
    /// </summary>
    public void ShowUnityAdAndadmob()
    {
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {

            try
            {
                string zoneId = "";

                if (zoneId == "")
                {
                    zoneId = null;
                }

                if (Advertisement.IsReady(zoneId))
                {
                    Advertisement.Show(zoneId);
                }

                else
                {
					ShowInterstitial();
				}

            }
            catch (Exception e)
            {
                Debug.LogException(e, this);
            }

        }
    }



    public void Showadmobandunity()
    {
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {

            try
            {
				// Reverse order of ShowUnityAdAndadmob: the interstitial when it has loaded,
				// otherwise Unity Ads.
				if (interstitial.IsLoaded())
                {
					ShowInterstitial();
                }
				else
				{
					ShowUnityAd();
				}

            }
            catch (Exception e)
            {
                Debug.LogException(e, this);
            }

        }
    }



    /// <summary>
    /// Uses the "rewardedVideo" placement and, unlike ShowUnityAd, passes options so the result
    /// reaches AdCallbackhandler; an unready placement goes straight to skipLevel_failed, and
    /// "Removeads" is not checked.
    /// </summary>
    public void ShowUnityAd_Rewarded()
    {
        try
        {
            string zoneId = "rewardedVideo";

            if (zoneId == "")
            {
                zoneId = null;
            }

            ShowOptions options = new ShowOptions();
            options.resultCallback = AdCallbackhandler;

            if (Advertisement.IsReady(zoneId))
            {
                Advertisement.Show(zoneId, options);
            }

            else
            {
                skipLevel_failed();
            }

        }
        catch (Exception e)
        {
            Debug.LogException(e, this);
        }

    }

    void AdCallbackhandler(UnityEngine.Advertisements.ShowResult result)
    {
        // Finished routes to skipLevel_Sucessful and Failed to skipLevel_failed; Skipped only
        // logs, so neither outcome method runs for it.
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");
                skipLevel_Sucessful();

                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                skipLevel_failed();
                break;
        }

    }


    void skipLevel_Sucessful()
    {



    }

    void skipLevel_failed()
    {


    }
    //---------------------------------------------

   
    public void RateUS()
    {
        try
        {
            // Appends Application.identifier, the app's package id, to the store listing address
            // so the listing of whichever build is running opens.
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        }

        catch (Exception e)
        {
            Debug.LogException(e, this);
        }


    }

    public void ShareURL()
    {
        try
        {
            // Passes the product name as the title together with the same store address that
            // RateUS opens.
            SocialNetworks.ShareURL(Application.productName, "https://play.google.com/store/apps/details?id=" + Application.identifier);
        }

        catch (Exception e)
        {
            Debug.LogException(e, this);
        }


    }

    //------------------Firebase---------------------
              private void FireBaseInitilization()
         {
            
            // Checks, and where possible fixes, Firebase's native dependencies asynchronously; the
            // lambda runs once that task completes, and reading task.Result there rethrows if the
            // check itself failed.
            Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith((task) =>
                {
                    dependencyStatus = task.Result;
                    // Analytics is configured only when every dependency resolves; otherwise the
                    // status is logged when debugging and analytics is left as it was.
                    if (dependencyStatus == DependencyStatus.Available)
                    {
                        if (isDebugLog)
                        {
                            Debug.Log("Enabling data collection.");
                        }
                            
                        Firebase.Analytics.FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);

                        if (isDebugLog)
                        {
                            Debug.Log("Set user properties.");
                        }
                            
                        Firebase.Analytics.FirebaseAnalytics.SetUserProperty(
                        Firebase.Analytics.FirebaseAnalytics.UserPropertySignUpMethod,
                        "Google");

                        // Uses the device's unique identifier as the analytics user id, so events
                        // from one device share an id across sessions.
                        Firebase.Analytics.FirebaseAnalytics.SetUserId(SystemInfo.deviceUniqueIdentifier);

                        // A session counts after 10 seconds of engagement and ends after 30
                        // minutes without activity.
                        Firebase.Analytics.FirebaseAnalytics.SetMinimumSessionDuration(new TimeSpan(0, 0, 10));
                        Firebase.Analytics.FirebaseAnalytics.SetSessionTimeoutDuration(new TimeSpan(0, 30, 0));
                    }
                    else
                    {
                        if (isDebugLog)
                        {
                            Debug.LogError(
                        System.String.Format("Could not resolve all Firebase dependencies: {0}", dependencyStatus));
                    }
                }
                });
                }



                /// <summary>
                /// Sends one event with a single string parameter; any exception is swallowed and
                /// only logged with isDebugLog, so analytics problems never reach the caller, and
                /// the debug line is written only after the SDK call returns.
                /// </summary>
                public void LogEvent(string name, string parameterName, string parameterValue)
                {
                    try
                    {
                        Firebase.Analytics.FirebaseAnalytics.LogEvent(name, parameterName, parameterValue);

                        if (isDebugLog)
                        {
                            Debug.Log("Logging an Event: " + name + " | " + parameterName + " | " + parameterValue);
                        }

                    }
                    catch (Exception e)
                    {
                        if (isDebugLog)
                        {
                            Debug.Log("Exception Generated" + e);
                        }
            
                    }

                }

                /// <summary>
                /// Same as the overload above for an event without parameters, with the same
                /// swallowing of exceptions.
                /// </summary>
                public void LogEvent(string name)
                {
                    try
                    {
                        Firebase.Analytics.FirebaseAnalytics.LogEvent(name);

                        if (isDebugLog)
                        {
                            Debug.Log("Logging an Event: " + name);
                        }
                    }
                    catch (Exception e)
                    {
                        if (isDebugLog)
                        {
                            Debug.Log("Exception Generated" + e);
                        }
            
                    }

                }

            }
