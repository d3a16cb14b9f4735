using UnityEngine;
using DG.Tweening;

public class BottomBarCoinsNumTF : MonoBehaviour
{
	public GameObject SubMoneyFXPrefab;
	
	public Transform fxStartPosPH;
	
	UILabel  mLabel;
	
	/// <summary>
	/// The -1 start value forces a tween on the first frame.
	/// </summary>
	int mLastCheckCoins;
	
	Tweener mCurrentTween;
	
	int tweenValue {
		get { return mTweenValue;}
		set {
			mTweenValue = value;
			mLabel.text = string.Format ("{0:#,0}", mTweenValue);
		}
	}
	
	int mTweenValue;
	
	void Start ()
	{
		mLabel = GetComponent<UILabel> ();
		mLastCheckCoins = -1;
	}
	
	void Update ()
	{
		int currentCoins = PlayerVo.instance.fastGetCoinsNum;
		
		if (currentCoins != mLastCheckCoins) {
			// Any running tween is killed so that only one tween drives the label and it always
			// ends on the newest value.
			if (mCurrentTween != null) {
				mCurrentTween.Kill ();
				mCurrentTween = null;
			}
			
			mCurrentTween = DOTween.To (() => tweenValue, (x) => tweenValue = x,
				currentCoins, 0.5f).OnComplete (() => {
					mCurrentTween = null;
				});
		}
		
		// The effect plays only when coins drop, and it shows the amount spent. It never plays on
		// the first frame, because mLastCheckCoins is -1 then.
		if (currentCoins < mLastCheckCoins) {
			FxUtils.PlayBottomShopSubCoinsFX (transform.parent, fxStartPosPH.localPosition, (mLastCheckCoins - currentCoins));	
		}
		
		mLastCheckCoins = currentCoins; 
	}
}
