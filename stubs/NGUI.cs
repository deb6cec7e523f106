// Plain stand-in for the NGUI widget library (not NGUI itself): only the widgets and members that the
// game's scripts call, keeping their state. Clicks and presses reach the scripts as OnClick and
// OnPress messages, which the host sends as NGUI's camera would.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UIFilledSprite : UISprite { }

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UISlider : MonoBehaviour
{
	private float value = 1f;

	// A fraction, kept between 0 and 1.
	public float sliderValue { get { return value; } set { this.value = Mathf.Clamp01(value); } }
}

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;

	void OnClick() { isChecked = !isChecked; }
}

public class TweenAlpha : MonoBehaviour
{
	private float from, to, duration, startTime;

	// Tweens the widget's alpha on that object to alpha over duration seconds; at once for 0.
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tween.from = go.GetComponent<UIWidget>().alpha;
		tween.to = alpha;
		tween.duration = duration;
		tween.startTime = Time.time;
		tween.enabled = duration > 0;
		if (duration <= 0)
			go.GetComponent<UIWidget>().alpha = alpha;
		return tween;
	}

	void Update()
	{
		float t = (Time.time - startTime) / duration;
		GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, t);
		enabled = t < 1;
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}
