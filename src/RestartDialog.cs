/*
 * On OK, starts a new round through the GameSceneManger on CodeHolder, then closes.
 */
using UnityEngine;

public class RestartDialog : DialogBasic {
	public void OnClickCancelBtn(){
		this.Close ();
	}
	public void OnClickOkBtn(){
		var gss = CECacaheFind.instance.GetCompoentInGameObject<GameSceneManger> ("CodeHolder");
		gss.OnClickStartNewRound ();
		this.Close ();


	}


	}
