/*
 * Creates board items from item metadata and passes every animated creation to one shared
 * CombinAnimationDirector. CreateNewItemWithoutAnimation does the core work: it gets the prefab
 * object, parents it to the play zone at the tile center, and adds the component chosen by
 * itemType. It then links that component to its animator and writes it into the tile info. Both
 * stuck helpers are static, so all walk monsters share one helper object and all jump monsters
 * share another.
 */
using UnityEngine;

public class CombineItemFactory {

	private static WalkMonsterIsStuckCalculateHelper mWalkStuckCalculateHelper = new WalkMonsterIsStuckCalculateHelper();
	private static JumpMonsterIsStuckCalculateHelper mJumpStuckCalculateHelper = new JumpMonsterIsStuckCalculateHelper();
	private static CombinAnimationDirector mCombinDirector = new CombinAnimationDirector();

	public static void CreateNewItemByCombine (CombinResult _combinResult,System.Action _onAnimationPlayComplete)
	{
		mCombinDirector.PlayCombinItemAnimation(_combinResult,_onAnimationPlayComplete);
	}

	public static void CreateNewItemWithoutCombine (MetaCombinItem _dropItemMeta,int _tileX,int _tileY, System.Action _onAnimationPlayComplete)
	{
		mCombinDirector.PlayDropItemAnimation(_dropItemMeta,_tileX,_tileY,_onAnimationPlayComplete);
	}

	public static void CreateNewItemByTriggeredCombin (CombinResult _combinResult)
	{
		mCombinDirector.PlayTriggeredCombinAnimation(_combinResult);
	}
	
	/// <summary>
	/// Creates the item the same way as CreateNewItemWithoutAnimation, then plays the animator's
	/// init animation on it.
	/// </summary>
	public static CombineItem CreateNewItemForInit(MetaCombinItem _meta,int _tileX,int _tileY)
	{
		CombineItem item = CombineItemFactory.CreateNewItemWithoutAnimation(_meta,_tileX,_tileY);
		item.animator.PlayNewByInitAnimation();
		
		return item;
	}
    
	public static CombineItem CreateNewItemWithoutAnimation (MetaCombinItem _meta,int _tileIndexX,int _tileIndexY)
	{
		GameObject itemGo = NewCombineItemGoFromPrefab(_meta);
		GameObject playZone = CECacaheFind.instance.GetGameObjectByFullPath("UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone");
		CEGenerate.AddChild(playZone,itemGo);
		
		Vector3 posV3 = GameSceneUtils.GetPlayZoneTileCenterPos(_tileIndexX,_tileIndexY);
		itemGo.transform.localPosition = posV3;

		// An itemType other than "normal", "walkMonster" or "jumpMonster" gets no component, and
		// null is returned while the GameObject stays in the play zone.
		CombineItem item = null;
		if (_meta.itemType.Equals("normal")) {
			item = InitNormalCombinItem(itemGo,_meta,_tileIndexX,_tileIndexY);
		} else if(_meta.itemType.Equals("walkMonster") || _meta.itemType.Equals("jumpMonster")){
			item = InitMonster(itemGo,_meta,_tileIndexX,_tileIndexY);
		}
		
		return item;
	}

	//common item init
	static CombineItem InitNormalCombinItem (GameObject _targetGo,MetaCombinItem _meta,int _tileIndexX,int _tileIndexY)
	{
		CombineItem item = _targetGo.AddComponent<CombineItem>();
		// The animator is created and pointed at the item before Initialize runs.
		item.animator = new NormalCombinItemAnimator();
		item.animator.target = item;
		item.Initialize();

		DataEachTileInfo tileInfo = DataManger.instance.GetTileInfo(_tileIndexX,_tileIndexY);
		tileInfo.item = item;
		item.meta = _meta;
		item.tileX = _tileIndexX;
		item.tileY = _tileIndexY;

		// Only normal items unmark the play zone tile; InitMonster does not.
		DataManger.instance.UnMarkPlayZoneTileByIndex(_tileIndexX,_tileIndexY);

		return item;
	}
	
	//walk monster and jump monster.Share the same logic.
	static CombineItem InitMonster (GameObject _targetGo,MetaCombinItem _meta, int _tileIndexX,int _tileIndexY)
	{
		// Each monster is also added to a monster list in DataManger;
		// MonsterBasic.CleanTileReference removes it from the same list.
		MonsterBasic item = null;
		if (_meta.itemType == "walkMonster") {
			item = _targetGo.AddComponent<WalkMonster>();
			item.animator = new WalkMonsterAnimator();
			item.helper = mWalkStuckCalculateHelper;
			DataManger.instance.allMoveMonsterList.Add(item);
		}else if (_meta.itemType == "jumpMonster") {
			item = _targetGo.AddComponent<JumpMonster>();
			item.animator = new JumpMonsterAnimator();
			item.helper = mJumpStuckCalculateHelper;
			DataManger.instance.allJumpMonsterList.Add(item);
		}
		// This is only reached for the two monster types, so item has been set above.
		item.animator.target = item;
		item.Initialize();
		DataEachTileInfo tileInfo = DataManger.instance.GetTileInfo(_tileIndexX,_tileIndexY);
		tileInfo.item = item;
		item.meta = _meta;
		item.tileX = _tileIndexX;
		item.tileY = _tileIndexY;
		return item;
	}

	public static GameObject NewCombineItemGoFromPrefab(MetaCombinItem meta)
	{
		return ItemResHolder.GetItemPrefabByName(meta.prefabName);
	}
    
	/// <summary>
	/// Returns the UIWidget on the object ItemResHolder gives for the meta's prefabName.
	/// </summary>
	public static UIWidget NewCombinItemIcon(MetaCombinItem _meta)
	{
		GameObject icon = NewCombineItemGoFromPrefab(_meta);
		return icon.GetComponent<UIWidget>();
	}
}
