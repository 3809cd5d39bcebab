// Stand-in for the ads and store-rating service: it prints what was asked for and shows nothing.
using System;

public static class TsAdsManager
{
	public static void ShowAdmobInterstitial ()
	{
		Console.WriteLine ("TsAdsManager.ShowAdmobInterstitial");
	}

	public static void ShowChartboost ()
	{
		Console.WriteLine ("TsAdsManager.ShowChartboost");
	}

	public static void RateUs ()
	{
		Console.WriteLine ("TsAdsManager.RateUs");
	}
}
