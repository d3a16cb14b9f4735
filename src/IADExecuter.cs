/*
 * Contract for an ad provider that initializes, reports whether it is ready and shows rewarded
 * videos.
 */
using System;

public interface IADExecuter
{

	void Initialzie();


	bool IsReady();



	void ShowRewardVideo(Action<bool> _onComplete);

}
