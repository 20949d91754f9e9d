using UnityEngine;

/// <summary>
/// Counts seconds of Time.time from its creation; true while it runs, false once it has run out or
/// is null.
/// </summary>
public class Timer {
	private float start;
	private float duration;

	public Timer(float duration) {
		this.duration = duration;
		start = Time.time;
	}

	public float remaining {
		get {
			return Mathf.Max(0, start + duration - Time.time);
		}
	}

	public float progress {
		get {
			return duration <= 0 ? 1 : Mathf.Clamp01((Time.time - start) / duration);
		}
	}

	public static implicit operator bool(Timer timer) {
		return timer != null && timer.remaining > 0;
	}
}
