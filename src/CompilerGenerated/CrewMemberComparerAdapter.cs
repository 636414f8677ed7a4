/*
 * Turns a CrewMemberComparer into a System.Comparison<CrewMember>, as taken by List.Sort,
 * returning the wrapped result without change.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using Debug=UnityEngine.Debug;
namespace CompilerGenerated {
	[System.Serializable]
	internal sealed class CrewMemberComparerAdapter {
		protected CrewMemberComparer wrapped;
		public CrewMemberComparerAdapter(CrewMemberComparer from) {
		wrapped = from;
		}

		public int Invoke(CrewMember x, CrewMember y)
		{
			// The sign passes through as is: negative puts x first, zero means equal, and positive
			// puts y first.
			return wrapped.Invoke(x, y);
		}

		public static System.Comparison<CrewMember> Adapt(CrewMemberComparer from) {
			return new System.Comparison<CrewMember>((new CrewMemberComparerAdapter(from)).Invoke);
		}
	}
}
