/*
 * Base component for a board item. It holds the item's meta, tile position and animator, and sets
 * its draw depth from its tile. It also updates DataManger's tile marks and tile info when the
 * item takes or leaves a tile. topDisplayMc returns the last child target of an ItemDepthAdjust
 * when there is one, and the item's own widget otherwise.
 */
using UnityEngine;

public class CombineItem : MonoBehaviour
{
	public MetaCombinItem meta;
	
	public int tileX;
	
	public int tileY;
	
	public ICombineItemAnimator animator;


    public UIWidget topDisplayMc
	{
		get 
		{
            ItemDepthAdjust theAdjust = this.GetComponent<ItemDepthAdjust>();

            if (theAdjust != null)
            {
                return theAdjust.allSubChildArray[theAdjust.allSubChildArray.Length - 1].target;
            }
			else
			{
				return mMcWidget;
			}
			
		}
	}


	UIWidget mMcWidget;

	public virtual void Initialize ()
	{
		mMcWidget = GetComponent<UIWidget> ();
	}

	/// <summary>
	/// SortDepth uses mMcWidget, which only Initialize sets, so Initialize must run before Start.
	/// </summary>
	void Start ()
	{
        SortDepth ();

	}

    void OnDestroy ()
    {
        animator.Dispose(); 
    }

	// EventSystem sort with depth  
	public void SortDepth ()
	{
		// A higher tileY gives a lower depth, and x breaks ties; for example, with 6 rows, tile
		// (2,1) gets (6-1)*10+2 = 52.
		mMcWidget.depth = (GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y - tileY) * 10 + tileX;
	}

	public void SetMapReference ()
	{
		DataManger.instance.UnMarkPlayZoneTileByIndex (tileX, tileY);
	}

	public void CleanMapReference ()
	{
		DataManger.instance.MarkPlayZoneTileByIndex (tileX, tileY);
	}

	public virtual void CleanTileReference ()
	{
		DataEachTileInfo tileInfo = DataManger.instance.GetTileInfo (tileX, tileY); 
		
		tileInfo.item = null;

		DataManger.instance.MarkPlayZoneTileByIndex (tileX, tileY);
	}
}
