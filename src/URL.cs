/*
 * Returns the web addresses that the title screen and others open. Each store method starts from
 * one address, then replaces it with the iOS or Android address according to
 * Initializer.platformMode. The first assignment is what Auto and Editor modes get. Since that
 * property returns Android, the Android branch decides the result. Every platform-branching method
 * here repeats this same shape.
 */
using UnityEngine;

public class URL {

	/// <summary>
	/// Same branching as OtherAppURL, yielding the publisher page on Android and in Auto or Editor
	/// modes.
	/// </summary>
	public static string GetStoreURL(){
		string url = "http://www.publisher.example/";
		// iOS gets a developer listing instead of the publisher page.
		if (Initializer.platformMode == Initializer.PlatformMode.iOS) {
			url = "https://itunes.apple.com/cn/developer/example-developer/idDEVELOPER_ID";
		} else if(Initializer.platformMode == Initializer.PlatformMode.Android) {
			url = "http://www.publisher.example/";
		}
		return url;
	}

    //他のゲーム
    public static string OtherAppURL()
    {
        // Called by the title screen's other-apps button.
        string url = "http://www.publisher.example/";
        if (Initializer.platformMode == Initializer.PlatformMode.iOS)
        {
            url = "https://itunes.apple.com/cn/developer/example-developer/idDEVELOPER_ID";
        }
        else if (Initializer.platformMode == Initializer.PlatformMode.Android)
        {
            url = "http://www.publisher.example/";
        }
        return url;
    }


    //猫を助けよう5
    public static string HelpTheCat5URL()
    {
        // The default and the Android branch hold the same address, so only iOS changes the
        // result; the same holds for every game method below.
        string url = "https://play.google.com/store/apps/details?id=jp.example.EscapeHelpTheCatMysteriousHouse";
        if (Initializer.platformMode == Initializer.PlatformMode.iOS)
        {
            // This address is returned only when platformMode reads iOS.
            url = "https://itunes.apple.com/jp/app/-/idAPP_ID_HELPTHECAT5?mt=8";
        }
        else if (Initializer.platformMode == Initializer.PlatformMode.Android)
        {
            url = "https://play.google.com/store/apps/details?id=jp.example.EscapeHelpTheCatMysteriousHouse";
        }
        return url;
    }

    //ネコの秘密のパン
    public static string EscapeBakeryURL()
    {
        string url = "https://play.google.com/store/apps/details?id=jp.example.EscapeCatsBakery";
        if (Initializer.platformMode == Initializer.PlatformMode.iOS)
        {
            url = "https://itunes.apple.com/jp/app/-/idAPP_ID_CATSBAKERY?mt=8";
        }
        else if (Initializer.platformMode == Initializer.PlatformMode.Android)
        {
            url = "https://play.google.com/store/apps/details?id=jp.example.EscapeCatsBakery";
        }
        return url;
    }

    //猫を助けよう4
    public static string HelpTheCat4URL(){
		// This method's non-iOS address uses a different store site from the other game methods.
		string url = "https://www.taptap.com/app/APP_ID_HELPTHECAT4";
		if (Initializer.platformMode == Initializer.PlatformMode.iOS) {
			url = "https://itunes.apple.com/cn/app/idAPP_ID_HELPTHECAT4";
		} else if(Initializer.platformMode == Initializer.PlatformMode.Android) {
			url = "https://www.taptap.com/app/APP_ID_HELPTHECAT4";
		}
		return url;
	}

	//猫を助けよう3
	public static string HelpTheCat3URL(){
		// To change a game's link, both the default and the matching platform branch must be
		// edited, since the branch overwrites the default.
		string url = "https://play.google.com/store/apps/details?id=jp.example.EscapeHelpTheCatForest";
		if (Initializer.platformMode == Initializer.PlatformMode.iOS) {
			url = "https://itunes.apple.com/jp/app/-/idAPP_ID_HELPTHECAT3?mt=8";
		} else if(Initializer.platformMode == Initializer.PlatformMode.Android) {
			url = "https://play.google.com/store/apps/details?id=jp.example.EscapeHelpTheCatForest";
		}
		return url;
	}

	//猫を助けよう2
	public static string HelpTheCat2URL(){
		string url = "https://play.google.com/store/apps/details?id=jp.example.EscapeHelpTheCatPirate";
		if (Initializer.platformMode == Initializer.PlatformMode.iOS) {
			url = "https://itunes.apple.com/jp/app/-/idAPP_ID_HELPTHECAT2?mt=8";
		} else if(Initializer.platformMode == Initializer.PlatformMode.Android) {
			url = "https://play.google.com/store/apps/details?id=jp.example.EscapeHelpTheCatPirate";
		}
		return url;
	}

	//猫を助けよう
	public static string HelpTheCat1URL(){
		// Used by the title screen's banner button.
		string url = "https://play.google.com/store/apps/details?id=jp.example.EscapeHelpTheCat";
		if (Initializer.platformMode == Initializer.PlatformMode.iOS) {
			url = "https://itunes.apple.com/jp/app/-/idAPP_ID_HELPTHECAT1?mt=8";
		} else if(Initializer.platformMode == Initializer.PlatformMode.Android) {
			url = "https://play.google.com/store/apps/details?id=jp.example.EscapeHelpTheCat";
		}
		return url;
	}

	//猫屋敷からの脱出
	public static string CatHouseURL(){
		string url = "https://play.google.com/store/apps/details?id=jp.example.EscapeFromSecretCatHouse"; 
		if (Initializer.platformMode == Initializer.PlatformMode.iOS) {
			url = "https://itunes.apple.com/jp/app/-/idAPP_ID_CATHOUSE?mt=8";
		} else if(Initializer.platformMode == Initializer.PlatformMode.Android) {
			url = "https://play.google.com/store/apps/details?id=jp.example.EscapeFromSecretCatHouse";
		}
		return url;
	}

	//ヤンデレの少女から脱出せよ　2
	public static string YandereURL(){
		string url = "https://play.google.com/store/apps/details?id=jp.example.EscapeFromCrazyGirl2"; 
		if (Initializer.platformMode == Initializer.PlatformMode.iOS) {
			url = "https://itunes.apple.com/jp/app/-/idAPP_ID_CRAZYGIRL2?mt=8";
		} else if(Initializer.platformMode == Initializer.PlatformMode.Android) {
			url = "https://play.google.com/store/apps/details?id=jp.example.EscapeFromCrazyGirl2";
		}
		return url;
	}
    
    //プライバシーポリシー
    public static string PrivacyPolicyURL()
    {
        // One address for every platform, with no branching on platformMode.
        string url = "https://www.publisher.example/static/PrivacyPolicy.html";
        return url;
    }
}
