// A small working replacement of NGUI's tweens: ResetToPlay starts again at `from` and moves to
// `to` over the duration, frame by frame, then the tween disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float factor;

	public void ResetToPlay()
	{
		factor = 0;
		enabled = true;
		Sample(0);
	}

	void Update()
	{
		factor += duration > 0 ? Time.deltaTime / duration : 1;
		if (factor >= 1)
		{
			factor = 1;
			enabled = false;
		}
		Sample(factor);
	}

	protected abstract void Sample(float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenColor : UITweener
{
	public Color from = new Color(1, 1, 1, 1), to = new Color(1, 1, 1, 1);
	protected override void Sample(float f) { GetComponent<UISprite>().color = Color.Lerp(from, to, f); }
}
