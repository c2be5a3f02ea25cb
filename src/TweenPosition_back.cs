using UnityEngine;

/// <summary>
/// The slide-out twin of TweenPosition, on the same panel items. It is a type of its own, so
/// GetComponent&lt;TweenPosition&gt;() never finds it.
/// </summary>
public class TweenPosition_back : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor) {
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}
