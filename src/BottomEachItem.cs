/*
 * Keeps one bottom-bar shop item in step with game data every frame. It refetches its
 * ShopBuyItemVo when the round ID changes. It shows the price and the remaining count in colours
 * that flag too few coins or no stock left. It enables its collider only when both checks pass, so
 * clicks reach BottomBarHandle only for items that can be bought. A lock panel covers the item
 * until the tutorial for its combine type is finished.
 */
using UnityEngine;

public class BottomEachItem : MonoBehaviour
{
	public Color normalBuyPriceColor;
	
	public Color noEnoughMoneyBuyPriceColor;	
	
	public Color normalItemRemainColor;	
	
	public Color emptyItemRemainColor;	
	
	public GameObject lockPanel;
	
	public int metaID;
	
	public UILabel  buyItemPriceTF;
	
	public UILabel  itemRemainNumTF;
	
	public BottomBarHandle handle;
	
	int mLastCheckGameRoundID;
	
	ShopBuyItemVo mVo;
	
	Collider mCollider;
	
	MetaCombinItem mMeta;

	bool mIsDuringPlayUnlockAnimation;

	// Use this for initialization
	void Start ()
	{
		mCollider = GetComponent<Collider> (); 
		
		mMeta = MetaManger.instance.GetMetaCombineItemByID (this.metaID); 
		
		if (lockPanel != null) {
			lockPanel.SetActive (!TutorialManger.instance.IsAlreadyFinish (mMeta.combinType));	
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// mVo is null on the first frame, so this branch also does the first fetch; after that a
		// changed round ID brings the vo for the new round.
		if (mVo == null || mLastCheckGameRoundID != DataManger.instance.gameRoundID) {
			mLastCheckGameRoundID = DataManger.instance.gameRoundID;
			mVo = DataManger.instance.GetOrCreateBuyShopItemVo (metaID); 
		}
		
		buyItemPriceTF.text = string.Empty + mVo.meta.shopBuyItemCost;
		
		// Shows remaining over limit; for example, a limit of 3 with 1 already bought gives "2/3".
		itemRemainNumTF.text = (mVo.meta.eachRoundShopCanBuyNum - mVo.alreadyBuyNum) + "/" + mVo.meta.eachRoundShopCanBuyNum;
		
		buyItemPriceTF.color = IsMoneyEnough () ? normalBuyPriceColor : noEnoughMoneyBuyPriceColor;

		itemRemainNumTF.color = IsCanBuyMore () ? normalItemRemainColor : emptyItemRemainColor;
		
		mCollider.enabled = IsMoneyEnough () && IsCanBuyMore ();
		
		
		
		// Check Unlock
		if (lockPanel != null && lockPanel.activeInHierarchy) {
			
			if (!mIsDuringPlayUnlockAnimation) {
				
				if (TutorialManger.instance.IsAlreadyFinish (mMeta.combinType)) {
					// UnLock
					
					//-------------------------------------------------------------
					mIsDuringPlayUnlockAnimation = true; 
					
					OnUnlockAnimationPlayComplete ();
					//-------------------------------------------------------------
				}
			}
		}
	}
	
	void OnUnlockAnimationPlayComplete ()
	{
		lockPanel.SetActive (false);
		mIsDuringPlayUnlockAnimation = false;
	}
	
	public ShopBuyItemVo GetShopBuyItemVo ()
	{
		return mVo;
	}
	
	void OnClick ()
	{
		handle.OnClickItem (this);
	}
	
	bool  IsMoneyEnough ()
	{
		return PlayerVo.instance.fastGetCoinsNum >= mVo.meta.shopBuyItemCost;
	}
	
	bool IsCanBuyMore ()
	{
		return mVo.alreadyBuyNum < mVo.meta.eachRoundShopCanBuyNum;
	}
}
