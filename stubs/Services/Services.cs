// Stand-ins for the store, ad, rate-us and social services that MainMenu messages. Each prints what
// it was asked and grants nothing: every purchase answers unpaid.
using UnityEngine;

/// <summary>In-app billing, on the "InAppManager" object.</summary>
public class InAppService : MonoBehaviour
{
	public GameObject toastPopup;
	public UILabel toastLabel;

	void PurchaseProduct(string productId)
	{
		Debug.Log("Billing: purchase of " + productId + " not paid");
	}

	void ShowToast(string message)
	{
		Debug.Log("Toast: " + message);
		toastLabel.text = message;
		toastPopup.SetActive(true);
	}
}

/// <summary>Interstitial ads, on the "AdMobMang" object.</summary>
public class AdService : MonoBehaviour
{
	void RequestInterstitial()
	{
		Debug.Log("Ads: interstitial requested, none shown");
	}
}

/// <summary>The rate-us popup, on the "RateUsAndroid" object.</summary>
public class RateUsService : MonoBehaviour
{
	void CreateRateUsPopup()
	{
		Debug.Log("Rate us: popup requested");
	}
}

/// <summary>Twitter, on the "TwitterManager" object.</summary>
public class TwitterService : MonoBehaviour
{
	void FollowOnTwitter()
	{
		Debug.Log("Twitter: follow requested, no gems granted");
	}
}

/// <summary>Facebook, on the "FBManager" object.</summary>
public class FacebookService : MonoBehaviour
{
	void FBLogin()
	{
		Debug.Log("Facebook: login requested, no gems granted");
	}
}
