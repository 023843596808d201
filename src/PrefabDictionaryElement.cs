/*
 * Name and prefab pair; an empty name makes matching use the prefab's own name.
 */
using System;
using UnityEngine;

[Serializable]
public class PrefabDictionaryElement
{
	public string name;
	public GameObject prefab;
	
	public bool MatchName(string name)
	{
		if (string.IsNullOrEmpty(this.name))
		{
			return prefab.name == name;
		}

		return this.name == name;
	}
}
