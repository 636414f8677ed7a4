/*
 * Adapts an IntSource to an IntGetter, calling the source again on every read instead of storing a
 * value.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using Debug=UnityEngine.Debug;
namespace CompilerGenerated {
	[System.Serializable]
	internal sealed class IntSourceAdapter {
		protected IntSource wrapped;
		public IntSourceAdapter(IntSource from) {
		wrapped = from;
		}

		public int Invoke()
		{
			// The explicit cast converts the source's result to int. If that result is already an
			// int, the cast changes nothing.
			return (int)wrapped.Invoke();
		}

		public static IntGetter Adapt(IntSource from) {
			return new IntGetter((new IntSourceAdapter(from)).Invoke);
		}
	}
}
