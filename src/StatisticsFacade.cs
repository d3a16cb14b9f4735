/*
 * Reports sessions to TalkingData. Start begins a session and registers an anonymous account keyed
 * by the device id. Gaining focus starts a session, and losing focus or being destroyed ends one.
 */
using UnityEngine;

/// <summary>
/// TalkingData统计系统的前门类
/// </summary>
public class StatisticsFacade:MonoBehaviour {

	private void Start()
	{
		TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID","DefaultChannel") ;
	
		TDGAAccount _account =TDGAAccount.SetAccount( TalkingDataGA.GetDeviceId()) ;
		
		_account.SetAccountType(AccountType.ANONYMOUS) ;
		
	}



	/// <summary>
	/// 1. 每次从后台进入前台的时候都发送统计信息
	/// 2. 每次从前台切换到后台的时候都重设
	/// </summary>
	/// <param name="focusStatus">If set to <c>true</c> focus status.</param>
	private void OnApplicationFocus(bool focusStatus)
	{
		if(focusStatus)
		{
			TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID","DefaultChannel") ;
		}else
		{
			TalkingDataGA.OnEnd() ;
		}
	}
	


	private void OnDestroy()
	{
		TalkingDataGA.OnEnd() ;
	}





}
