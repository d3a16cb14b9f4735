/*
 * Shared base for monster animators. The game-over and drop-in animations are passed to
 * ItemAnimationUtils, subclasses supply the move animation, and the other interface methods do
 * nothing.
 */
using UnityEngine;

public abstract class MonsterAnimatorBasic: ICombineItemAnimator , IMonsterItemAnimator
{
	protected CombineItem mTarget;
	
	public void Dispose ()
	{
		
	}
	
	public CombineItem target {set{mTarget = value;}}

	public void PlayGameOverAnimationAndDestory ()
	{
		ItemAnimationUtils.PlayGameOverAnimationAndDestory(mTarget);	
	}
	
	public void PlayNewByInitAnimation ()
	{
        // Passing false leaves the tile marked after the drop lands.
        ItemAnimationUtils.PlayNewByInitAnimation (mTarget , false);
	}
	
	public void StartYoYoAnimation (int _targetTileX, int _targetTileY)
	{
	}
	
	public abstract void PlayMoveToNewPlaceAnimation(int _tileX , int _tileY);
	public void PlayOpenChestAnimationAndDestory()
	{
	}
	
	public void StopYoYoAnimation()
	{
	}
	
	public void PlayNewByDropAnimation ()
	{
	}

	
	public void PlayNewByCombineAnimation ()
	{
	}
	
	public void PlayDestoryByUseAsCombine (int _targetTileX, int _targetTileY)
	{
	}
}
