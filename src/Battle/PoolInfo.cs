/*
 * A serializable record of a pool's name, prefab, initial size and fixed-size flag, which
 * EzPool.AddPoolInfo turns into a Pool.
 */
using System;
using UnityEngine;

namespace Battle
{
	[Serializable]
	public class PoolInfo {

		public string poolName;
		public GameObject prefab;
		public int poolSize;
		public bool fixedSize;
		public PoolInfo(){}
		public PoolInfo (string poolName, GameObject prefab, int poolSize, bool fixedSize)
		{
			this.poolName = poolName;
			this.prefab = prefab;
			this.poolSize = poolSize;
			this.fixedSize = fixedSize;
		}
	}
}
