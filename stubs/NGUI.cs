// Stand-in for NGUI, the UI kit: widgets with colour, alpha, depth and size, textures, labels,
// buttons, drag objects and the position and alpha tweens. Tweens run in scaled time and, when done,
// can call a method named in the scene on a GameObject.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

	public Color color = Color.white;
	public int depth;
	protected int mWidth = 100, mHeight = 100;
	AspectRatioSource keep;
	float aspectRatio = 1;

	public float alpha
	{
		get { return color.a; }
		set { color.a = Math.Clamp(value, 0, 1); }
	}

	/// <summary>Setting a side keeps the ratio the widget had when this was set.</summary>
	public AspectRatioSource keepAspectRatio
	{
		get { return keep; }
		set
		{
			keep = value;
			aspectRatio = (float)mWidth / mHeight;
		}
	}

	public int width
	{
		get { return mWidth; }
		set
		{
			mWidth = value;
			if (keep == AspectRatioSource.BasedOnWidth)
				mHeight = (int)Math.Round(value / aspectRatio);
		}
	}

	public int height
	{
		get { return mHeight; }
		set
		{
			mHeight = value;
			if (keep == AspectRatioSource.BasedOnHeight)
				mWidth = (int)Math.Round(value * aspectRatio);
		}
	}

	public virtual void MakePixelPerfect() { }
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public float fillAmount = 1;

	/// <summary>Takes the texture's own size.</summary>
	public override void MakePixelPerfect()
	{
		if (mainTexture)
		{
			mWidth = mainTexture.width;
			mHeight = mainTexture.height;
		}
	}
}

public class UILabel : UIWidget
{
	public string text;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIDragObject : MonoBehaviour { }

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public float tweenFactor;
	public GameObject eventReceiver;
	public string callWhenFinished;

	void Update()
	{
		tweenFactor = Math.Min(1, tweenFactor + Time.deltaTime / duration);
		Sample(tweenFactor);
		if (tweenFactor < 1)
			return;
		enabled = false;
		if (eventReceiver && callWhenFinished != null)
			eventReceiver.SendMessage(callWhenFinished, SendMessageOptions.DontRequireReceiver);
	}

	protected abstract void Sample(float factor);

	public void PlayForward()
	{
		if (tweenFactor >= 1)
			tweenFactor = 0;
		enabled = true;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public bool worldSpace;

	protected override void Sample(float factor)
	{
		Vector3 at = from + (to - from) * factor;
		if (worldSpace)
			transform.position = at;
		else
			transform.localPosition = at;
	}

	/// <summary>Moves the object from where it is to pos; a tween already there is reused.</summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.worldSpace = worldSpace;
		tween.from = worldSpace ? go.transform.position : go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.eventReceiver = null;
		tween.tweenFactor = 0;
		tween.enabled = true;
		return tween;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 0;

	protected override void Sample(float factor) { GetComponent<UIWidget>().alpha = from + (to - from) * factor; }
}
