/*
 * Shows the item held in the swap slot as an icon under the IconPH child. Each frame it reads
 * DataManger.currentSwapPlaceMeta. Null clears the icon, and a changed item ID rebuilds it through
 * CombineItemFactory at the holder's origin, one depth above this widget.
 */
using UnityEngine;
using DG.Tweening;
public class SwapPlaceTile : MonoBehaviour
{
	private GameObject mSubIconMc;
	private int mLastCheckCombineItemID;
	private int mSubIconPanelDepth;
	private Vector3 mCenterPosV3;
	private GameObject mIconPH;
	
	// Use this for initialization
	void Start ()
	{
		mLastCheckCombineItemID = -1;
		// Needs a direct child named IconPH; without one, Start throws.
		mIconPH = transform.FindChild("IconPH").gameObject;
		UIWidget thisWidget = GetComponent<UIWidget>();
		mSubIconPanelDepth = thisWidget.depth+1;
		mCenterPosV3 = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (DataManger.instance.currentSwapPlaceMeta == null)
		{
			CEGenerate.Destroy(mSubIconMc);
			mSubIconMc = null;
			mLastCheckCombineItemID = -1;
		}
		else if (mLastCheckCombineItemID != DataManger.instance.currentSwapPlaceMeta.ID)
		{
			UpdateIcon();
		}
	}
	
	private void UpdateIcon()
	{
		CEGenerate.Destroy(mSubIconMc);
		mSubIconMc = CombineItemFactory.NewCombineItemGoFromPrefab(DataManger.instance.currentSwapPlaceMeta);
		mLastCheckCombineItemID = DataManger.instance.currentSwapPlaceMeta.ID;
		// Parenting to IconPH makes the zero local position the holder's origin.
		CEGenerate.AddChild(mIconPH, mSubIconMc);
		mSubIconMc.transform.localPosition = mCenterPosV3;
		
		UIWidget thisWidget = mSubIconMc.GetComponent<UIWidget>();
		thisWidget.depth = mSubIconPanelDepth;
	}
}
