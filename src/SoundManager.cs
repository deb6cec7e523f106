using UnityEngine;

/// <summary>
/// Plays the prey's sounds.
/// </summary>
public class SoundManager : SingeltonBase<SoundManager> {

	public void PlayPreySound(int index) {
		AudioSource source = GetComponent<AudioSource>();
		if(source == null) {
			source = gameObject.AddComponent<AudioSource>();
		}
		source.PlayOneShot(Resources.Load<AudioClip>("Sounds/PreySound" + index));
	}
}
