/*
 * Lets a parameterless SignalHandler listen to a UnityAction<BaseEventData>, such as an
 * EventTrigger entry callback, with the event data discarded.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using Debug=UnityEngine.Debug;
namespace CompilerGenerated {
	[System.Serializable]
	internal sealed class EventDataAdapter {
		protected SignalHandler wrapped;
		public EventDataAdapter(SignalHandler from) {
		wrapped = from;
		}

		public void Invoke(UnityEngine.EventSystems.BaseEventData arg0)
		{
			// The handler gets no pointer or selection details and learns only that the event
			// fired.
			wrapped.Invoke();
		}

		public static UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> Adapt(SignalHandler from) {
			return new UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>((new EventDataAdapter(from)).Invoke);
		}
	}
}
