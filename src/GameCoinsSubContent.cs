/*
 * Component with empty Start and Update; it holds no state.
 */
using UnityEngine;

public class GameCoinsSubContent :MonoBehaviour{
	void Start () {
		
	}

	void Update () {
		
	}
}
