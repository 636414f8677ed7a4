/*
 * Wraps a ValueSink so it can be used as an Action<bool, string>, passing only the bool on to the
 * sink.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using Debug=UnityEngine.Debug;
namespace CompilerGenerated {
	[System.Serializable]
	internal sealed class BoolStringActionAdapter {
		protected ValueSink wrapped;
		public BoolStringActionAdapter(ValueSink from) {
		wrapped = from;
		}

		public void Invoke(bool arg1, string arg2)
		{
			// The string argument is dropped, and the bool is boxed to object before the sink sees
			// it.
			wrapped.Invoke(((object)arg1));
		}

		public static System.Action<bool, string> Adapt(ValueSink from) {
			return new System.Action<bool, string>((new BoolStringActionAdapter(from)).Invoke);
		}
	}
}
