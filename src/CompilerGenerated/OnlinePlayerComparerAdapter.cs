/*
 * Wraps an OnlinePlayerComparer as a System.Comparison<OnlinePlayer> so players can be ordered
 * with List.Sort or Array.Sort.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using Debug=UnityEngine.Debug;
namespace CompilerGenerated {
	[System.Serializable]
	internal sealed class OnlinePlayerComparerAdapter {
		protected OnlinePlayerComparer wrapped;
		public OnlinePlayerComparerAdapter(OnlinePlayerComparer from) {
		wrapped = from;
		}

		public int Invoke(OnlinePlayer x, OnlinePlayer y)
		{
			// The result passes through unchecked. If the comparer is inconsistent, for example
			// reporting both x<y and y<x, sorting can throw or misorder.
			return wrapped.Invoke(x, y);
		}

		public static System.Comparison<OnlinePlayer> Adapt(OnlinePlayerComparer from) {
			return new System.Comparison<OnlinePlayer>((new OnlinePlayerComparerAdapter(from)).Invoke);
		}
	}
}
