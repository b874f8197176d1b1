/*
 * Shows a smart banner at the bottom of the screen when the scene starts, and keeps one
 * interstitial ad loading for on-demand display. ShowInter waits for the interstitial to load and
 * then shows it. The close handler destroys the shown ad and requests a fresh one, so the next
 * call has an ad to show.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class ADM : MonoBehaviour
{
    private BannerView bannerView;
    private InterstitialAd interstitial;
    int random;
    /// <summary>
    /// Set in Awake; the Instance getter only logs when it is still null and returns it anyway.
    /// </summary>
    static ADM _instance = null;
    //인스턴스화
    public static ADM Instance
    {
        get
        {
            if (_instance == null)
            {
                Debug.Log("DataM == null");
            }
            return _instance;
        }
    }
    void Awake()
    {
        _instance = this;
    }
    void Start()
    {
        print("애드몹 배너");
        AdRequest request = new AdRequest.Builder().AddTestDevice(AdRequest.TestDeviceSimulator).
             AddTestDevice("TEST_DEVICE_ID").Build();

        bannerView = new BannerView("BANNER_AD_UNIT_ID",
                AdSize.SmartBanner, AdPosition.Bottom);

        bannerView.LoadAd(request);

        bannerView.Show();
        RequestInterstitial();	
    }

    public void ShowInterstitialAds()
    {
        StopCoroutine("ShowInter");
        StartCoroutine("ShowInter");
    }
    public void ShowInterstitialAdsGame()
    {
        // The int overload of Random.Range excludes the upper bound, so 0 to 6 are possible and an
        // ad is shown on about one call in seven.
        random = Random.Range(0, 7);
        if (random == 0)
        {
            StopCoroutine("ShowInter");
            StartCoroutine("ShowInter");
        }
    }
    public void ReleaseInterstitial()
    {
        if (this.interstitial != null)
        {
            this.interstitial.Destroy();
        }
    }
    void RequestInterstitial()
    {
        string adUnitId = "INTERSTITIAL_AD_UNIT_ID";
        // A new ad object is built only while the field is null (first call, or after the close
        // handler cleared it), so the close event is subscribed once per ad object.
        if (this.interstitial == null)
        {
            this.interstitial = new InterstitialAd(adUnitId);
            interstitial.OnAdClosed += EventInterAdClose;
        }

        AdRequest request =
            new AdRequest.Builder().AddTestDevice(AdRequest.TestDeviceSimulator).
            AddTestDevice("TEST_DEVICE_ID").Build();

        this.interstitial.LoadAd(request);
    }
    IEnumerator ShowInter()
    {
        while (true)
        {
            yield return null;
            // Polled once per frame; while not loaded, another load request is issued on the same
            // ad object each frame.
            if (interstitial.IsLoaded() == false)
            {
                RequestInterstitial();
            }
            else
            {
                break;
            }
        }
        interstitial.Show();
    }
    public void EventInterAdClose(System.Object _sender, System.EventArgs _arg)
    {
        interstitial.Destroy();
        interstitial = null;
        RequestInterstitial();
    }
}
