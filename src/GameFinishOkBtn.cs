/*
 * Forwards the OnClick message NGUI sends to this object on to the overlay's OK handler.
 */
using UnityEngine;

public class GameFinishOkBtn : MonoBehaviour
{
    public GameFinishOverlay dialog;

	private void OnClick ()
	{
		dialog.OnClickOkBtn ();
	}
}
