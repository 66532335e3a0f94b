/*
 * Holds the reaction forces and moments of one support for a set of load cases, in local and
 * global coordinates, and reduces them with the Optimized extension according to the min and max
 * flags. The sequences are deferred LINQ queries, so every getter call recomputes the reactions
 * from the support and model. Any later change to the load case sequence passed in also shows up
 * in the results. The global sequences are built on the local ones through the support's local
 * coordinate system when it has one.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;

namespace Quadaria.Elements.States {
	public class StateSupport0D : IStateSupport0D {
		/// <summary>
		/// Also used by the 1D min/max selector when comparing weights for an optimum.
		/// </summary>
		public const double Tolerance = 1e-10;
		private readonly IEnumerable<Vector3> forcesLocal_;
		private readonly IEnumerable<Vector3> momentsLocal_;
		private readonly IEnumerable<Vector3> forcesGlobal_;
		private readonly IEnumerable<Vector3> momentsGlobal_;
		private readonly IEnumerable<LoadCase> loadCases_;
		private readonly bool _maximize;
		private readonly bool _minimize;

		public StateSupport0D(Support support, Model model, IEnumerable<LoadCase> lCases, bool minimize, bool maximize) {
			_minimize = minimize;
			_maximize = maximize;
			forcesLocal_ = lCases.Select(i => support.transReactForceLocal(model, i));
			momentsLocal_ = lCases.Select(i => support.rotReactForceLocal(model, i));
			loadCases_ = lCases;
			if (support.hasLocalCoosys) {
				forcesGlobal_ = forcesLocal_.Select(i => support.local_coosys.transformToGlobal(i));
				momentsGlobal_ = momentsLocal_.Select(i => support.local_coosys.transformToGlobal(i));
			} else {
				// Without a local coordinate system, the global results share the same queries as
				// the local ones.
				forcesGlobal_ = forcesLocal_;
				momentsGlobal_ = momentsLocal_;
			}
		}

		public Vector3 GetLocalForce(out int selectedInd) {
			return forcesLocal_.Optimized(_minimize, _maximize, out selectedInd);
		}

		public Vector3 GetLocalMoment(out int selectedInd) {
			return momentsLocal_.Optimized(_minimize, _maximize, out selectedInd);
		}

		public Vector3 GetGlobalForce(out int selectedInd) {
			return forcesGlobal_.Optimized(_minimize, _maximize, out selectedInd);
		}

		public Vector3 GetGlobalMoment(out int selectedInd) {
			return momentsGlobal_.Optimized(_minimize, _maximize, out selectedInd);
		}

		public IEnumerable<double> GetResult(StateSupportOption resultType,
			out List<int> selectedInds) {
			// Only local components are used; F and M are vector lengths, so a force of (3,4,0)
			// gives F = 5. None or any unlisted option throws InvalidEnumArgumentException.
			switch (resultType) {
				case StateSupportOption.Fx:
					return forcesLocal_.Select(i => i.X).Optimized(_minimize, _maximize, out selectedInds);
				case StateSupportOption.Fy:
					return forcesLocal_.Select(i => i.Y).Optimized(_minimize, _maximize, out selectedInds);
				case StateSupportOption.Fz:
					return forcesLocal_.Select(i => i.Z).Optimized(_minimize, _maximize, out selectedInds);
				case StateSupportOption.F:
					return forcesLocal_.Select(i => i.Length).Optimized(_minimize, _maximize, out selectedInds);
				case StateSupportOption.Mx:
					return momentsLocal_.Select(i => i.X).Optimized(_minimize, _maximize, out selectedInds);
				case StateSupportOption.My:
					return momentsLocal_.Select(i => i.Y).Optimized(_minimize, _maximize, out selectedInds);
				case StateSupportOption.Mz:
					return momentsLocal_.Select(i => i.Z).Optimized(_minimize, _maximize, out selectedInds);
				case StateSupportOption.M:
					return momentsLocal_.Select(i => i.Length).Optimized(_minimize, _maximize, out selectedInds);
				default:
					throw new InvalidEnumArgumentException(
						"Invalid result option: " + resultType);
			}
		}
	}
}
