/*
 * On enable, including in the editor, sets this object to a configurable smaller scale when the
 * main camera's width-to-height ratio is below 9:16 (0.5625), e.g. 0.46, and to unit scale
 * otherwise.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class NarrowAspectScaler : MonoBehaviour
{
	private const float supportedAspectRatio = 9f / 16f;
	[SerializeField] private Vector3 narrowAspectScale = 0.75f * Vector3.one;
	
	public void SetScale()
	{
		float aspectRatio = Camera.main.aspect;
		
		if(aspectRatio < supportedAspectRatio)
		{
			transform.localScale = narrowAspectScale;
		}
		else
		{
			transform.localScale = Vector3.one;
		}
	}
	
	void OnEnable()
	{
		SetScale();
	}
}
