using UnityEngine;
using DG.Tweening;

/// <summary>
/// Counts the label up to the round score; drops jump instantly.
/// </summary>
public class InSceneGameScoreLable : MonoBehaviour {
	
	private UILabel mScoreLabel;
	private Tweener mCurrentTween;
	private int mTweenValue;
	private int mLastCheckScore;
	
	private int tweenValue
	{
		get
		{
			return mTweenValue;
		}
		
		set
		{
			mTweenValue = value;
			// Thousands separator, e.g. 12345 shows as "12,345".
			mScoreLabel.text = string.Format("{0:#,0}", mTweenValue);
		}
	}
	
	
	// Use this for initialization
	void Start () {
		mScoreLabel = GetComponent<UILabel>();
		mLastCheckScore = -1;
	}
	
	// Update is called once per frame
	void Update () {
		int currentScore = DataManger.instance.currentRoundScore;
		if (currentScore > mLastCheckScore)
		{
			// Kill the running count so two tweens never write the label.
			if (mCurrentTween != null)
			{
				mCurrentTween.Kill();
				mCurrentTween = null;
			}
			
			mCurrentTween = DOTween.To(()=> tweenValue, x=> tweenValue = x, currentScore, 0.5f).OnComplete(()=> {
				mCurrentTween = null;
			});
		}
		else if (currentScore < mLastCheckScore)
		{
			// A drop also kills a running count, so it cannot end on the old score.
			if (mCurrentTween != null)
			{
				mCurrentTween.Kill();
				mCurrentTween = null;
			}
			tweenValue = currentScore;
		}
		mLastCheckScore = currentScore;
	}
}
