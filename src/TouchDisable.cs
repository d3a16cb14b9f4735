/*
 * Static Show and Hide toggle the overlay of the instance registered in Awake. Calls made before
 * that Awake throw.
 */
using UnityEngine;

public class TouchDisable : MonoBehaviour
{
	private static TouchDisable mInstance;
	public GameObject overlay;
	
	public static void Show()
	{
		CEGenerate.CESetActive(mInstance.overlay, true);
	}
	
	public static void Hide()
	{
		CEGenerate.CESetActive(mInstance.overlay, false);
	}
	
	private void Awake()
	{
		mInstance = this;
	}
}
