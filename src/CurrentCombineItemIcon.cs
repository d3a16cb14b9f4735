/*
 * Shows the icon of the item currently selected in DataManger. Each frame it checks the selection
 * and rebuilds the icon as a child of this object only when the selected meta object changes.
 */
using UnityEngine;

public class CurrentCombineItemIcon : MonoBehaviour
{
	private MetaCombinItem mCurrentDisplayMeta;
	private GameObject mCurrentIcon;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The metas are compared by reference. While both are null this branch runs every frame
		// but creates no icon.
		if (mCurrentDisplayMeta == null || mCurrentDisplayMeta != DataManger.instance.currentSelectItemMeta)
		{
			mCurrentDisplayMeta = DataManger.instance.currentSelectItemMeta;
			CEGenerate.Destroy(mCurrentIcon);
			
			if (mCurrentDisplayMeta != null)
			{
				mCurrentIcon = CombineItemFactory.NewCombineItemGoFromPrefab(mCurrentDisplayMeta);
				CEGenerate.AddChild(gameObject, mCurrentIcon);
				UIWidget thisWidget = mCurrentIcon.GetComponent<UIWidget>();
				// Puts the icon at the top-bar depth so it draws at that layer.
				thisWidget.depth = GameSceneConfig.TOP_BAR_ICON_DEPTH;
			}
		}
	}
}
