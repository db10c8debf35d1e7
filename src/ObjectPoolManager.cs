/*
 * Keeps every instance ever made from each prefab in a static dictionary, so CreatePooled can
 * reactivate an inactive one at the new position and rotation instead of instantiating again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPoolManager
{
	private static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

	// Hands back an inactive instance made earlier from the same prefab, or makes a new one.
	public static GameObject CreatePooled(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		List<GameObject> pool;
		if(!pools.TryGetValue(prefab, out pool))
		{
			pool = new List<GameObject>();
			pools[prefab] = pool;
		}
		// A destroyed instance compares equal to null, so it is dropped here before the loop
		// touches it.
		pool.RemoveAll(instance => instance == null);
		foreach(GameObject instance in pool)
		{
			if(!instance.active)
			{
				instance.transform.position = position;
				instance.transform.rotation = rotation;
				instance.active = true;
				return instance;
			}
		}
		GameObject created = (GameObject)Object.Instantiate(prefab, position, rotation);
		pool.Add(created);
		return created;
	}
}
