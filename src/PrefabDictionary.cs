/*
 * ScriptableObject mapping names to prefabs, filled in the inspector. Get compares the key's
 * ToString with each element, then tries the fallback name, and returns the first match's P
 * component; with no match it logs a warning and returns null. First reads element zero, so it
 * needs at least one element.
 */
using UnityEngine;

public abstract class PrefabDictionary<N, P> : ScriptableObject where P : Component
{
	[SerializeField] private PrefabDictionaryElement[] elements;

	public P Get(N name, string fallback = null)
	{
		foreach (var item in elements)
		{
			if(item.MatchName(name.ToString()))
			{
				return item.prefab.GetComponent<P>();
			}
		}

		if (!string.IsNullOrEmpty(fallback))
		{
			foreach (var item in elements)
			{
				if (item.MatchName(fallback))
				{
					return item.prefab.GetComponent<P>();
				}
			}
		}
		
		Log.Warning("Found no prefab for " + name + (fallback == null ? string.Empty : " with fallback " + fallback));
		return null;
	}

	public P First()
	{
		return elements[0].prefab.GetComponent<P>();
	}
}
