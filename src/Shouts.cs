using UnityEngine;
using PathologicalGames;

/// <summary>
/// Shouts. For Left, Right, Partner.
/// </summary>
public class Shouts : MonoBehaviour
{
	// Update is called once per frame
	private void Update()
	{
		bool flag = GetComponent<Animation>().isPlaying;

		// Returns the shout to the CardSpawner pool once its animation stops; inactive instances
		// are left alone.
		if ((flag == false) && (gameObject.activeSelf == true))
		{
			PoolManager.Pools["CardSpawner"].Despawn(transform);
			return;
		}
	}
}
