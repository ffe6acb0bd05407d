// Stand-in for the GameFeat icon-ad SDK (an ad service, not rebuilt): it prints what the ad
// would do and shows nothing.
using System;

public class GameFeatManager
{
	private static readonly GameFeatManager _instance = new GameFeatManager();

	public bool _isQuitPopup;

	public static GameFeatManager GetInstance()
	{
		return _instance;
	}

	public void loadGF()
	{
		Console.WriteLine("GameFeat: load the ad list");
	}

	public void visibleIconAd()
	{
		Console.WriteLine("GameFeat: show the icon ads");
	}

	public void invisibleIconAd()
	{
		Console.WriteLine("GameFeat: hide the icon ads");
	}
}
