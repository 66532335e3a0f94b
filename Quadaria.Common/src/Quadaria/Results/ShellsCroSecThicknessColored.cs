/*
 * Builds the two layer-boundary surfaces of each visible, active shell or membrane and records a
 * thickness value for every vertex in ResValues, which the colored base class maps through its
 * legend. Each vertex is moved to its node's displaced position via the stored node-state
 * selector. It is then offset along the rotated normal by i*ds[j]+ds2[j].
 */
using System.Collections.Generic;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Nodes;
using Quadaria.Utilities;

namespace Quadaria.Results {
	/// <summary>
	/// Computes the mesh of the colored surface that visualize the thickness of the shell layers.
	/// </summary>
	public class ShellsCroSecThicknessColored : ColoredMeshResultsVisitor {

		protected IStateNodeSelector _stateNodeSelector;
		/// <summary>
		/// Layer 0 uses a centimetre factor and unit label, and other layers use cm2_m. The legend
		/// number format comes from the ini config, with a scientific default.
		/// </summary>
		public ShellsCroSecThicknessColored(Models.Model model, IStateNodeSelector stateNodeSelector, int layer_ind, ResultsRenderLimits render_lims)
			: base(model, layer_ind,
				layer_ind == 0 ? UnitsConversionFactory.Conv().cm().toUnit(1.0) : UnitsConversionFactory.Conv().cm2_m().toUnit(1.0),
				"thickness" + (layer_ind == 0 ? UnitsConversionFactory.Conv().cm().unitB : UnitsConversionFactory.Conv().cm2_m().unitB),
				IniConfigData.IniConfig["legend_resdisp_number_fmt"].AsFormat("{0,9:0.00e+00}"),
				render_lims) {
			Legend.ColorSchemeName = "thickness_legend_colors";
			Legend.CenterColorRangeOnZero = false;
			WithCaps = IniConfigData.IniConfig.WithCaps;
			_stateNodeSelector = stateNodeSelector;
		}

		public override void VisitBeam(ModelBeam beam) { }

		public override void VisitMembrane(ModelMembrane membrane) {
			VisitSurface(membrane);
		}

		public override void VisitShell(ModelShell shell) {
			VisitSurface(shell);
		}

		public override void VisitTruss(ModelTruss truss) { }

		protected void VisitSurface(ModelMembrane shell) {
			// Hidden or inactive elements add neither a mesh nor values. There is no option here
			// to include invisible elements.
			if (!shell.is_visible || !shell.IsActive) {
				return;
			}

			if (LayerInd < 0 || LayerInd >= ((CroSec_Shell)shell.crosec).elem_crosecs[0].Layers.Count) {
				return;
			}

			nodalHeightEcce(shell, LayerInd, out List<double> ds, out List<double> ds2);
			var mesh = shell.mesh.DuplicateMesh();
			var normals = shell.normalVectors();

			// the two surfaces of the shell layer:
			for (int i = -1; i < 2; i += 2) {
				var shell_mesh = mesh.DuplicateMesh();
				for (int j = 0; j < shell.node_inds.Count; j++) {
					// Each value is 2*ds[j], so ds[j]=0.1 gives 0.2. The value is added once per
					// surface, so ResValues gains two entries per node, in the same order as the
					// vertices.
					ResValues.Add(ds[j] * 2);
					Node n = model.nodes[shell.node_inds[j]];
					IStateNode state = _stateNodeSelector.GetState(model, n, out LoadCase? _, out int iErrorCode0);
					Vector3 rotated_normal = state
							.RotatedVector(normals[j], out int iErrorCode1, model.dp.basic.DisplacementScale);

					Point3 displaced_node_pos = state
								.DisplacedPosition(
									out int iErrorCode3,
									out Vector3 _,
									model.dp.basic.DisplacementScale, 
									model.dp.basic.dispProjector.febProjector)
								+ (i * ds[j] + ds2[j]) * rotated_normal;
					shell_mesh.SetVertex(j, displaced_node_pos);
				}
				if (i == -1) {
					shell_mesh.Flip(true, true, true);
				}

				if (shell.partialVisibility) {
					// With partial visibility the mesh is cut down to the visible sub-elements,
					// after the values for its full vertex set were already added.
					shell_mesh = shell_mesh.Partial(shell.visibleSubelementIds);
				}
				Meshes.Add(shell_mesh);
			}
		}
	}
}
