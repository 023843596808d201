/*
 * Helpers for GameObjects and MonoBehaviours: get or add a component, toggle active state, run an
 * action after a delay, create a LazyComponent on demand, and give many buttons one action.
 */
using System.Collections.Generic;
using UnityEngine;

public static class MonoBehaviourExtensions
{
	public static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component
	{
		var component = gameObject.GetComponent<T>();
		
		if (component == null) {
			 return gameObject.AddComponent<T>();
		} else {
			return component;
		}
	}

	public static void Activate(this MonoBehaviour mono)
	{
		mono.gameObject.SetActive(true);
	}

	public static void Deactivate(this MonoBehaviour mono)
	{
		mono.gameObject.SetActive(false);
	}

	/// <summary>
	/// The delay runs as a coroutine on mono, so if its GameObject is deactivated or destroyed
	/// before the time is up, the action never runs; WaitForSeconds counts scaled time.
	/// </summary>
	public static void Schedule(this MonoBehaviour mono, float time, UnityEngine.Events.UnityAction action)
	{
		mono.StartCoroutine(DoLater(time, action));
	}

	private static System.Collections.IEnumerator DoLater(float time, UnityEngine.Events.UnityAction action)
	{
		yield return new WaitForSeconds(time);
		action();
	}

	/// <summary>
	/// Creates the wrapper only while the field is null, so repeated calls keep the first instance.
	/// </summary>
	public static void InitLazyComponent<T>(this MonoBehaviour mono, ref LazyComponent<T> comp) where T : Behaviour
	{
		comp = comp ?? new LazyComponent<T>(mono.gameObject);
	}

	public static void SetActions(this IEnumerable<ButtonWrapper> buttons, System.Action action)
	{
		foreach (var button in buttons)
		{
			button.SetAction(action);
		}
	}
}
