/*
 * Adapts a parameterless SignalHandler to the ButtonClickHandler delegate, which takes an int, and
 * drops that int on each call.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using Debug=UnityEngine.Debug;
namespace CompilerGenerated {
	[System.Serializable]
	internal sealed class IntEventAdapter {
		protected SignalHandler wrapped;
		public IntEventAdapter(SignalHandler from) {
		wrapped = from;
		}

		public void Invoke(int arg0)
		{
			wrapped.Invoke();
		}

		/// <summary>
		/// ButtonClickHandler is built from Invoke(int), so it must take one int and return void.
		/// </summary>
		public static ButtonClickHandler Adapt(SignalHandler from) {
			return new ButtonClickHandler((new IntEventAdapter(from)).Invoke);
		}
	}
}
