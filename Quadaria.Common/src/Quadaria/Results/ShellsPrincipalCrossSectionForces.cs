/*
 * Collects the principal membrane forces, principal moments and shear forces of each active shell
 * or membrane, for each state selector split from a load case selection. Results are nested as
 * visited element, then stress-resultant row, then one value per selector. result returns the
 * internal lists by reference. Beams, trusses and springs append empty entries, so the force lists
 * also hold an entry for each of those visits.
 */
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Models;

namespace Quadaria.Results {
	/// <summary>
	/// Computes the principal cross section forces of the elements in a model.
	/// </summary>
	public class ShellsPrincipalCrossSectionForces : ModelElementVisitor {

		protected List<IStateElement2DSelector> _stateSelectors;
		protected List<List<List<double>>> M1 = new List<List<List<double>>>();
		protected List<List<List<double>>> M2 = new List<List<List<double>>>();
		protected List<List<List<double>>> N1 = new List<List<List<double>>>();
		protected List<List<List<double>>> N2 = new List<List<List<double>>>();
		protected List<List<List<double>>> Vx = new List<List<List<double>>>();
		protected List<List<List<double>>> Vy = new List<List<List<double>>>();
		/// <summary>
		/// Holds, per visited surface and face, the leading load case indices of all selectors in
		/// selector order. Non-surface visits add nothing here.
		/// </summary>
		protected List<List<List<int>>> LeadingLoadCaseInds = new List<List<List<int>>>();
		public ShellsPrincipalCrossSectionForces(Model model, string lCSelection)
				: base(model) {
			IStateElement2DSelector ss = StateSelectorFactory.Instance().Selectors(lCSelection, model).StateElement2DSelector;
			// Rejects at construction any selection that yields no 2D selector.
			if (ss is StateElement2DSelectorNone) {
				throw new System.ArgumentException("The load case selection '" + lCSelection
					+ "' does not apply to shell results.");
			}
			_stateSelectors = ss.splitToMinMaxSelector();
		}

		public virtual void result(
				out List<List<List<double>>> n1,
				out List<List<List<double>>> n2,
				out List<List<List<double>>> vx,
				out List<List<List<double>>> vy,
				out List<List<List<double>>> m1,
				out List<List<List<double>>> m2,
				out List<List<List<int>>> lcInds ) {
			n1 = N1;
			n2 = N2;
			vx = Vx;
			vy = Vy;
			m1 = M1;
			m2 = M2;
			lcInds = LeadingLoadCaseInds;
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
			// The six lists share this one empty instance, and LeadingLoadCaseInds is left
			// unchanged.
			List<List<double>> empty = new List<List<double>>();
			N1.Add(empty);
			N2.Add(empty);
			Vx.Add(empty);
			Vy.Add(empty);
			M1.Add(empty);
			M2.Add(empty);
		}

		public override void VisitMembrane(ModelMembrane membrane) {
			VisitSurface(membrane);
		}

		public override void VisitShell(ModelShell shell) {
			VisitSurface(shell);
		}

		protected void VisitSurface(ModelMembrane shell) {
			// Inactive surfaces append nothing to any list.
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
					// Each selector must return index lists for at least Faces.Count faces; the
					// per-face lists are concatenated in selector order.
					ldCaseInds[i].AddRange(ldCaseIndsPerSel[i]);
				}
			}
			List<IEnumerator<Force2D>> stressEnums = states.Select(i => i.PrincipalStressResultants().GetEnumerator()).ToList();
			List<List<double>> n1 = new List<List<double>>(shell.mesh.Faces.Count);
			List<List<double>> n2 = new List<List<double>>(shell.mesh.Faces.Count);
			List<List<double>> m1 = new List<List<double>>(shell.mesh.Faces.Count);
			List<List<double>> m2 = new List<List<double>>(shell.mesh.Faces.Count);
			List<List<double>> vx = new List<List<double>>(shell.mesh.Faces.Count);
			List<List<double>> vy = new List<List<double>>(shell.mesh.Faces.Count);

			// For performance, we compute all data in the same loop instead
			// of computing each call to StressResultants()
			while (stressEnums.Select(i => i.MoveNext()).All(i => i)) {
				// N.X and N.Y become n1 and n2, and M.X and M.Y become m1 and m2; the Z parts are
				// not read.
				n1.Add(stressEnums.Select(i => i.Current.N.X).ToList());
				n2.Add(stressEnums.Select(i => i.Current.N.Y).ToList());
				vx.Add(stressEnums.Select(i => i.Current.V.X).ToList());
				vy.Add(stressEnums.Select(i => i.Current.V.Y).ToList());
				m1.Add(stressEnums.Select(i => i.Current.M.X).ToList());
				m2.Add(stressEnums.Select(i => i.Current.M.Y).ToList());
			}
			N1.Add(n1);
			N2.Add(n2);
			Vx.Add(vx);
			Vy.Add(vy);
			M1.Add(m1);
			M2.Add(m2);
			LeadingLoadCaseInds.Add(ldCaseInds);
		}
	}
}
