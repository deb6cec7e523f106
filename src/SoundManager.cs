/*
 * Plays named clips once, loaded from Resources under Sounds/, on this object's AudioSource, which
 * is added the first time it is needed.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds.
/// </summary>
public class SoundManager : SingeltonBase<SoundManager> {

	public void PlayPreySound(int index) {
		PlaySound("PreySound" + index);
	}

	public void PlaySound(string clipName) {
		AudioSource source = GetComponent<AudioSource>();
		if(source == null) {
			source = gameObject.AddComponent<AudioSource>();
		}
		source.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + clipName));
	}
}
