using UnityEngine;

/// <summary>
/// A sound that plays or stops on its own audio source.
/// </summary>
public class AudioSourceWrapper : MonoBehaviour
{
	public void Toggle(bool on)
	{
		var source = gameObject.GetOrAddComponent<AudioSource>();
		if (on)
		{
			source.Play();
		}
		else
		{
			source.Stop();
		}
	}
}
