// Stand-in for NGUI (the 2D UI asset): UIWidget, UILabel, NGUITools.AddChild and the tweens TweenAlpha and
// TweenVolume, which move a value from where it is to the target over their duration as frames pass.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public static class NGUITools
{
	// Instantiates the prefab under the parent with its local transform reset.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = new Vector3(1, 1, 1);
		return go;
	}
}

public abstract class UITweener : MonoBehaviour
{
	float from, to, start, duration;

	protected abstract float value { get; set; }

	protected static T Begin<T>(GameObject go, float duration, float to) where T : UITweener
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.from = tween.value;
		tween.to = to;
		tween.start = Time.time;
		tween.duration = duration;
		tween.enabled = true;
		if (duration <= 0) tween.Update();
		return tween;
	}

	public void Update()
	{
		float t = duration <= 0 ? 1 : Mathf.Clamp01((Time.time - start) / duration);
		value = from + (to - from) * t;
		if (t >= 1) enabled = false;
	}
}

public class TweenAlpha : UITweener
{
	protected override float value { get { return GetComponent<UIWidget>().alpha; } set { GetComponent<UIWidget>().alpha = value; } }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		return Begin<TweenAlpha>(go, duration, alpha);
	}
}

public class TweenVolume : UITweener
{
	protected override float value { get { return GetComponent<AudioSource>().volume; } set { GetComponent<AudioSource>().volume = value; } }

	public static TweenVolume Begin(GameObject go, float duration, float targetVolume)
	{
		return Begin<TweenVolume>(go, duration, targetVolume);
	}
}
