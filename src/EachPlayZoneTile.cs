/*
 * Gets the tile's coordinates from object names and forwards NGUI clicks to the GameSceneManger on
 * CodeHolder.
 */
using UnityEngine;

public class EachPlayZoneTile : MonoBehaviour {

	public int tileX{
		get{return mTileX;}
	}
	
	public int tileY{
		get{return mTileY;}
	}

	private int mTileX;
	private int mTileY;

	private GameSceneManger mManger;

	// Use this for initialization
	void Start () {
		// For example, "PlayZoneTile_3" under "Line_5" gives tileX 3 and tileY 5; any other text
		// in a name makes int.Parse throw.
		mTileX = int.Parse(gameObject.name.Replace("PlayZoneTile_",string.Empty));
		mTileY = int.Parse(transform.parent.gameObject.name.Replace("Line_",string.Empty));
		mManger = CECacaheFind.instance.GetCompoentInGameObject<GameSceneManger>("CodeHolder");
	}

	void OnClick ()
	{
		mManger.OnClickTile (this);
	}
}
