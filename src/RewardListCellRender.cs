/*
 * One reward row: passes the data to its icon and count components and shows the total coins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RewardListCellRender : MonoBehaviour
{
	private GameOverRewardCellrenderIcon mIcon;
	private GameOverRewardCellRenderNumTF mNumTF;

	public UILabel gainCoinsTF;
	void Awake(){
		// Both components must sit on the same GameObject as this one.
		mIcon = GetComponent<GameOverRewardCellrenderIcon> ();
		mNumTF = GetComponent<GameOverRewardCellRenderNumTF> ();

	}
	public void Refresh(GameOverCellRenderData _data){
		mIcon.Refresh (_data);
		mNumTF.Refresh (_data);
		// Multiplication binds first, so 20 coins times 10 shows "+ 200".
		gainCoinsTF.text = "+ " + _data.meta.gameoverRewardCoins * _data.num;
	}
	IEnumerator WaitAndDebug(){
		yield return new WaitForSeconds(1.0f);
		var meta=		MetaManger.instance.GetMetaCombineItemByID (1011);
		var data = new GameOverCellRenderData ();
		data.meta = meta;
		data.num = 10;
		Refresh (data);
	}

}
