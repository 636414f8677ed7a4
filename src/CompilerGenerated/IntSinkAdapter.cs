/*
 * Adapts an IntSink to the ButtonClickHandler delegate type, passing the int argument on
 * unchanged.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using Debug=UnityEngine.Debug;
namespace CompilerGenerated {
	[System.Serializable]
	internal sealed class IntSinkAdapter {
		protected IntSink wrapped;
		public IntSinkAdapter(IntSink from) {
		wrapped = from;
		}

		public void Invoke(int arg0)
		{
			wrapped.Invoke(arg0);
		}

		/// <summary>
		/// Each call makes a fresh adapter, so delegates from separate calls compare unequal when
		/// removed from an event.
		/// </summary>
		public static ButtonClickHandler Adapt(IntSink from) {
			return new ButtonClickHandler((new IntSinkAdapter(from)).Invoke);
		}
	}
}
