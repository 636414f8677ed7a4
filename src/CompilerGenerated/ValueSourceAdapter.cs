/*
 * Adapts a ValueSource to an IntGetter, so each read calls the source and converts its result to
 * int.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using Debug=UnityEngine.Debug;
namespace CompilerGenerated {
	[System.Serializable]
	internal sealed class ValueSourceAdapter {
		protected ValueSource wrapped;
		public ValueSourceAdapter(ValueSource from) {
		wrapped = from;
		}

		public int Invoke()
		{
			return (int)wrapped.Invoke();
		}

		/// <summary>
		/// A null ValueSource is accepted here and fails only when the returned getter is called.
		/// </summary>
		public static IntGetter Adapt(ValueSource from) {
			return new IntGetter((new ValueSourceAdapter(from)).Invoke);
		}
	}
}
