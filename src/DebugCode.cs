/*
 * After a one-second delay, finds the GameSceneManger on the CodeHolder object and starts a new
 * round through it.
 */
using UnityEngine;
using System.Collections;

public class DebugCode : MonoBehaviour
{

	void Start ()
	{
		StartCoroutine(this.StartNewRound());
	}
	IEnumerator StartNewRound(){
		yield return new WaitForSeconds (1.0f);
		GameSceneManger manger = CECacaheFind.instance.GetCompoentInGameObject<GameSceneManger> ("CodeHolder");
		manger.OnClickStartNewRound ();
	}
}
