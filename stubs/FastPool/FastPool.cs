// Stand-in for the FastPool kit: a pool hands out clones of its prefab and takes them back deactivated,
// reusing them; FastPoolManager (a scene object) holds the pools by id.
using System.Collections.Generic;
using UnityEngine;

public interface IFastPoolItem
{
	void OnFastInstantiate();
	void OnFastDestroy();
}

public class FastPool
{
	readonly GameObject prefab;
	readonly HashSet<GameObject> clones = new HashSet<GameObject>();
	readonly Stack<GameObject> despawned = new Stack<GameObject>();

	public FastPool(GameObject prefab)
	{
		this.prefab = prefab;
	}

	public GameObject FastInstantiate()
	{
		return Spawn(null, false, Vector3.zero, Quaternion.identity);
	}

	public GameObject FastInstantiate(Transform parent)
	{
		return Spawn(parent, false, Vector3.zero, Quaternion.identity);
	}

	public GameObject FastInstantiate(Vector3 position, Quaternion rotation, Transform parent)
	{
		return Spawn(parent, true, position, rotation);
	}

	GameObject Spawn(Transform parent, bool place, Vector3 position, Quaternion rotation)
	{
		GameObject go = null;
		while (go == null && despawned.Count > 0)
		{
			go = despawned.Pop();
		}
		bool reused = go != null;
		if (!reused)
		{
			go = Object.Instantiate(prefab);
			clones.Add(go);
		}
		go.transform.parent = parent;
		if (place)
		{
			go.transform.position = position;
			go.transform.rotation = rotation;
		}
		if (reused)
		{
			go.SetActive(true);
		}
		foreach (IFastPoolItem item in go.GetComponents<IFastPoolItem>())
		{
			item.OnFastInstantiate();
		}
		return go;
	}

	public void FastDestroy(GameObject go)
	{
		if (go == null || despawned.Contains(go))
		{
			return;
		}
		if (!clones.Contains(go))
		{
			Object.Destroy(go);
			return;
		}
		foreach (IFastPoolItem item in go.GetComponents<IFastPoolItem>())
		{
			item.OnFastDestroy();
		}
		go.SetActive(false);
		despawned.Push(go);
	}
}

public class FastPoolManager : MonoBehaviour
{
	static FastPoolManager instance;
	readonly Dictionary<int, FastPool> pools = new Dictionary<int, FastPool>();

	void Awake()
	{
		instance = this;
	}

	public static FastPool CreatePool(int id, GameObject prefab)
	{
		if (instance == null)
		{
			instance = new GameObject("FastPoolManager").AddComponent<FastPoolManager>();
		}
		return instance.pools[id] = new FastPool(prefab);
	}

	public static FastPool GetPool(int id)
	{
		return GetPool(id, null, false);
	}

	public static FastPool GetPool(int id, GameObject prefab, bool createIfNotExists)
	{
		FastPool pool;
		if (instance != null && instance.pools.TryGetValue(id, out pool))
		{
			return pool;
		}
		return createIfNotExists && prefab != null ? CreatePool(id, prefab) : null;
	}

	public static FastPool GetPool(GameObject prefab)
	{
		return GetPool(prefab.GetInstanceID(), prefab, true);
	}
}
