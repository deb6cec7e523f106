/*
 * Fades the material out by lowering a cached color's alpha every frame.
 */
using UnityEngine;

public class fadeOutText : MonoBehaviour {

	private bool fadeIn;
	private bool fadeOut;
	private float fadeSpeed = 0.01f;
	private float maxAlpha = 1.0f;
	private float minAlpha;
	private Color color;

	void Start () {
		fadeOut = true;
	}
	
	void Awake ()
	{
		// Awake runs before Start, so the color is cached before the first Update.
		color = renderer.material.color;
	}
	
	void Update ()
	{
		if(fadeOut) {
			FadeOut();
		}
		renderer.material.color = color;

	}

	void FadeOut() {
		// Lowers alpha by a fixed amount per frame, not per second: from an alpha of 1 it reaches
		// 0 after about 100 frames.
		color.a -= fadeSpeed;
	}
}
