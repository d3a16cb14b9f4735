/*
 * Static animations for board items: a drop-in entry and a game-over exit that destroys the item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using CopyEngine;

public class ItemAnimationUtils
{

	public static void PlayNewByInitAnimation (CombineItem _target, bool _isMarkTile)
	{
		// The tile is marked while the item falls. If _isMarkTile is true, it is unmarked when the
		// drop lands; otherwise it stays marked.
		DataManger.instance.MarkPlayZoneTileByIndex (_target.tileX, _target.tileY); 
		
		Vector3 fromV3 = GameSceneUtils.GetPlayZoneTileCenterPos (_target.tileX, _target.tileY);
		
		Vector3 currentV3 = new Vector3 (fromV3.x, fromV3.y + 1000, fromV3.z);
		
		_target.transform.localPosition = currentV3;
		
		Sequence theSequence = DOTween.Sequence ();
		
		// A random delay of up to 1s spreads the drops out, so items don't all land together.
		theSequence.SetDelay (UnityEngine.Random.Range (0.0f, 1.0f));

		theSequence.Append (_target.transform.DOLocalMove (fromV3, 0.40f).SetEase (Ease.Linear).OnComplete (() => {
			if (_isMarkTile) {
				DataManger.instance.UnMarkPlayZoneTileByIndex (_target.tileX, _target.tileY); 
			}
		}));

		// Two yoyo loops scale the item to 1.2 and back, a bounce after landing.
		theSequence.Append (_target.transform.DOScale (1.2f, 0.2f).SetLoops (2, LoopType.Yoyo));
		
		theSequence.Play ();
	}

	public static void PlayGameOverAnimationAndDestory(CombineItem _target)
	{
		CEGenerate.StartCoroutine(DoPlayGameOverAnimationAndDestory(_target));
	}


	static IEnumerator DoPlayGameOverAnimationAndDestory (CombineItem _target)
	{
		// Each item waits a random 0 to 1.5s, then scales for 0.5s, so the slowest one ends after
		// 2s.
		yield return new WaitForSeconds (UnityEngine.Random.Range (0f, 1.5f));
		
		FxUtils.PlayGameOverEachItemScoreFlyFX (_target.transform.localPosition, _target.meta.combineScore);

		_target.transform.DOScale (2f, 0.5f).OnComplete (() => {
			CEGenerate.Destroy (_target);
		});
		
		CEDoTween.DONguiAlpha (_target, 0f, 0.5f);

	}
	
}
