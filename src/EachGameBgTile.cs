/*
 * Redraws one background tile's sprite when its attribute in DataManger changes. Tile indices come
 * from the object's own name and its parent's name; for example, "GameBgTile_3" under "Line_2" is
 * tile (3,2).
 */
using UnityEngine;

public class EachGameBgTile : MonoBehaviour
{
	int mTileIndexX;
	int mTileIndexY;
	int mLastCheckTileAttribute;
	
	UISprite mTargetMc;
	
	void Start ()
	{
		// int.MinValue makes the first Update always set the sprite.
		mLastCheckTileAttribute = int.MinValue;

		mTileIndexX = int.Parse (gameObject.name.Replace ("GameBgTile_", string.Empty));
		mTileIndexY = int.Parse (transform.parent.gameObject.name.Replace ("Line_", string.Empty));
		
		mTargetMc = GetComponent<UISprite> ();
	}
	
	void Dispose ()
	{
		
	}
	
	void Update ()
	{
		int currentAttribute = DataManger.instance.GetBgTileAttributeByTileIndex (mTileIndexX, mTileIndexY);
		
		if (currentAttribute != mLastCheckTileAttribute) {
			mLastCheckTileAttribute = currentAttribute;
			mTargetMc.spriteName = "Tile_" + mLastCheckTileAttribute;
		}
	}
}
