/*
 * Animates a jump monster moving to a new tile. The face and hand animators enter a move state,
 * and the monster vanishes in smoke. It then reappears at the target tile's centre with its depth
 * re-sorted, and it leaves the move state 0.8s after the start.
 */
using System.Collections;
using UnityEngine;

public class JumpMonsterAnimator : MonsterAnimatorBasic 
{
	Animator mFaceAnimator;
	
	Animator mHandAnimator;
	
	public override void PlayMoveToNewPlaceAnimation(int _tileX , int _tileY)
	{
		// Both child animators are found on the first move and kept in the fields for later moves.
		if(mFaceAnimator == null){
			mFaceAnimator = mTarget.transform.FindChild("Body/Face").GetComponent<Animator>();	
		}
		
		if(mHandAnimator == null){
			mHandAnimator = mTarget.transform.FindChild("Hand").GetComponent<Animator>();	
		}
		
		CEGenerate.StartCoroutine(DoPlayMoveToNewPlaceAnimation(_tileX , _tileY));
	}
	
	IEnumerator DoPlayMoveToNewPlaceAnimation (int _tileX , int _tileY)
	{
		mFaceAnimator.SetBool("isDuringMove", true);
		
		mHandAnimator.SetBool("isDuringMove", true);
		
		yield return new WaitForSeconds(0.2f);
		
		FxUtils.PlayDropItemSmokeFX(mTarget.transform.localPosition , mTarget.topDisplayMc);
		
		CEGenerate.CESetActive(mTarget , false);
		
		yield return new WaitForSeconds(0.2f);
		
		mTarget.transform.localPosition = GameSceneUtils.GetPlayZoneTileCenterPos(_tileX , _tileY);

		CEGenerate.CESetActive(mTarget , true);

		mTarget.SortDepth();
		
		yield return new WaitForSeconds(0.4f);
		
		mFaceAnimator.SetBool("isDuringMove" , false);
		
		mHandAnimator.SetBool("isDuringMove" , false);
	}
}
