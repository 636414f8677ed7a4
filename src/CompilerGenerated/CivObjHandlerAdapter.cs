/*
 * Wraps a CivObjHandler so it can be used where an Action<CivObj> is expected, passing each object
 * through unchanged.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using Debug=UnityEngine.Debug;
namespace CompilerGenerated {
	[System.Serializable]
	internal sealed class CivObjHandlerAdapter {
		protected CivObjHandler wrapped;
		public CivObjHandlerAdapter(CivObjHandler from) {
		wrapped = from;
		}

		public void Invoke(CivObj obj)
		{
			wrapped.Invoke(obj);
		}

		/// <summary>
		/// Each call builds a new adapter, so two delegates adapted from one handler compare
		/// unequal.
		/// </summary>
		public static System.Action<CivObj> Adapt(CivObjHandler from) {
			return new System.Action<CivObj>((new CivObjHandlerAdapter(from)).Invoke);
		}
	}
}
