/*
 * Runs at scene start: unless the "Removeads" preference holds a nonzero value, it copies the
 * trimmed inspector ad-unit ids into static fields of AdsManager and the two native ad classes. It
 * then starts loading and initializing the ad networks through AdsManager.Instance. In both cases
 * it schedules a switch to the next scene in build order after a delay, and applies default ad
 * settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdInitialization : MonoBehaviour {

	[SerializeField] string AdmobBannerIdTop;
	[SerializeField] string AdmobBannerIdBottom;
	[SerializeField] string AdmobBannerIdLeft;
	[SerializeField] string AdmobBannerIdRight;
	[SerializeField] string AdmobInterstitialId;
	[SerializeField] string AdmobNativeExpressIdAtBottomLeft;
	[SerializeField] string AdmobNativeExpressIdAtBottomRight;

	[SerializeField] string AdmobrewardBasedVideoId;
	[SerializeField] string UnityId;

	[SerializeField] string HeyzapId;
	[SerializeField] string FacebookBannerId;
    [SerializeField] string FacebookInterstitialId;
	[SerializeField] string FacebookNativeIdLeft,FacebookNativeIdRight;


	/// <summary>
	/// Seconds before the next scene loads; with ads enabled, ShowGameLoading fires two seconds
	/// earlier, so 6 gives 4 seconds.
	/// </summary>
	[SerializeField] float loadingtime = 6;

	void Awake()
	{        
		// Invoke runs on scaled time, so a zero time scale left over from another scene would
		// stall the scheduled scene change.
		Time.timeScale = 1;  
	}

	void Start () {
        
		// GetInt returns 0 for a missing key, so ads load unless the preference was set.
		if (PlayerPrefs.GetInt ("Removeads") == 0) {

			AdsManager.AdmobBannerIdTop = AdmobBannerIdTop.Trim();
			AdsManager.AdmobBannerIdLeft = AdmobBannerIdLeft.Trim();
			AdsManager.AdmobBannerIdRight = AdmobBannerIdRight.Trim();
			AdsManager.AdmobBannerIdBottom = AdmobBannerIdBottom.Trim();
			AdsManager.AdmobInterstitialId = AdmobInterstitialId.Trim ();
			AdsManager.AdmobNativeExpressIdAtBottomLeft = AdmobNativeExpressIdAtBottomLeft.Trim ();
			AdsManager.AdmobNativeExpressIdAtBottomRight = AdmobNativeExpressIdAtBottomRight.Trim();
			AdsManager.AdmobrewardBasedVideoId = AdmobrewardBasedVideoId.Trim ();

			AdsManager.FacebookInterstitialId = FacebookInterstitialId.Trim ();
			AdsManager.FacebookBannerId = FacebookBannerId.Trim ();

			NativeAdTest_Left.FacebookNativeIdLeft = FacebookNativeIdLeft.Trim ();
			NativeAdTest_Right.FacebookNativeIdRight = FacebookNativeIdRight.Trim ();   
          

			AdsManager.Instance.LoadAdmobInterstitial ();
			AdsManager.Instance.LoadAdmobRewardBasedVideo ();
           
			AdsManager.Instance.InitUnityadd (UnityId.Trim ());
            
			AdsManager.Instance.InitHeyzapAds (HeyzapId.Trim ());

			AdsManager.Instance.LoadVungleDefault ();

			AdsManager.Instance.LoadFacebookInterstitial();

			Invoke ("ShowGameLoading", loadingtime - 2);

		} else {
			// With ads removed, nothing is loaded and the scene advances after 2 seconds.
			loadingtime = 2;
		}

		Invoke ("ShowNextLevel",loadingtime);

		// Runs in both branches, after the scene change is only scheduled.
		AdsTypeAndDefaultSetting.ClassDefaultSetting ();             

	}

    void ShowBanner()
    {
    }

	void ShowNextLevel()
	{
		// Advances to the scene whose build index follows the active one.
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex+1);
	}

	void ShowGameLoading()
	{
    }
}
