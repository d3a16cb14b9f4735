/*
 * Builds the ad channel's executer once, on first use, and initializes it straight away. The
 * executer reports one completion flag, which ShowRewardVideo turns into a call of exactly one of
 * its two callbacks. isReady asks the executer anew on every read.
 */
using System;

/// <summary>
/// Rewarded videos through the ad channel.
/// </summary>
public class IADManger {
	private static IADManger mInstance;

	private IADExecuter mExecuter;

	public static IADManger instance {
		get {
			if(mInstance == null) {
				mInstance = new IADManger();
				mInstance.mExecuter = new VungleAD();
				mInstance.mExecuter.Initialzie();
			}
			return mInstance;
		}
	}

	public bool isReady {
		get { return mExecuter.IsReady(); }
	}

	public void ShowRewardVideo(Action _onComplete, Action _onFailed) {
		mExecuter.ShowRewardVideo(isComplete => {
			if(isComplete) {
				_onComplete();
			} else {
				_onFailed();
			}
		});
	}
}
