/*
 * Central static settings for the game, where fixed values such as the save file name, tutorial
 * arrow timings and column count sit beside values read once at type initialization. The static
 * constructor loads two JSON text resources and deserializes them with Newtonsoft.Json into
 * AdSetting and AppSetting. It keeps only their Android sections, which the read-only ad and app
 * properties then forward. Loading happens on first access to a static member other than a const.
 */
using UnityEngine;


using UnityEngine.UI;
public static class Constants
{
	public const string NotifIconFile = "NotifAppIcon.png";

    public static string storeURL;

    /// <summary>
    /// Width-to-height ranges: 4:3 is about 1.333, inside 1.3 to 1.5, and 3:4 is 0.75, inside 0.7
    /// to 0.8.
    /// </summary>
    public static float aspect43_min = 1.3f;
    public static float aspect43_max = 1.5f;
    public static float aspect34_min = 0.7f;
    public static float aspect34_max = 0.8f;

    /// <summary>
    /// Filled by Get_AD_IDs; if the ad settings text is empty it stays null, and reading any ad
    /// property below then throws a NullReferenceException.
    /// </summary>
    private static AdIDs m_adIDs;

    public static string BottomBannerPhone
    {
        get
        {
            return m_adIDs.BottomBannerPhone;
        }
    }
    public static string BottomBannerTablet
    {
        get
        {
            return m_adIDs.BottomBannerTablet;
        }
    }
    public static string InterstitialPhone
    {
        get
        {
            return m_adIDs.InterstitialPhone;
        }
    }
    public static string InterstitialTablet
    {
        get
        {
            return m_adIDs.InterstitialTablet;
        }
    }

    public static string RewardVideoPhone
    {
        get
        {
            return m_adIDs.RewardVideoPhone;
        }
    }
    public static string RewardVideoTablet
    {
        get
        {
            return m_adIDs.RewardVideoTablet;
        }
    }

    public static string MediumLandscapeTablet
    {
        get
        {
            return m_adIDs.MediumLandscapeTablet;
        }
    }
    public static string FaceBook_NativeAD_ID
    {
        get
        {
            return m_adIDs.FacebookNativeAd;
        }
    }

    //AppIDs
    private static AppIDs m_app;
    /// <summary>
    /// Reads from m_app, set by GetAppSetting; empty settings text leaves m_app null, as with the
    /// ad IDs.
    /// </summary>
    public static string CURRENT_VERSION
    {
        get
        {
            return m_app.Version;
        }
    }
    public static string AppTitle
    {
        get
        {
            return m_app.AppName;
        }
    }
    public static string appID
    {
        get
        {
            return m_app.AppID;
        }
    }
    private static string m_theme;
    /// <summary>
    /// Falls back to the default theme name whenever no theme was set or the settings supplied null
    /// or empty.
    /// </summary>
    public static string Theme
    {
        get
        {
            if(string.IsNullOrEmpty(m_theme))
            {
                return "Original Theme";
            }
            return m_theme;
        }
        set
        {
            m_theme = value;
        }
    }

    //---server data
	public static string XP_IN_URL;
	public static string APP_SECRET_ID;
	public static string XP_OUT_URL;
	public static int pointsXP;
	public static string[] messages =   {"Need to relax? How about a game of Solitaire?",
		"It's been a while since you played Solitaire",
		"Solitaire game is ready for you to solve!",
		"Have you mastered Solitaire yet?",
		"Need to take a break? Play Solitaire"

	};

	//---save file Name
	public const string saveFileName = "Classic_Solitaire_Data.json";

	public const float TUTARROW_CARD0_PAUSE = .4f;
	public const float TUTARROW_CARD1_PAUSE = .2f;
	public const float TUTARROW_MOVETIME = .75f;

	public const int NUM_CARD_COLUMNS = 7;


	/// <summary>
	/// Ad settings load before app settings, and each loader logs an error and returns on empty
	/// text, so one missing resource does not stop the other. The store link is built from the
	/// running app's bundle identifier.
	/// </summary>
	static Constants()
    {
        Get_AD_IDs(Utilities.LoadResourceTextfile("GameSettings/Ad_Setting"));

        GetAppSetting(Utilities.LoadResourceTextfile("GameSettings/App_Setting"));

        storeURL = string.Format("market://details?id={0}", Application.bundleIdentifier);
    }

    /// <summary>
    /// Takes only the Android app IDs, then copies the XP and server values and the theme; a null
    /// or empty theme falls back through Theme's getter.
    /// </summary>
    private static void GetAppSetting(string jsonText)
    {
        if (string.IsNullOrEmpty(jsonText))
        {
            Debug.LogError("Json text is empty");
            return;
        }
        AppSetting appSetting = Newtonsoft.Json.JsonConvert.DeserializeObject<AppSetting>(jsonText);

        m_app = appSetting.Android;

        pointsXP = appSetting.XP_Point;
        XP_OUT_URL = appSetting.XP_OUT_URL;
        XP_IN_URL = appSetting.XP_IN_URL;
        APP_SECRET_ID = appSetting.AppSecretID;

        Theme = appSetting.Theme;
    }

    /// <summary>
    /// Same empty-text check as GetAppSetting; keeps only the Android ad IDs.
    /// </summary>
    private static void Get_AD_IDs(string jsonText)
    {
        if (string.IsNullOrEmpty(jsonText))
        {
            Debug.LogError("Json text is empty");
            return;
        }

        AdSetting adSetting = Newtonsoft.Json.JsonConvert.DeserializeObject<AdSetting>(jsonText);

        m_adIDs = adSetting.Android;
    }
   


}

/// <summary>
/// Shape of the ad settings resource; Newtonsoft.Json fills these fields from the matching JSON
/// property names.
/// </summary>
class AdSetting
{
    public AdIDs IOS;
    public AdIDs Android;
    public string AppName;
};

class AdIDs
{  
    public string BottomBannerPhone;
    public string BottomBannerTablet;
    public string InterstitialPhone;
    public string InterstitialTablet;

    public string RewardVideoPhone;
    public string RewardVideoTablet;
    public string MediumLandscapeTablet;

    public string FacebookNativeAd;
}

public class AppSetting
{
    public AppIDs IOS;
    public AppIDs Android;
    public int XP_Point;
    public string AppSecretID;
    public string XP_IN_URL;
    public string XP_OUT_URL;
    public string Theme; // different theme for each game    
}

public class AppIDs
{
    public string AppName;
    public string CompanyName;
    public string BundleID;
    public string AppID;
    public string URL_Scheme;
    public string Version;
}
