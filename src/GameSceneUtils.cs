/*
 * Static helpers for the game scene. They find play-zone tile positions through a cached path
 * lookup, clone scene objects by path, and classify tiles and item metas.
 */
using UnityEngine;

public class GameSceneUtils
{
	public static Vector3 GetPlayZoneTileCenterPos(int _tileIndexX, int _tileIndexY)
	{
		// The path names the row from _tileIndexY and the column from _tileIndexX. For example,
		// (2,3) looks up Line_3/PlayZoneTile_2.
		string thisPath = "UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone/Line_"+_tileIndexY+"/PlayZoneTile_"+_tileIndexX;
		UIWidget tileWidget = CECacaheFind.instance.GetCompoentInGameObject<UIWidget>(thisPath);
		Transform lineTrans = tileWidget.transform.parent;
		
		Vector3 returnPosV3 = tileWidget.transform.localPosition;
		returnPosV3.x += tileWidget.width/2;
		// The result mixes coordinates. x is the tile's local x plus half its width, and y is the
		// parent row's local y plus half the tile height. Integer division drops halves, so a
		// width of 101 adds 50.
		returnPosV3.y = lineTrans.localPosition.y;
		returnPosV3.y += tileWidget.height/2;
		return returnPosV3;
	}
	
	public static GameObject GetCloneGoByPath(string _fullPath)
	{
		GameObject originalGo = CECacaheFind.instance.GetGameObjectByFullPath(_fullPath);
		if (originalGo != null)
		{
			// The clone comes from the cached original, so changes to the clone leave the original
			// unchanged.
			return MonoBehaviour.Instantiate(originalGo);
		}
		else
		{
			Debug.LogErrorFormat("Can't find prefab at : {0} ", _fullPath);
			return null;
		}
	}
	
	public static bool IsSwapTile(int _tileX, int _tileY)
	{
		return (_tileX == GameSceneConfig.GAME_PLAY_ZONE_SWAP_PLACE_TILE_X && _tileY == GameSceneConfig.GAME_PLAY_ZONE_SWAP_PLACE_TILE_Y);
	}
	
	public static bool IsBoom(MetaCombinItem _meta)
	{
		// The item type string must match exactly.
		return (_meta.itemType == "boom");
	}
	
	public static bool IsCrystal(MetaCombinItem _meta)
	{
		return false;
	}
	
	public static bool IsShovel(MetaCombinItem _meta)
	{
		return false;
	}
}
