/*
 * Opens the restart dialog when this object is clicked.
 */
using UnityEngine;

public class RestartBtn : MonoBehaviour
{
	
	void OnClick ()
	{
		DialogUtils.PopRestartDialog();
	}
}
