// Stand-ins for the ad SDKs that MainMenuButtonScript calls: each call prints what was asked; no ad
// is ever cached or shown, and nothing is sent anywhere.
using System;

public static class AdNetworkID_Android
{
	public const string HEYZAP_PUBLISHER_ID = "stand-in-publisher";
	public static void LoadAdNetworks() => Console.WriteLine("ads: load ad networks");
}

public static class HeyzapAds
{
	public static void start(string publisherId, int options) => Console.WriteLine($"ads: Heyzap start {publisherId} {options}");
}

public static class HZInterstitialAd
{
	public static void fetch(string tag) => Console.WriteLine($"ads: Heyzap fetch interstitial {tag}");
	public static void show(string tag) => Console.WriteLine($"ads: Heyzap show interstitial {tag}: none cached");
}

public static class AdMob
{
	public static void showInterstitial() => Console.WriteLine("ads: AdMob show interstitial: none cached");
}

public static class AdNetwork
{
	public static void moreAppsLink() => Console.WriteLine("ads: open more apps link");
	public static void SendFeedbackMail() => Console.WriteLine("ads: feedback mail asked, not sent");
}
