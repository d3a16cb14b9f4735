/*
 * Maps the Escape key to closing the dialog held in currentOpenedDialog, or to popping the quit
 * dialog when none is set.
 */
using UnityEngine;

public class EscapeHandle : MonoBehaviour {


	public DialogBasic currentOpenedDialog;


	private bool isNotListenEscape ;

	private void Start()
	{
		
	}
	
	private void Update () 
	{
		if(isNotListenEscape)
		{
			return ;
		}
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(currentOpenedDialog != null)
			{
				currentOpenedDialog.Close() ;
			}else
			{
				// Escape is ignored until the quit dialog's callback clears this flag.
				isNotListenEscape = true ;
				
				DialogUtils.PopQuitDialog(() =>
				                          {
					isNotListenEscape= false;
				}) ;
			}
		}
	}

}
