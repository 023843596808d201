using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Scene-wide assets that code reaches without injection, such as the audio mixer.
/// </summary>
public class GlobalData : MonoBehaviour
{
	public static GlobalData Instance { get; private set; }

	public AudioMixer audioMixer;

	private void Awake()
	{
		Instance = this;
	}
}
