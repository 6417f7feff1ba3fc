/*
 * Holds ad and store settings as static strings and routes ad calls: loadAdNetwork shows a
 * StartApp splash and then the AdMob banner, while the other methods forward to the AdmobBanner
 * and AdmobInterstitial instance objects, which must be set before any call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class AdNetwork : MonoBehaviour {

	public static string AD_MOB_ID = "YOUR_ADMOB_BANNER_ID";
	public static string AD_MOB_INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_ID";
	public static string AD_MOB_VIDEO_INTERSTITIAL_ID = "YOUR_ADMOB_VIDEO_INTERSTITIAL_ID";
	public static string HEYZAP_PUBLISHER_ID = "YOUR_HEYZAP_PUBLISHER_ID";
	public static string PACKAGE_NAME = "com.example.construct.build.operation";
    public static string leadboltApiKey = "YOUR_LEADBOLT_API_KEY";
	public static string UnityAD_App_id = "YOUR_UNITY_ADS_APP_ID";
    public static string APP_STORE_URL = "https://play.google.com/store/apps/details?id=com.example.racing.car.drive";
    public static string MORE_APPS_URL = "https://play.google.com/store/apps/developer?id=Sample+Developer";

	/// <summary>
	/// Shows the splash first, then the banner through showAdMob.
	/// </summary>
	public static void loadAdNetwork(){
        //StartApp  load here
         StartApp.StartAppWrapper.showSplash ();

		//load admob
        showAdMob();
	}

    /// <summary>
    /// Returns APP_STORE_URL unchanged, so editing that field also changes the rating link.
    /// </summary>
    public static string rateUsLink()
    {
        return APP_STORE_URL;
    }

    public static void showAdMob()
    {
        AdmobBanner.instance.show();
    }
	
    public static void hideAdmob()
    {
        AdmobBanner.instance.hide();
    }

    public static void showAdMobInterstitial()
    {
        AdmobInterstitial.instance.show();
    }

}
