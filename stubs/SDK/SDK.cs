// Stand-in for the platform SDKs the game calls (iOSSDK ads, AndroidSDK billing, Global reward points); written from what this project's scripts call.
// Billing and ad services are not rebuilt: each call prints what was asked and answers unpaid, calling no callback back.
// Only a test acting as the paying service may call the game's purchase callbacks itself.
using System;

public static class iOSSDK
{
	public static void showBannerAD() { Console.WriteLine("iOSSDK: banner ad"); }
	public static void requestIntersitialAD() { Console.WriteLine("iOSSDK: interstitial ad requested"); }
	public static void showInterstitrialAD() { Console.WriteLine("iOSSDK: interstitial ad"); }
}

public class AndroidSDK
{
	public static AndroidSDK _instance = new AndroidSDK();
	public void pay(int id) { Console.WriteLine("AndroidSDK: pay(" + id + ") requested - answered unpaid"); }
}

public class Global
{
	public static Global Instance = new Global();
	public void GetProps(int id) { Console.WriteLine("Global: GetProps(" + id + ")"); }
}
