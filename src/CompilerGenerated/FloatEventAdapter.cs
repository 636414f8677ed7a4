/*
 * Adapts a parameterless SignalHandler to UnityAction<float> so it can listen to a float event,
 * such as a slider's value change.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using Debug=UnityEngine.Debug;
namespace CompilerGenerated {
	[System.Serializable]
	internal sealed class FloatEventAdapter {
		protected SignalHandler wrapped;
		public FloatEventAdapter(SignalHandler from) {
		wrapped = from;
		}

		public void Invoke(float percent)
		{
			// The float value is dropped before the handler is called.
			wrapped.Invoke();
		}

		public static UnityEngine.Events.UnityAction<float> Adapt(SignalHandler from) {
			return new UnityEngine.Events.UnityAction<float>((new FloatEventAdapter(from)).Invoke);
		}
	}
}
