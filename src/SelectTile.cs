/*
 * Drives the selection highlight. It follows the tile selected in DataManger and shows a pulsing
 * icon of the selected item. Update polls both selections every frame. UpdateIcon rebuilds the
 * icon only when the item ID changes, and the highlight is moved out of view when no tile is
 * selected.
 */
using UnityEngine;
using DG.Tweening;
public class SelectTile : MonoBehaviour
{
	private GameObject mSubIconMc;
	private int mLastCheckCombineItemID;
	private EachPlayZoneTile mLastCheckSelectTile;
	private int mSubIconPanelDepth;
	private Vector3 mCenterPosV3;
	private Vector3 mOutsidePosV3;
	
	// Use this for initialization
	void Start ()
	{
		mLastCheckCombineItemID = -1;
		UISprite thisUiSprite = GetComponent<UISprite>();
		// One above the sprite's depth, so the icon draws over the highlight.
		mSubIconPanelDepth = thisUiSprite.depth+1;
		mCenterPosV3 = new Vector3(thisUiSprite.width/2, thisUiSprite.height/2, 0f);
		// The highlight is hidden by moving it to this position rather than by deactivating it.
		mOutsidePosV3 = new Vector3(-1000f, -1000f ,0f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (DataManger.instance.currentSelectItemMeta == null)
		{
			CEGenerate.Destroy(mSubIconMc);
			mSubIconMc = null;
			// -1 marks "no icon", so the next selection with any other ID rebuilds the icon.
			mLastCheckCombineItemID = -1;
		}
		else if (mLastCheckCombineItemID != DataManger.instance.currentSelectItemMeta.ID)
		{
			UpdateIcon();
		}
		
		// The icon check runs before this early return, so the icon updates even while no tile is
		// selected.
		if (DataManger.instance.currentSelectTile == null)
		{
			mLastCheckSelectTile = null;
			transform.localPosition = mOutsidePosV3;
			return;
		}
		
		if (mLastCheckSelectTile == null || mLastCheckSelectTile != DataManger.instance.currentSelectTile)
		{
			// World position is used, so the highlight lands on the tile whatever its parent is.
			transform.position = DataManger.instance.currentSelectTile.transform.position;
			mLastCheckSelectTile = DataManger.instance.currentSelectTile;
		}
	}
	
	private void UpdateIcon()
	{
		CEGenerate.Destroy(mSubIconMc);
		mSubIconMc = CombineItemFactory.NewCombineItemGoFromPrefab(DataManger.instance.currentSelectItemMeta);
		mLastCheckCombineItemID = DataManger.instance.currentSelectItemMeta.ID;
		CEGenerate.AddChild(gameObject, mSubIconMc);
		mSubIconMc.transform.localPosition = mCenterPosV3;
		
		UIWidget thisWidget = mSubIconMc.GetComponent<UIWidget>();
		thisWidget.depth = mSubIconPanelDepth;
		// Scales toward 1.2 over 0.5 s and yoyos back forever until the icon is destroyed.
		mSubIconMc.transform.DOScale(1.2f, 0.5f).SetLoops(-1, LoopType.Yoyo);
	}
}
