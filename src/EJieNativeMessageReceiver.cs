/*
 * Provides handlers for the init and pay results whose bodies do nothing.
 */
using UnityEngine;

public class EJieNativeMessageReceiver : MonoBehaviour
{
	public void OnReceiveEjieInitResult(string result)
    {
    }

    public void OnReceiveEJiePayResult(string result)
    {
    }
}
