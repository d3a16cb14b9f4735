/*
 * Runs the board animations for merging items and for dropping a new item from the top bar, each
 * as a coroutine started through CEGenerate. Both flows first play the NPC's drop animation and
 * wait 0.2 s. The combine flow detaches the merged items and creates the result item hidden at the
 * check tile. It then tweens the merged items, plus a top bar icon clone unless the combine was
 * triggered, onto that tile, and reveals the result dropping in. The drop flow tweens an icon
 * clone to the tile and creates the item only when that tween completes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using CopyEngine;

public class CombinAnimationDirector {

	public void PlayCombinItemAnimation (CombinResult _combinResult,System.Action _onAnimationPlayComplete)
	{
		CEGenerate.StartCoroutine(DoExecuteCombinItemAnimationFlow(_combinResult,_onAnimationPlayComplete,false));
	}

	public void PlayTriggeredCombinAnimation(CombinResult _combinResult)
	{
		CEGenerate.StartCoroutine(DoExecuteCombinItemAnimationFlow(_combinResult,null,true));
	}

	IEnumerator DoExecuteCombinItemAnimationFlow (CombinResult _combinResult,System.Action _onAnimationPlayComplete,bool _isTriggered)
	{
		// Merged items let go of their tile references before the result item is created on the
		// check tile.
		_combinResult.allRelateItemList.ForEach(
			(eachItem)=>{
				eachItem.CleanTileReference();
			});

		CombineItem newItem = CombineItemFactory.CreateNewItemWithoutAnimation(_combinResult.combinToItemMeta,_combinResult.checkTile.tileX,_combinResult.checkTile.tileY);
		// The result item exists from the start but is detached from the map and hidden;
		// SetMapReference reattaches it only after its drop tween is under way.
		newItem.CleanMapReference();
		newItem.CESetActive(false);

		NPCHandler npc = CECacaheFind.instance.GetCompoentInGameObject<NPCHandler>("UI Root/TopPanel/TopBar/NPC");
		npc.PlayDropItemAnimation();
		yield return new WaitForSeconds(0.2f);

		Vector3 targetPosV3 = GameSceneUtils.GetPlayZoneTileCenterPos(_combinResult.checkTile.tileX,_combinResult.checkTile.tileY);
		float firstEffectTime = 0.3f;
		// A triggered combine has no icon flying in from the top bar; only the merged items move.
		if (!_isTriggered)
		{
			GameObject itemClone = GetTopBarIconClone();
			itemClone.transform.DOLocalMove(targetPosV3,firstEffectTime)
				.OnComplete(
					()=>{
						CEGenerate.Destroy(itemClone);
					});
		}

		_combinResult.allRelateItemList.ForEach(
			(eachItem)=>{
				// Each merged item is destroyed in its own OnComplete, after its 0.3 s tween onto
				// the target tile.
				eachItem.transform.DOLocalMove(targetPosV3,firstEffectTime).SetEase(Ease.InBack)
				.OnComplete(
					()=>{
						CEGenerate.Destroy(eachItem);
					});
			}
		);

		// Waiting the same firstEffectTime makes the sound and the reveal start as the merged
		// items arrive.
		yield return new WaitForSeconds(firstEffectTime);

		if (_combinResult.combinToItemMeta.isMutation)
		{
			SoundFXUtils.PlayCombinMutationFX();
		}else{
			SoundFXUtils.PlayCombinNormalFX();
		}
        
		newItem.CESetActive(true);
		// The item was placed at the tile center, so it now starts 100 units higher. For example,
		// a center y of 40 gives a start y of 140, and it slides back to 40 over 0.4 s.
		Vector3 dropFromPosV3 = newItem.transform.localPosition;
		dropFromPosV3.y += 100;
		newItem.transform.localPosition = dropFromPosV3;

		newItem.transform.DOLocalMove(targetPosV3,0.4f);

		// The callback fires as the drop tween starts, not at the end of the flow; the smoke
		// follows 0.2 s later and the score effect 0.4 s later.
		if (_onAnimationPlayComplete != null)
		{
			_onAnimationPlayComplete();
		}

		yield return new WaitForSeconds(0.2f);
        
		newItem.SetMapReference();
        
		FxUtils.PlayDropItemSmokeFX(targetPosV3, newItem.topDisplayMc);

		yield return new WaitForSeconds(0.2f);

		FxUtils.PlayAddScoreFx(_combinResult.combinToItemMeta,targetPosV3);
	}

	public void PlayDropItemAnimation(MetaCombinItem _dropItemMeta,int _tileX,int _tileY, System.Action _onAnimationPlayComplete)
	{
		CEGenerate.StartCoroutine(DoPlayDropItemAnimation(_dropItemMeta,_tileX,_tileY,_onAnimationPlayComplete));
	}

	IEnumerator DoPlayDropItemAnimation (MetaCombinItem _dropItemMeta,int _tileX,int _tileY,System.Action _onAnimationPlayComplete)
	{
		NPCHandler npc = CECacaheFind.instance.GetCompoentInGameObject<NPCHandler>("UI Root/TopPanel/TopBar/NPC");
		npc.PlayDropItemAnimation();
		yield return new WaitForSeconds(0.2f);
		
		Vector3 targetPosV3 = GameSceneUtils.GetPlayZoneTileCenterPos(_tileX,_tileY);

		GameObject itemClone = GetTopBarIconClone();

		float firstEffectTime = 0.3f;

		// The item is created only in OnComplete, so the callback and sound come about 0.5 s after
		// the call.
		itemClone.transform.DOLocalMove(targetPosV3,firstEffectTime)
			.OnComplete(
				()=>{
					CEGenerate.Destroy(itemClone);
					CombineItemFactory.CreateNewItemWithoutAnimation(_dropItemMeta,_tileX,_tileY);
			
					if (_onAnimationPlayComplete != null)
					{
						_onAnimationPlayComplete();
					}

					SoundFXUtils.PlayNotCombinDropItemFX();
				});
	}
    
	/// <summary>
	/// Clones the first child of the NPC icon placeholder into the play zone at the icon's world
	/// position, with UIWidget depth 100.
	/// </summary>
	GameObject GetTopBarIconClone ()
	{
		GameObject npcDropIcon = CECacaheFind.instance.GetGameObjectByFullPath("UI Root/TopPanel/TopBar/NPC/IconPH");
		GameObject playZone = CECacaheFind.instance.GetGameObjectByFullPath("UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone");

		GameObject itemClone = Object.Instantiate(npcDropIcon.transform.GetChild(0).gameObject);
		CEGenerate.AddChild(playZone,itemClone);
		itemClone.transform.position = npcDropIcon.transform.position;
		
		UIWidget uiWidget = itemClone.GetComponent<UIWidget>();
		uiWidget.depth = 100;
		
		return itemClone;
	}
}
