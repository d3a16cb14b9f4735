using UnityEngine;

/// <summary>
/// Play zone scale adjust to play zone.
/// we should fill the screen verticly by Reduce the play zone size.
///
/// After adjust scene main logo,top bar.
/// the remaining zone's height is about 750~790
/// 
/// So we choose to set the play zone use 770.
/// If it bigger than 770 ,shrink it to fit
/// else do nothing.
/// </summary>
public class PlayZoneScaleAdjust : MonoBehaviour {

	/// <summary>
	/// Target height of the play zone in UI units.
	/// </summary>
	const int PLAY_ZONE_HEIGHT = 770;

	private UIWidget mParent;

	private float mLastCheckScale;

	// Use this for initialization
	void Start () {
		mLastCheckScale = -1;
		mParent = transform.parent.GetComponent<UIWidget>();

		AdjustScale();
	}
	
	// Update is called once per frame
	void Update () {
		AdjustScale();
	}

	void AdjustScale(){
		// Only shrinks when the parent is at most 770 tall; a taller parent leaves the current
		// scale as it is.
		int parentHeight = mParent.height;
		if (parentHeight <= PLAY_ZONE_HEIGHT)
		{
			// Example: a parent height of 693 gives 693 / 770 = 0.9.
			float scale = (float)parentHeight/PLAY_ZONE_HEIGHT;
			// The scale is written only when it changes, although it is checked every frame.
			if (mLastCheckScale != scale){
				mLastCheckScale = scale;
				transform.localScale = new Vector3(scale,scale,scale);
			}
		}
	}
}
