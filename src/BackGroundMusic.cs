using UnityEngine;

/// <summary>
/// The background music; it plays while music is on.
/// </summary>
public class BackGroundMusic : MonoBehaviour {

	public static BackGroundMusic instance;

	void Awake() {
		instance = this;
	}

	void Start() {
		Refresh();
	}

	public void Refresh() {
		if(PlayerVo.instance.isPlayBgMusic) {
			GetComponent<AudioSource>().Play();
		} else {
			GetComponent<AudioSource>().Stop();
		}
	}
}
