/*
 * Counts a UILabel from 0 to 50000 in one second with DOTween, using a thousands-separated format.
 */
using UnityEngine;
using DG.Tweening;

public class GameOverScoreLableComponent
{
	UILabel mScoreLable;

	Tweener	mCurrentTween;
	private int mTweenValue;

	public GameOverScoreLableComponent (UILabel _scoreLabel)
	{
		this.mScoreLable = _scoreLabel;
	}
	private int tweenValue{
		get{return mTweenValue;}
		set{
			mTweenValue = value;
			// For example, 12345 shows as "12,345".
			this.mScoreLable.text = string.Format("{0:0,0}",this.mTweenValue);
		}
	}
	public void OnShow(){
		tweenValue = 0;
		DOTween.To (()=> tweenValue, x=> tweenValue = x, 50000, 1f);
	}
	public void OnHide(){
		
	}

}
