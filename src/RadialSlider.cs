/*
 * Wraps a Slider and, when a follow element is set, moves and turns that element around a circle
 * to match the value. Initialize runs on demand from Start, the Value setter and the range setter,
 * so these work before Start; the slider null check ensures the listener is added only once, and
 * it is removed on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode()]
[RequireComponent(typeof(Slider))]
public class RadialSlider : MonoBehaviour
{
	[SerializeField] private Image filledImage;
	[SerializeField] private RectTransform sliderFollow;
	[SerializeField] private int degreesAngleOffset;
	
	private Slider slider;
	
	public float Value
	{
		get
		{
			return slider.value;
		}

		set
		{
			Initialize();
			slider.value = value;
		}
	}

	public void Initialize(float minValue, float maxValue)
	{
		Initialize();
		
		slider.minValue = minValue;
		slider.maxValue = maxValue;
	}
	
	void Initialize()
	{
		if(slider == null)
		{
			slider = GetComponent<Slider>();
			
			if (sliderFollow)
			{
				slider.onValueChanged.AddListener(UpdateFollow);
			}
		}		
	}
	
	void Start()
	{
		Initialize();
	}
	
	void OnDestroy()
	{
		if (slider)
		{
			slider.onValueChanged.RemoveListener(UpdateFollow);
		}
	}

	/// <summary>
	/// The angle is the value's share of maxValue, truncated to whole degrees; for 25 of 100 that
	/// is 90, so x is 0 and y is one radius, and a clockwise fill flips y to minus one radius and
	/// the rotation to offset minus 90.
	/// </summary>
	void UpdateFollow(float newValue)
	{
		// Work out value in degrees
		int degrees = (int) ((newValue * 360f) / slider.maxValue);

		int negativeIfClockwise = filledImage.fillClockwise ? -1 : 1;

		// Get radius
		float radius = (sliderFollow.parent as RectTransform).rect.width / 2f;
		
		// x = rCos(θ) and y = rSin(θ)
		// Y is negative because it counts towards the top of the rect
		float newX = Mathf.Cos(Mathf.Deg2Rad * degrees) * radius;
		float newY = Mathf.Sin(Mathf.Deg2Rad * degrees) * negativeIfClockwise* radius;

		sliderFollow.anchoredPosition = new Vector2(newX, newY);

		sliderFollow.eulerAngles = new Vector3(0, 0, degreesAngleOffset + (negativeIfClockwise * degrees));
	}
}
