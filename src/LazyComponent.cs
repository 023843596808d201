using UnityEngine;

/// <summary>
/// A component of an object, looked up only when it is first needed.
/// </summary>
public class LazyComponent<T> where T : Behaviour
{
	private readonly GameObject owner;

	public LazyComponent(GameObject owner)
	{
		this.owner = owner;
	}
}
