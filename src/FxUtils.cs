/*
 * Spawns one-shot visual effects by instantiating prefabs from FxResHolder.instance and parenting
 * them under the GamePlayZone object, found by full path, or under a parent the caller gives. Each
 * effect is then placed in that parent's local space, with tile positions coming from
 * GameSceneUtils.GetPlayZoneTileCenterPos. The score, coin and chest effects animate with DOTween
 * and destroy their clone from an OnComplete callback, so callers do not clean those up.
 */
using UnityEngine;
using DG.Tweening;
using CopyEngine;

/// <summary>
/// Fx utils.
/// 播放fx的工具类.
/// </summary>
public class FxUtils{
	/// <summary>
	/// The three RenderQueueModifier targets, on the root and its first two children, all point at
	/// the SelectTile widget so each particle layer sorts against it; the prefab needs at least two
	/// children that carry the component.
	/// </summary>
	static public void PlayBoomExplosionFx(int _tileX,int _tileY){
		var gamePlayZoneGo = CECacaheFind.instance.GetGameObjectByFullPath ("UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone");
		var selectTileWidget = CECacaheFind.instance.GetCompoentInGameObject<UIWidget> ("UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone/SelectTile");
		Vector3 localTargetPosV3 = GameSceneUtils.GetPlayZoneTileCenterPos (_tileX, _tileY);
		var boomFxGo = GameObject.Instantiate (FxResHolder.instance.BoomExplosionFXPrefab);
		var mainFxRqm=boomFxGo.GetComponent<RenderQueueModifier> ();
		mainFxRqm.m_target = selectTileWidget;
		var lightFxRqm=boomFxGo.transform.GetChild(0).GetComponent<RenderQueueModifier> ();
		lightFxRqm.m_target=selectTileWidget;
		var secondFxRqm=boomFxGo.transform.GetChild(1).GetComponent<RenderQueueModifier> ();
		secondFxRqm.m_target=selectTileWidget;
		// Parenting comes before localPosition is set because the position is meant relative to
		// the play zone.
		CEGenerate.AddChild (gamePlayZoneGo, boomFxGo);
		boomFxGo.transform.localPosition = localTargetPosV3;
	}
	static public void PlayWrongClickAnimationAtTile(int _tileX,int _tileY){
		var gamePlayZoneGo = CECacaheFind.instance.GetGameObjectByFullPath ("UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone");
		var fxClone=GameObject.Instantiate(FxResHolder.instance.WrongClickAnimationFXPrefab);
		Vector3 localTargetPosV3 = GameSceneUtils.GetPlayZoneTileCenterPos (_tileX, _tileY);
		CEGenerate.AddChild (gamePlayZoneGo, fxClone);
		fxClone.transform.localPosition= localTargetPosV3;

	}
	#region gameover

	/// <summary>
	/// The label starts 30 units above _posV3 and rises 150 while scaling to 1.1 over 0.7 s; for y
	/// = 200 it runs from 230 to 380, then the scale tween's callback destroys it.
	/// </summary>
	static public void PlayGameOverEachItemScoreFlyFX(Vector3 _posV3,int _score){
		var posV3 = _posV3;
		posV3.y += 30;
		var gamePlayZoneGo = CECacaheFind.instance.GetGameObjectByFullPath ("UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone");
		var clone=GameObject.Instantiate(FxResHolder.instance.GameOverFlyScoreFXPrefab);
		CEGenerate.AddChild (gamePlayZoneGo, clone );
		clone.transform.localPosition = posV3;
		UILabel tf = clone.transform.GetChild (0).GetComponent<UILabel> ();
		tf.text = "+" + _score;
		clone.transform.DOLocalMoveY(150,0.7f).SetRelative();
		clone.transform.DOScale (1.1f, 0.7f).OnComplete(()=>{
			CEGenerate.Destroy(clone);
		});
	}

	#endregion
	#region bottomshop
	/// <summary>
	/// Here the caller picks the parent, and _posV3 is in that parent's local space; the label
	/// reads a minus sign plus the count, e.g. "-50".
	/// </summary>
	static public void PlayBottomShopSubCoinsFX(Transform _parent,Vector3 _posV3,int _subCoinsNum){
		var clone=GameObject.Instantiate(FxResHolder.instance.BottomShopSubCoinsFXPrefab);
		CEGenerate.AddChild (_parent, clone);
		clone.transform.localPosition = _posV3;
		UILabel tf = clone.transform.FindChild ("SubNumTF").GetComponent<UILabel> ();
		tf.text = "-" + _subCoinsNum;

		// The clone is destroyed when the rise ends, with the fade.
		clone.transform.DOLocalMoveY (100, 1.0f).SetRelative().OnComplete(()=>{
			CEGenerate.Destroy(clone);
		});
		// Runs alongside the rise, so the label fades to alpha 0 over the same second.
		CEDoTween.DONguiAlpha (clone, 0,1.0f);
	}
	#endregion

	#region open chest
	static public void PlayOpenChestFlyFx (Vector3 _posV3,int _gainCoinsNum)
	{
		var gamePlayZoneGo =			CECacaheFind.instance.GetGameObjectByFullPath ("UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone");

		var clone=GameObject.Instantiate(FxResHolder.instance.OpenChestFlyFXPrefab);
		CEGenerate.AddChild (gamePlayZoneGo, clone );
		clone.transform.localPosition = _posV3;

		var widget = clone.GetComponent<UIWidget> ();
		widget.depth = GameSceneConfig.OPEN_CHEST_FLY_FX_DEPTH;
		UILabel addNumTF = clone.transform.FindChild ("AddNumTF").GetComponent<UILabel> ();
		addNumTF.text = "+" + _gainCoinsNum;
		// Rises 120 units in 0.7 s while growing; both tweens share that duration, so destroying
		// on scale completion also ends the move.
		clone.transform.DOLocalMoveY(120,0.7f).SetRelative();
		clone.transform.DOScale (1.1f, 0.7f).OnComplete(()=>{
			CEGenerate.Destroy(clone);
		});
	}
	#endregion


	#region item drop
	/// <summary>
	/// Uses the combine-item prefab as smoke and ties its render queue to _rqTarget so it sorts
	/// against that widget.
	/// </summary>
	static public void PlayDropItemSmokeFX(Vector3 _targetTileCenterPosV3,UIWidget _rqTarget){
		var gamePlayZoneGo =			CECacaheFind.instance.GetGameObjectByFullPath ("UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone");
		var smokeFX = GameObject.Instantiate (FxResHolder.instance.CombinItemFXPrefab);
		var rqm=smokeFX.GetComponent<RenderQueueModifier> ();
		rqm.m_target = _rqTarget;
		CEGenerate.AddChild (gamePlayZoneGo, smokeFX);
		smokeFX.transform.localPosition = _targetTileCenterPosV3;
	}

	//掉落时,分数增加
	static public void PlayAddScoreFx(MetaCombinItem _meta,Vector3 _targetTileCenterPosV3){
		var gamePlayZoneGo = CECacaheFind.instance.GetGameObjectByFullPath ("UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone");
		var addScoreFX=GameObject.Instantiate(FxResHolder.instance.ItemDropScoreFXPrefab);
		var iconPH = addScoreFX.transform.FindChild ("iconPH");
		var iconWidget = CombineItemFactory.NewCombinItemIcon (_meta);
		iconWidget.depth = 100;
		CEGenerate.AddChild( iconPH, iconWidget);
		var scoreTF = addScoreFX.transform.FindChild ("ScoreTF").GetComponent<UILabel> ();
		scoreTF.text = "+ "+ _meta.combineScore; 
		scoreTF.depth = 100;
		CEGenerate.AddChild (gamePlayZoneGo, addScoreFX);
		Vector3 targetPosV3 = _targetTileCenterPosV3;
		// Starts 100 units above the tile center and rises a further 150 over 1.5 s; a tile at y =
		// 0 goes from 100 to 250.
		targetPosV3.y += 100;
		addScoreFX.transform.localPosition = targetPosV3;
		addScoreFX.transform.DOLocalMoveY (150, 1.5f).SetRelative (true).OnComplete (() => {
			CEGenerate.Destroy (addScoreFX);
		});
		// Fades only to alpha 0.6 over the same 1.5 s; the move tween, not the fade, removes the
		// clone.
		CEDoTween.DONguiAlpha (addScoreFX, 0.6f, 1.5f);
	}
	#endregion
}
