/*
 * Wraps a CivObjListener so it can be used as an Action<CivObj>, passing each object through
 * unchanged.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using Debug=UnityEngine.Debug;
namespace CompilerGenerated {
	[System.Serializable]
	internal sealed class CivObjListenerAdapter {
		protected CivObjListener wrapped;
		public CivObjListenerAdapter(CivObjListener from) {
		wrapped = from;
		}

		public void Invoke(CivObj obj)
		{
			wrapped.Invoke(obj);
		}

		public static System.Action<CivObj> Adapt(CivObjListener from) {
			// A new adapter per call means a second Adapt result cannot remove the first from an
			// event.
			return new System.Action<CivObj>((new CivObjListenerAdapter(from)).Invoke);
		}
	}
}
