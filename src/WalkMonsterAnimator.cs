/*
 * Animates a walk monster's move as a jump tween and keeps the face Animator's isDuringMove flag
 * on for the jump.
 */
using UnityEngine;
using DG.Tweening;

public class WalkMonsterAnimator : MonsterAnimatorBasic {

	private Animator mFaceAnimator;

	public override void PlayMoveToNewPlaceAnimation (int _tileX, int _tileY)
	{
		if (mFaceAnimator == null)
		{
			// The face Animator is looked up on the first move and cached after that.
			mFaceAnimator = mTarget.transform.FindChild("Body/Face").GetComponent<Animator>();
		}

		mFaceAnimator.SetBool("isDuringMove",true);

		Vector3 playZoneTileCenterPos = GameSceneUtils.GetPlayZoneTileCenterPos(_tileX,_tileY);
		// The monster makes 3 hops of height 50 over 0.7 s after a 0.2 s delay, while SortDepth
		// runs right away rather than after the tween.
		mTarget.transform.DOLocalJump(playZoneTileCenterPos
		                              ,50
		                              ,3
		                              ,0.7f)
		                 .SetDelay(0.2f)
		                 .SetEase(Ease.Linear)
		                 .OnComplete(
			()=>{
				mFaceAnimator.SetBool("isDuringMove",false);
			}
		);

		mTarget.SortDepth();
	}
}
