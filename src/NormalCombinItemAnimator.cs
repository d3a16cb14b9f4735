/*
 * Animates normal items through DOTween tweens on the target's transform. The target setter must
 * be called before any other method. Only the yoyo tweens are kept in fields, so StopYoYoAnimation
 * and Dispose can kill them; the other tweens run on their own.
 */
using UnityEngine;
using DG.Tweening;
using CopyEngine;

public class NormalCombinItemAnimator : ICombineItemAnimator {
	
	private Tweener mCurrentTweenX;
	private Tweener mCurrentTweenY;

	protected CombineItem mTarget;
	public CombineItem target
	{
		set
		{
			mTarget = value;
		}
	}

	/// <summary>
	/// If the item was called to use as combin item, play youyo animation by target item relative direction (the item to combin item).
	/// </summary>
	public virtual void StartYoYoAnimation(int _targetTileX, int _targetTileY)
	{
		Vector3 playZoneTileCenterPos = GameSceneUtils.GetPlayZoneTileCenterPos(_targetTileX, _targetTileY);
		Vector3 myPosV3 = GameSceneUtils.GetPlayZoneTileCenterPos(mTarget.tileX,mTarget.tileY);
		// For example, if the two tile centers differ only in x, the direction is (±1, 0, 0), so
		// only X swings 10 units out and back every 0.4 s; a diagonal gives about 7 units per
		// axis.
		Vector3 myToTargetV3 = (playZoneTileCenterPos - myPosV3).normalized;

		if (myToTargetV3.x != 0)
		{
			mCurrentTweenX = mTarget.transform.DOLocalMoveX(myToTargetV3.x * 10,0.4f).SetRelative().SetLoops(-1,LoopType.Yoyo);
		}
		if (myToTargetV3.y != 0)
		{
			mCurrentTweenY = mTarget.transform.DOLocalMoveY(myToTargetV3.y * 10,0.4f).SetRelative().SetLoops(-1,LoopType.Yoyo);
		}
	}

	/// <summary>
	/// After youyo animation was called, when use done, stop it.
	/// </summary>
	public virtual void StopYoYoAnimation()
	{
		if (mCurrentTweenX != null)
		{
			mCurrentTweenX.Kill();
			mCurrentTweenX = null;
		}
		if (mCurrentTweenY != null)
		{
			mCurrentTweenY.Kill();
			mCurrentTweenY = null;
		}

		// Killing a yoyo mid-swing leaves the item offset, so it snaps back to its tile center.
		Vector3 playZoneTileCenterPos = GameSceneUtils.GetPlayZoneTileCenterPos(mTarget.tileX,mTarget.tileY);
		mTarget.transform.localPosition = playZoneTileCenterPos;
	}

	public void PlayNewByInitAnimation ()
	{
		ItemAnimationUtils.PlayNewByInitAnimation(mTarget, true);
	}
	
	//playAnimation Type : Drop
	public virtual void PlayNewByDropAnimation()
	{
		Sequence seq = DOTween.Sequence();
		
		seq.Append(mTarget.transform.DOLocalRotate(new Vector3(0,0,10),0.1f));
		seq.Append(mTarget.transform.DOLocalRotate(new Vector3(0,0,0),0.1f));
		seq.Append(mTarget.transform.DOLocalRotate(new Vector3(0,0,-10),0.1f));
		seq.Append(mTarget.transform.DOLocalRotate(new Vector3(0,0,0),0.1f));
		
		seq.Play();
	}

	//playAnimation Type : combine
	public virtual void PlayNewByCombineAnimation()
	{
		// Keeps the y the item had before the call, lifts it 30 units above its tile center, then
		// after 0.2 s lowers it back to that y over 0.2 s.
		Vector3 v3 = mTarget.transform.localPosition;
		mTarget.transform.DOLocalMoveY(v3.y,0.2f).SetDelay(0.2f);

		Vector3 playZoneTileCenterPos = GameSceneUtils.GetPlayZoneTileCenterPos(mTarget.tileX,mTarget.tileY);
		playZoneTileCenterPos.y += 30;
		mTarget.transform.localPosition = playZoneTileCenterPos;
	}

	//playAnimation Type : destory
	public virtual void PlayDestoryByUseAsCombine (int _targetTileX, int _targetTileY)
	{
		Vector3 playZoneTileCenterPos = GameSceneUtils.GetPlayZoneTileCenterPos(_targetTileX, _targetTileY);
		mTarget.transform.DOLocalMove(playZoneTileCenterPos,0.2f).OnComplete(
			()=>{
				Object.Destroy(mTarget.gameObject);
			}
		);

	}

	public void PlayOpenChestAnimationAndDestory ()
	{
		Vector3 v3 = mTarget.transform.localPosition;
		v3.y += 30;
		// The coin effect starts 30 units above the item while the item grows to twice its scale
		// and fades out over 0.5 s, then is destroyed.
		FxUtils.PlayOpenChestFlyFx(v3,mTarget.meta.clickGainCoinsNum);

		mTarget.transform.DOScale(2,0.5f).OnComplete(
			()=>{
				CEGenerate.Destroy(mTarget);
			});
		mTarget.DONguiAlpha(0,0.5f);
	}

	public void PlayGameOverAnimationAndDestory ()
	{
		ItemAnimationUtils.PlayGameOverAnimationAndDestory(mTarget);
	}

	public void Dispose()
	{
		// Unlike StopYoYoAnimation, this kills the yoyo tweens without resetting the position.
		if (mCurrentTweenX != null)
		{
			mCurrentTweenX.Kill();
			mCurrentTweenX = null;
		}
		if (mCurrentTweenY != null)
		{
			mCurrentTweenY.Kill();
			mCurrentTweenY = null;
		}
	}
}
