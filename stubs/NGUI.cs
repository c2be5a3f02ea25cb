// Stand-in for the NGUI widgets and tweens that src/ uses, written for this project: widgets hold
// their values and draw nothing; a tween really slides its object and sends its finish callback.
using UnityEngine;

public class UIWidget : MonoBehaviour { }

public class UILabel : UIWidget {
	public string text = string.Empty;
}

/// <summary>Its width is the object's localScale.x.</summary>
public class UISlicedSprite : UIWidget { }

public class UIFilledSprite : UIWidget {
	public float fillAmount = 1;
}

/// <summary>
/// Runs while enabled: samples its factor from 0 to 1 over duration, then turns itself off and
/// sends callWhenFinished to eventReceiver.
/// </summary>
public abstract class UITweener : MonoBehaviour {
	public float duration = 0.5f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float elapsed;

	/// <summary>Rewinds to the start, so the next run plays the whole tween again.</summary>
	public void Reset() {
		elapsed = 0;
	}

	void Update() {
		elapsed += Time.deltaTime;
		float factor = Mathf.Clamp01(elapsed / duration);
		OnUpdate(factor);
		if (factor < 1) return;
		enabled = false;
		elapsed = 0;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished);
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor) {
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}
