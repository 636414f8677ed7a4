/*
 * Adapts a parameterless SignalHandler to UnityAction<string> for string events, such as an input
 * field change, and ignores the text passed.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using Debug=UnityEngine.Debug;
namespace CompilerGenerated {
	[System.Serializable]
	internal sealed class StringEventAdapter {
		protected SignalHandler wrapped;
		public StringEventAdapter(SignalHandler from) {
		wrapped = from;
		}

		public void Invoke(string arg0)
		{
			// The handler is told only that the event fired, not what the string was.
			wrapped.Invoke();
		}

		public static UnityEngine.Events.UnityAction<string> Adapt(SignalHandler from) {
			return new UnityEngine.Events.UnityAction<string>((new StringEventAdapter(from)).Invoke);
		}
	}
}
