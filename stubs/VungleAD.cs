// Stand-in for the ad network's rewarded-video channel behind IADExecuter: always ready, and each
// video is reported as watched to the end. Nothing is shown; it prints what happens.
using System;

public class VungleAD : IADExecuter
{
	public void Initialzie() { Console.WriteLine("Ads: initialised"); }

	public bool IsReady() { return true; }

	public void ShowRewardVideo(Action<bool> _onComplete)
	{
		Console.WriteLine("Ads: reward video watched to the end");
		_onComplete(true);
	}
}
