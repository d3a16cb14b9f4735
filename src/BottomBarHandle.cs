/*
 * Tracks the selected bottom-bar shop item. A first click on an item moves the overlay onto it. A
 * second click on the same item clears the selection and asks the scene manager to buy it. A click
 * on the game view clears any selection.
 */
using UnityEngine;

public class BottomBarHandle : MonoBehaviour
{
	public GameObject selectOverlay;

	GameSceneManger mManger;

	BottomEachItem mCurrentSelectItem;


	void Start ()
	{
		mManger = CECacaheFind.instance.GetCompoentInGameObject<GameSceneManger> ("CodeHolder");
	}
	
	void Update ()
	{

	}
	
	public void OnClickOnGameView ()
	{
		if (mCurrentSelectItem != null) {
			mCurrentSelectItem  = null;
			selectOverlay.SetActive (false);
		}
	}
	
	public void OnClickItem (BottomEachItem _item)
	{
		if (mCurrentSelectItem == null || mCurrentSelectItem != _item) {
			
			mCurrentSelectItem = _item;
			selectOverlay.SetActive (true);

			selectOverlay.transform.position = mCurrentSelectItem.transform.position;
			
		} else {
			
			mCurrentSelectItem  = null;
			selectOverlay.SetActive (false);
			
			mManger.OnShopBuyGameItem(_item.GetShopBuyItemVo ());
		}
	}
}
