/*
 * Spawns copies of one prefab as children of this transform and keeps them in a list so they can
 * all be destroyed together. InstantiateOne reuses the first copy in that list when there is one,
 * while InstantiateOneOfMany always adds a new copy.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefabInstantiator : MonoBehaviour
{
	[SerializeField] private GameObject prefab;
	
	private List<GameObject> instantiatedObjects = new List<GameObject>();

	public GameObject Prefab
	{
		get
		{
			return prefab;
		}
	}
	
	public T InstantiateOne<T>()
	{
		if (instantiatedObjects.Count > 0)
		{
			return instantiatedObjects[0].GetComponent<T>();
		}

		return InstantiateOneOfMany<T>();
	}

	public T InstantiateOneOfMany<T>()
	{
		var result = Instantiate(prefab, transform, false);

		instantiatedObjects.Add(result);

		return result.GetComponent<T>();
	}

	public void DestroyAllObjects()
	{
		foreach (var instantiatedObject in instantiatedObjects)
		{
			Destroy(instantiatedObject);
		}

		instantiatedObjects.Clear();
	}
}
