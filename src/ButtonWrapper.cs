using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button with one click action, which SetAction replaces.
/// </summary>
public class ButtonWrapper : MonoBehaviour
{
	private System.Action action;

	public void SetAction(System.Action action)
	{
		this.action = action;
	}

	private void Awake()
	{
		gameObject.GetOrAddComponent<Button>().onClick.AddListener(OnClick);
	}

	private void OnClick()
	{
		action.SafeInvoke();
	}
}
