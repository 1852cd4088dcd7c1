// Stand-in for PathologicalGames' SpawnPool: instances of its prefabs, spawned by prefab name and reused once despawned.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class SpawnPool
	{
		public readonly string poolName;
		readonly Transform group;
		readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		readonly Dictionary<Transform, string> prefabOf = new Dictionary<Transform, string>();
		readonly List<Transform> spawned = new List<Transform>();
		readonly List<Transform> despawned = new List<Transform>();

		/// <summary>A pool whose despawned instances wait under poolRoot; it registers itself in PoolManager.Pools.</summary>
		public SpawnPool(string poolName, Transform poolRoot)
		{
			this.poolName = poolName;
			group = poolRoot;
			PoolManager.Pools.Add(this);
		}

		/// <summary>Adds a prefab, spawned by its name. The prefab itself is kept out of the scene.</summary>
		public void AddPrefab(GameObject prefab)
		{
			StandIn.Runtime.RegisterPrefab(prefab.name, prefab);
			prefabs[prefab.name] = prefab;
		}

		/// <summary>Live spawned instances.</summary>
		public int Count
		{
			get { return spawned.Count; }
		}

		/// <summary>A despawned instance of the prefab, or a new one, under parent at the prefab's local position.</summary>
		public Transform Spawn(string prefabName, Transform parent)
		{
			Transform instance = Take(prefabName);
			instance.SetParent(parent);
			instance.localPosition = prefabs[prefabName].transform.localPosition;
			instance.localRotation = prefabs[prefabName].transform.localRotation;
			return Activate(instance);
		}

		/// <summary>A despawned instance of the prefab, or a new one, under parent at world position pos and rotation rot.</summary>
		public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot, Transform parent)
		{
			Transform instance = Take(prefabName);
			instance.SetParent(parent);
			instance.position = pos;
			instance.rotation = rot;
			return Activate(instance);
		}

		Transform Take(string prefabName)
		{
			Transform instance = despawned.Find(t => prefabOf[t] == prefabName);
			if (instance != null) {
				despawned.Remove(instance);
			} else {
				GameObject clone = (GameObject)Object.Instantiate(prefabs[prefabName]);
				// Numbered like the pool's instances: Card001, Card002...
				int made = 1;
				foreach (string name in prefabOf.Values) if (name == prefabName) made++;
				clone.name = prefabName + made.ToString("000");
				instance = clone.transform;
				prefabOf[instance] = prefabName;
			}
			spawned.Add(instance);
			return instance;
		}

		/// <summary>Activates the instance, then sends OnSpawned to it and to every object below it.</summary>
		Transform Activate(Transform instance)
		{
			instance.gameObject.SetActive(true);
			List<GameObject> tree = new List<GameObject>();
			StandIn.Runtime.Collect(instance.gameObject, tree);
			foreach (GameObject gameObject in tree) {
				gameObject.SendMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
			}
			return instance;
		}

		/// <summary>Deactivates a spawned instance and puts it back under the pool's root for reuse.</summary>
		public void Despawn(Transform instance)
		{
			if (!spawned.Remove(instance)) {
				Debug.LogError("SpawnPool " + poolName + ": " + instance.name + " is not a spawned instance of this pool.");
				return;
			}
			instance.gameObject.SetActive(false);
			instance.SetParent(group);
			despawned.Add(instance);
		}

		public void DespawnAll()
		{
			foreach (Transform instance in spawned.ToArray()) {
				Despawn(instance);
			}
		}
	}
}
