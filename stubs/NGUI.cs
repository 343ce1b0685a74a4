// Stand-in for the NGUI tweens (UITweener, TweenPosition, TweenScale, TweenRotation, EventDelegate):
// a small working replacement written from the game's calls. An enabled tween moves its value from
// `from` to `to` over `duration`; Once stops at `to`, disables itself and calls each onFinished
// delegate once, by method name on its target; PingPong goes back and forth for ever.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate {
	readonly MonoBehaviour target;
	readonly string methodName;

	public EventDelegate (MonoBehaviour target, string methodName) {
		this.target = target;
		this.methodName = methodName;
	}

	internal void Execute () {
		if (target != null) {
			Engine.Call(target, methodName, null, true);
		}
	}
}

public abstract class UITweener : MonoBehaviour {
	public enum Style { Once, PingPong }

	public Style style = Style.Once;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;
	float direction = 1f;

	void Update () {
		factor += direction * (duration > 0f ? Time.deltaTime / duration : 1f);
		if (style == Style.Once && factor >= 0.9999f) {
			Sample(1f);
			enabled = false;
			foreach (EventDelegate finished in onFinished.ToArray()) {
				finished.Execute();
			}
			return;
		}
		if (factor > 1f) {
			factor = 2f - factor;
			direction = -1f;
		} else if (factor < 0f) {
			factor = -factor;
			direction = 1f;
		}
		Sample(factor);
	}

	protected abstract void Sample (float factor);
}

public class TweenPosition : UITweener {
	public Vector3 from, to;

	protected override void Sample (float factor) {
		transform.localPosition = from + (to - from) * factor;
	}
}

public class TweenScale : UITweener {
	public Vector3 from, to;

	protected override void Sample (float factor) {
		transform.localScale = from + (to - from) * factor;
	}
}

public class TweenRotation : UITweener {
	public Vector3 from, to;

	protected override void Sample (float factor) {
		transform.localEulerAngles = from + (to - from) * factor;
	}
}
