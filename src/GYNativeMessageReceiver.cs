/*
 * MonoBehaviour with a public method that takes a pay result string and does no work with it.
 */
using UnityEngine;

public class GYNativeMessageReceiver : MonoBehaviour {

	public GYNativeMessageReceiver () {
	}

	public void GYPayReceivePayResult(string _result) {
	}
}
