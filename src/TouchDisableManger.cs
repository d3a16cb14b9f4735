/*
 * Blocks or restores touch input by toggling touchDisablePanel's active state. Awake publishes the
 * static instance, so callers need this component to be awake first.
 */
using UnityEngine;


/// <summary>
/// Touch disable 模块管理手动开启关闭
/// </summary>
public class TouchDisableManger : MonoBehaviour {

	public static TouchDisableManger instance ;

	public GameObject touchDisablePanel ;

	private void Awake()
	{
		instance =this;
	}

	public void DisableTouch()
	{
		CEGenerate.CESetActive(touchDisablePanel,true) ;
	}


	public void EnableTouch()
	{
		CEGenerate.CESetActive(touchDisablePanel,false );
	}



}
