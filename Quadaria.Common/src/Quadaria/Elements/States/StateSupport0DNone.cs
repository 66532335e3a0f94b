/*
 * Stands in for a support state when nothing is selected. Every vector getter returns Vector3.Zero
 * with index -1, and GetResult returns empty value and index lists.
 */
using System.Collections.Generic;
using Quadaria.Geometry;
using Quadaria.Supports;

namespace Quadaria.Elements.States {
	public class StateSupport0DNone : IStateSupport0D {
		public StateSupport0DNone() {
		}

		public Vector3 GetLocalForce(out int selectionInd) {
			selectionInd = -1;
			return Vector3.Zero;
		}

		public Vector3 GetLocalMoment(out int selectionInd) {
			selectionInd = -1;
			return Vector3.Zero;
		}

		public Vector3 GetGlobalForce(out int selectionInd) {
			selectionInd = -1;
			return Vector3.Zero;
		}

		public Vector3 GetGlobalMoment(out int selectionInd) {
			selectionInd = -1;
			return Vector3.Zero;
		}

		public IEnumerable<double> GetResult(StateSupportOption resultType,
			out List<int> selectionInds) {
			// Empty lists instead of null, so callers can enumerate the result without checks.
			selectionInds = new List<int>();
			return new List<double>();
		}
	}
}
