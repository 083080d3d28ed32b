/*
 * Shows Unity Ads video placements on a timer through one instance that persists across scenes.
 * The instance getter loads the prefab when none exists, and Awake keeps the first copy and
 * destroys later ones. Update waits out waitSecWithoutAds once, then shows a video whenever timer
 * passes default_show_time.
 */
using UnityEngine;
using UnityEngine.UI;

using Random = UnityEngine.Random;

using UnityEngine.Advertisements;

public class Ads : MonoBehaviour {

    public Ads() { }

    private static Ads _instance;
    public static Ads instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = Instantiate(Resources.Load<GameObject>("Prefab/ADS")).GetComponent<Ads>();
            }
            return _instance;
        }
    }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    public float waitSecWithoutAds;
    private float timer;
    public float default_show_time = 160;
    public void ShowAds()
    {
        // Reset before the readiness check, so the next scheduled attempt waits a full period even
        // if no video showed.
        timer = 0;
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
        Debug.LogWarning("Advertisment: video");

    }

    private float delay_timer = 0;
    private bool wait_for_show_ads;
    /// <summary>
    /// The delay only counts down after the initial waitSecWithoutAds period, since Update returns
    /// early until then.
    /// </summary>
    public void ShowAds(float time)
    {
        delay_timer = time;
        wait_for_show_ads = true;
    }

    public bool ShowRewAds()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo");
            // Reset only when the video actually shows; false tells the caller it was unavailable.
            timer = 0;
            Debug.LogWarning("Advertisment: rewardedVideo");
            return true;
        }
        return false;
    }

    public void ShowInterstitial()
    {
        timer = 0;
        Debug.LogWarning("Advertisment: Interstitial");
    }
    public void ShowBanner()
    {
        Debug.LogWarning("Advertisment: banner");
    }
    bool showAds = false;
    void Update()
    {
        if (showAds == false)
        {
            waitSecWithoutAds -= Time.deltaTime;

            if (waitSecWithoutAds <= 0)
            {
                showAds = true;
                ShowAds();
            }
            return;
        }




        timer += Time.deltaTime;
        if (timer > default_show_time)
        {
            ShowAds();
        }

        if (delay_timer > 0)
        {
            // Unscaled time, so the delay still elapses while Time.timeScale is zero.
            delay_timer -= Time.unscaledDeltaTime;
        }
        else if (wait_for_show_ads)
        {
            ShowAds();
            wait_for_show_ads = false;
        }
    }
}
