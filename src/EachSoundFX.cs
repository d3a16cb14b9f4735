using UnityEngine;

/// <summary>
/// A sound effect on CodeHolder/SoundFX/name; it plays only while sound effects are on.
/// </summary>
public class EachSoundFX : MonoBehaviour {

	public void Play() {
		if(PlayerVo.instance.isPlaySoundFX) {
			GetComponent<AudioSource>().Play();
		}
	}
}
