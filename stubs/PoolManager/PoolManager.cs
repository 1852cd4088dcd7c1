// Stand-in for PathologicalGames' PoolManager: the spawn pools of the scene, by name.
using System.Collections.Generic;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	/// <summary>The pools by name; a pool made later under the same name takes the old one's place.</summary>
	public class SpawnPoolsDict
	{
		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		public SpawnPool this[string poolName]
		{
			get { return pools[poolName]; }
		}

		public void Add(SpawnPool pool)
		{
			pools[pool.poolName] = pool;
		}
	}
}
