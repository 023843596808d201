/*
 * Shows a tweened number after a prefix in a UI Text. Each SetValue overload creates its own
 * SingleTween on first use, so float and int values animate separately while writing to the same
 * text. The prefix is a field read at every tween step, so a new prefix shows at once, even
 * mid-tween.
 */
using UnityEngine;
using UnityEngine.UI;

public class TweeningText : MonoBehaviour
{
	[SerializeField] private float tweenTime = 0.5f;
	[SerializeField] private Text text;
	[SerializeField] private TextFormat format = TextFormat.Commas;

	private SingleTween floatTween;
	private SingleTween intTween;
	private string prefix;

	public void SetFontColour(Color color)
	{
		text.color = color;
	}

	public void SetValue(string prefix, float newValue)
	{
		this.prefix = prefix;
		if (floatTween == null)
		{
			floatTween = new SingleTween(gameObject,
				value => { text.text = this.prefix + $"{value:0.00}"; }, tweenTime);
		}

		floatTween.SetValue(newValue);
	}

	public void SetValue(string prefix, int newValue)
	{
		this.prefix = prefix;
		if (intTween == null)
		{
			// Tween steps are floats and the cast truncates, so 999.7 shows as 999.
			intTween = new SingleTween(gameObject, value => { text.text = this.prefix + Format((int)value); }, tweenTime);
		}

		intTween.SetValue(newValue);
	}

	string Format(int value)
	{
		switch (format)
		{
			case TextFormat.Commas:
				return TextFormatter.Commas(value);

			default:
				return value.ToString();
		}
	}
}
