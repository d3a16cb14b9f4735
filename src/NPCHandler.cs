/*
 * Slides the NPC sideways to follow the selected play-zone tile and plays its drop animation on
 * both hands and the mouth. Update polls DataManger for selection changes. GetDestinationPos
 * returns the start position when nothing is selected, otherwise the marker in allMovePosV3Array
 * for the tile's column.
 */
using UnityEngine;
using DG.Tweening;

public class NPCHandler : MonoBehaviour
{
	public Transform[] allMovePosV3Array;
	public NPCHandAnimation leftHand;
	public NPCHandAnimation rightHand;
	public NPCEyeAnimation eye;
	public NPCMouthAnimation mouth;
	private Vector3 mStartPosV3;
	private EachPlayZoneTile mLastCheckSelectTile;
	
	// Use this for initialization
	void Start ()
	{
		mStartPosV3 = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// With no selection this runs every frame, but MoveToPos does nothing once x already
		// matches.
		if (mLastCheckSelectTile == null || mLastCheckSelectTile != DataManger.instance.currentSelectTile)
		{
			mLastCheckSelectTile = DataManger.instance.currentSelectTile;
			MoveToPos(GetDestinationPos());
		}
	}
	
	public void PlayDropItemAnimation()
	{
		SoundFXUtils.PlayDropItemFX();
		leftHand.PlayDropItemAnimation();
		rightHand.PlayDropItemAnimation();
		mouth.PlayDropItemAnimation();
	}
	
	private void MoveToPos(Vector3 _pos)
	{
		// Only x is tweened, over 0.5 s. An equal x starts no tween.
		if (transform.localPosition.x != _pos.x)
		{
			transform.DOLocalMoveX(_pos.x, 0.5f);
		}
	}
	
	private Vector3 GetDestinationPos()
	{
		if (mLastCheckSelectTile == null)
		{
			return mStartPosV3;
		}
		else
		{
			// tileX must be a valid index into allMovePosV3Array.
			return allMovePosV3Array[mLastCheckSelectTile.tileX].localPosition;
		}
	}
}
