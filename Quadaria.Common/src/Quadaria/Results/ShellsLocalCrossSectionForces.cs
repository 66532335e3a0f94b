/*
 * Collects the local membrane forces, bending moments and shear forces of each active shell or
 * membrane, for one or more state selectors derived from a load case selection. Each surface visit
 * appends one entry per force component, so the outer index follows visit order. Inside an entry
 * there is one row per stress-resultant step, with one value per selector. Beams, trusses and
 * springs append empty entries to the force lists, and result hands back the accumulated lists.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Models;

namespace Quadaria.Results {
	/// <summary>
	/// Computes the local cross section forces of the elements in a model.
	/// </summary>
	public class ShellsLocalCrossSectionForces : ModelElementVisitor {

		/// <summary>
		/// Filled by splitToMinMaxSelector. Its order fixes the order of values inside each row and
		/// of the load case indices for each face.
		/// </summary>
		protected List<IStateElement2DSelector> _stateSelectors;
		protected List<List<List<double>>> Mxx = new List<List<List<double>>>();
		protected List<List<List<double>>> Mxy = new List<List<List<double>>>();
		protected List<List<List<double>>> Myy = new List<List<List<double>>>();
		protected List<List<List<double>>> Nxx = new List<List<List<double>>>();
		protected List<List<List<double>>> Nxy = new List<List<List<double>>>();
		protected List<List<List<double>>> Nyy = new List<List<List<double>>>();
		protected List<List<List<double>>> Vx = new List<List<List<double>>>();
		protected List<List<List<double>>> Vy = new List<List<List<double>>>();
		/// <summary>
		/// Holds one entry per visited surface, giving for each mesh face the leading load case
		/// indices of all selectors in selector order. Non-surface elements add no entry here, so
		/// its indexing can differ from the force lists.
		/// </summary>
		protected List<List<List<int>>> LeadingLoadCaseInds = new List<List<List<int>>>();
		public ShellsLocalCrossSectionForces(Model model, string lCSelection )
				: base(model) {
			IStateElement2DSelector ss = StateSelectorFactory.Instance().Selectors(lCSelection, model).StateElement2DSelector;
			// A selection that yields no 2D selector is rejected at construction with an
			// ArgumentException.
			if (ss is StateElement2DSelectorNone) {
				throw new System.ArgumentException("The load case selection '" + lCSelection
					+ "' does not apply to shell results.");
			}
			_stateSelectors = ss.splitToMinMaxSelector();
		}

		public virtual void result(
				out List<List<List<double>>> _Nxx,
				out List<List<List<double>>> _Nyy,
				out List<List<List<double>>> _Nxy,
				out List<List<List<double>>> _Vx,
				out List<List<List<double>>> _Vy,
				out List<List<List<double>>> _Mxx,
				out List<List<List<double>>> _Myy,
				out List<List<List<double>>> _Mxy,
				out List<List<List<int>>> _lcInds ) {
			// The out values are the internal lists themselves, so any later visits keep changing
			// what the caller holds.
			_Nxx = Nxx;
			_Nyy = Nyy;
			_Nxy = Nxy;
			_Mxx = Mxx;
			_Myy = Myy;
			_Mxy = Mxy;
			_Vx = Vx;
			_Vy = Vy;
			_lcInds = LeadingLoadCaseInds;
		}

		public override void VisitBeam(ModelBeam beam) {
			VisitNonSurface();
		}

		public override void VisitTruss(ModelTruss truss) {
			VisitNonSurface();
		}

		public override void VisitSpring(ModelSpring spring) {
			VisitNonSurface();
		}

		private void VisitNonSurface() {
			// All eight lists receive this same empty instance.
			List<List<double>> empty = new List<List<double>>();
			Nxx.Add(empty);
			Nyy.Add(empty);
			Nxy.Add(empty);
			Mxx.Add(empty);
			Myy.Add(empty);
			Mxy.Add(empty);
			Vx.Add(empty);
			Vy.Add(empty);
		}

		public override void VisitMembrane(ModelMembrane membrane) {
			VisitSurface(membrane);
		}

		public override void VisitShell(ModelShell shell) {
			VisitSurface(shell);
		}

		protected void VisitSurface(ModelMembrane shell) {
			// Inactive surfaces add nothing to any list.
			if (!shell.IsActive) {
				return;
			}
			List<IStateElement2D> states = new List<IStateElement2D>(_stateSelectors.Count);
			List<List<int>> ldCaseInds = new List<List<int>>(shell.mesh.Faces.Count);
			for (int i = 0; i < shell.mesh.Faces.Count; i++) {
				ldCaseInds.Add(new List<int>(_stateSelectors.Count));
			}
			foreach (IStateElement2DSelector ss in _stateSelectors) {
				List<List<int>> ldCaseIndsPerSel;
				states.Add(ss.GetStateElemental(shell, model, out ldCaseIndsPerSel));
				for (int i = 0; i < shell.mesh.Faces.Count; i++) {
					// Requires each selector to report at least Faces.Count index lists; each
					// face's lists are concatenated in selector order.
					ldCaseInds[i].AddRange(ldCaseIndsPerSel[i]);
				}
			}
			List<IEnumerator<Force2D>> stressEnums = states
										.Select(i => i.LocalStressResultants().GetEnumerator())
										.ToList();
			List<List<double>> nxxs = new List<List<double>>(shell.mesh.Faces.Count);
			List<List<double>> nyys = new List<List<double>>(shell.mesh.Faces.Count);
			List<List<double>> nxys = new List<List<double>>(shell.mesh.Faces.Count);
			List<List<double>> mxxs = new List<List<double>>(shell.mesh.Faces.Count);
			List<List<double>> myys = new List<List<double>>(shell.mesh.Faces.Count);
			List<List<double>> mxys = new List<List<double>>(shell.mesh.Faces.Count);
			List<List<double>> vxxs = new List<List<double>>(shell.mesh.Faces.Count);
			List<List<double>> vyys = new List<List<double>>(shell.mesh.Faces.Count);
			// For performance, we compute all data in the same loop instead
			// of computing each call to StressResultants()
			while (stressEnums.Select(i => i.MoveNext()).All(i => i)) {
				nxxs.Add(stressEnums.Select(i => i.Current.N.X).ToList());
				nyys.Add(stressEnums.Select(i => i.Current.N.Y).ToList());
				// The X, Y and Z parts of N and M map to the xx, yy and xy lists respectively.
				nxys.Add(stressEnums.Select(i => i.Current.N.Z).ToList());
				mxxs.Add(stressEnums.Select(i => i.Current.M.X).ToList());
				myys.Add(stressEnums.Select(i => i.Current.M.Y).ToList());
				mxys.Add(stressEnums.Select(i => i.Current.M.Z).ToList());
				vxxs.Add(stressEnums.Select(i => i.Current.V.X).ToList());
				vyys.Add(stressEnums.Select(i => i.Current.V.Y).ToList());
			}
			Nxx.Add(nxxs);
			Nyy.Add(nyys);
			Nxy.Add(nxys);
			Mxx.Add(mxxs);
			Myy.Add(myys);
			Mxy.Add(mxys);
			Vx.Add(vxxs);
			Vy.Add(vyys);
			LeadingLoadCaseInds.Add(ldCaseInds);
		}
	}
}
