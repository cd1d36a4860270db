// Stand-in for the ad services: each ad only prints its provider.
using System;

public class Ads
{
	public static Ads instance = new Ads();

	public void ShowUnityAd() => Console.WriteLine("ad unity");
	public void ShowAdmobInterstitialAd() => Console.WriteLine("ad admob");
	public void ShowChartboost() => Console.WriteLine("ad chartboost");
}
