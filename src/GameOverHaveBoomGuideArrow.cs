/*
 * Shows a guide arrow 90 units above the swap-place tile while
 * DataManger.isShowSwapPlaceGuideArrow is set. When the flag clears, it hides the arrow and puts
 * it back at its starting position. mIsDuringShow makes Show and Hide run only when the flag
 * changes, not every frame.
 */
using UnityEngine;

public class GameOverHaveBoomGuideArrow : MonoBehaviour
{
	public UIWidget guideArrow; 
	
	bool mIsDuringShow;
	
	Vector3 mHidePosV3;
	
	Vector3 mToV3;
	
	void Start ()
	{
		mHidePosV3 = guideArrow.transform.localPosition;
		
		Vector3 pos = GameSceneUtils.GetPlayZoneTileCenterPos (GameSceneConfig.GAME_PLAY_ZONE_SWAP_PLACE_TILE_X, GameSceneConfig.GAME_PLAY_ZONE_SWAP_PLACE_TILE_Y);
		
		mToV3 = new Vector3 (pos.x, pos.y + 90, pos.z);
		
		guideArrow.depth = GameSceneConfig.BOOM_GUIDE_ARROW_DEPTH; 
	}
	
	
	void Update ()
	{

		if (DataManger.instance.isShowSwapPlaceGuideArrow) {
			
			if (!mIsDuringShow) {
				Show ();
				mIsDuringShow = true;
			}
			
		} else {
			
			if (mIsDuringShow) {
				Hide ();
			}
			
			mIsDuringShow = false;
		}
	}

	void Show ()
	{
		guideArrow.transform.localPosition = mToV3;
		guideArrow.CESetActive (true);
	}
	
	void Hide ()
	{
		guideArrow.transform.localPosition = mHidePosV3;
		guideArrow.CESetActive (false);
	}
}
