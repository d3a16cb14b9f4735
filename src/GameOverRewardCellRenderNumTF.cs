/*
 * Counts an "x N" label up to the reward count, pulsing its scale on each change.
 */
using DG.Tweening;
using UnityEngine;

public class GameOverRewardCellRenderNumTF : MonoBehaviour {
	private Tweener mScaleTween;
	private int mTweenValue;
	private int tweenValue{
		get{return mTweenValue;}
		set{
			// Acts only on a changed value: it kills the previous pulse without completing it,
			// resets the scale to one, then grows to 1.5 over 0.2 s and yoyos back.
			if (mTweenValue != value) {
				mTweenValue = value;
				if (this.mScaleTween != null) {
					this.mScaleTween.Kill (false);
				}
				mNumTF.transform.localScale=Vector3.one;
				this.mScaleTween=mNumTF.transform.DOScale (new Vector3 (1.5f, 1.5f, 1.5f), 0.2f).SetLoops (2,LoopType.Yoyo).OnComplete(()=>{
					this.mScaleTween=null;
				});
				this.mNumTF.text = "x "+this.mTweenValue;
			}
		}
	}
	private UILabel mNumTF;
	void Awake(){
		mNumTF = this.transform.Find ("NumTF").GetComponent<UILabel> ();
	}

	public void Refresh(GameOverCellRenderData _data){
		mNumTF.text = "x 0";
		// Interpolates linearly over 2 s; for num 10 the label steps from x 1 to x 10 about every
		// 0.2 s.
		DOTween.To (()=> tweenValue, x=> tweenValue = x, _data.num, 2f).SetEase(Ease.Linear);
	}

}
