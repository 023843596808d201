using System;
using UnityEngine;

/// <summary>
/// Tweens one float and calls onValueChange on each step. A new target cancels the running tween
/// and starts from the last reported value.
/// </summary>
public class SingleTween
{
	private readonly GameObject owner;
	private readonly Action<float> onValueChange;
	private readonly float tweenTime;
	private float? value;
	private float? nextValue;
	private int? existingTweenId;
	
	public SingleTween(GameObject owner, Action<float> onValueChange, float tweenTime)
	{
		this.owner = owner;
		this.onValueChange = onValueChange;
		this.tweenTime = tweenTime;
	}

	/// <summary>
	/// The first call applies newValue at once and ignores duration. Any duration of 0 or less
	/// falls back to tweenTime.
	/// </summary>
	public void SetValue(float newValue, Action onComplete = null, float duration = 0f)
	{
		// If we haven't set the value at all yet, don't do a tween and just set it
		if (!value.HasValue)
		{
			OnValueChange(newValue);
			onComplete.SafeInvoke();
		}
		else
		{
			// If we're tweening to this value already, continue to do so
			// We support this because we may be queued up to set a bunch of stuff and don't want to cancel our tweens
			bool tweenToNextValue = nextValue.HasValue && Mathf.Approximately(nextValue.Value, newValue);
			if (tweenToNextValue && existingTweenId.HasValue)
			{
				// Already tweening to the new value, so do nothing
				return;
			}

			// Cancel the existing tween, in case there is one
			if (existingTweenId.HasValue)
			{
				LeanTween.cancel(existingTweenId.Value);
			}

			// We can safely assume value has a value from our above if
			var valueToTweenFrom = value.Value;

			nextValue = newValue;
			existingTweenId = LeanTween
				.value(owner, OnValueChange, valueToTweenFrom, newValue, duration > 0f ? duration : tweenTime)
				.setOnComplete(() =>
				{
					OnValueChange(newValue);
					onComplete.SafeInvoke();
					// Clearing nextValue makes a later call with the same target start a fresh
					// tween.
					nextValue = null;
				})
				.id;
		}
	}

	/// <summary>
	/// Storing value on every step lets a retarget begin from where the current tween has reached.
	/// </summary>
	private void OnValueChange(float newValue)
	{
		value = newValue;
		onValueChange(newValue);
	}
}
