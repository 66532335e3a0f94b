/*
 * Builds two meshes for each visible, active shell or membrane: one on each side of the deformed
 * mid-surface, bounding the chosen cross-section layer. Each vertex starts at its node's displaced
 * position, taken from the node state that the stored selector picks. It is then pushed along the
 * rotated normal by the offsets from nodalHeightEcce. When the model's color mode supplies a
 * color, every vertex of these meshes is tinted with it.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Utilities;
using System.Collections.Generic;
using System.Drawing;

namespace Quadaria.Results {
	/// <summary>
	/// Computes the mesh of the colored surface that visualize the boundaries of cross sections of the shell components
	/// in a model.
	/// </summary>
	public class ShellsCroSecBoundariesColored : MeshResultsVisitor {

		protected IStateNodeSelector _stateNodeSelector;
		public ShellsCroSecBoundariesColored(Model model, int layerInd, IStateNodeSelector stateNodeSelector, 
											bool includeInvisibleElements = false) 
						: base (model, layerInd, includeInvisibleElements) {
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
			// Hidden elements (unless includeInvisibleElements_ is set) and inactive elements
			// still add one empty Mesh3, so the visit leaves an entry. An inactive element takes
			// this path even when invisible elements are included.
			if (!shell.is_visible && !includeInvisibleElements_ || !shell.IsActive) {
				Meshes.Add(new Mesh3());
				return;
			}

			// A layer index outside the first element cross section's layer list returns without
			// adding anything, unlike the hidden case above. The cast requires crosec to be a
			// CroSec_Shell.
			if (LayerInd < 0 || LayerInd >= ((CroSec_Shell)shell.crosec).elem_crosecs[0].Layers.Count) {
				return;
			}

			nodalHeightEcce(shell, LayerInd, out List<double> ds, out List<double> ds2);
			var mesh = shell.mesh.DuplicateMesh();
			var normals = shell.normalVectors();
			var newMeshes = new List<IMesh>();

			// the two surfaces of the shell layer:
			for (int i = -1; i < 2; i += 2) {
				var shell_mesh = mesh.DuplicateMesh();
				for (int j = 0; j < shell.node_inds.Count; j++) {
					Node n = model.nodes[shell.node_inds[j]];
					// Vertex j is treated as belonging to node shell.node_inds[j], and normals[j]
					// is read in the same order.
					IStateNode state = _stateNodeSelector.GetState(model, n, out LoadCase? _, out int iErrorCode0);
					Vector3 rotated_normal = state
						.RotatedVector(normals[j], out int iErrorCode1, model.dp.basic.DisplacementScale);

					// The offset along the rotated normal is i*ds[j]+ds2[j]. With ds[j]=0.1 and
					// ds2[j]=0.02, the lower surface (i=-1) lies at -0.08 and the upper surface
					// (i=+1) at +0.12 from the displaced node.
					Point3 displaced_node_pos = state
								.DisplacedPosition(
									out int iErrorCode3,
									out Vector3 _,
									model.dp.basic.DisplacementScale, 
									model
									.dp
									.basic
									.dispProjector
									.febProjector)
								+(i * ds[j] + ds2[j]) * rotated_normal;
					shell_mesh.SetVertex(j, displaced_node_pos);
				}
				if (i == -1) {
					// Only the lower copy is flipped, so the two surfaces get opposite
					// orientation.
					shell_mesh.Flip(true, true, true);
				}
				Meshes.Add(shell_mesh);
				// newMeshes holds only this element's meshes, so the color below never reaches
				// meshes added by earlier visits.
				newMeshes.Add(shell_mesh);
			}

			Color? colo;
			switch (model.dp.basic.structureColor) {
				case StructureColorType.ColorElements: colo = shell.color; break;
				case StructureColorType.ColorCrossSection: colo = shell.crosec.color; break;
				case StructureColorType.ColorMaterials: colo = shell.crosec.material.color; break;
				// Any other color mode leaves colo null, and the meshes get no vertex colors.
				default: colo = null; break;
			}

			// The colour is added once per vertex to every mesh added by this visit.
			if (colo != null) {
				foreach (IMesh m in newMeshes) {
					for (int i = 0; i < m.Vertices.Count; i++) {
						m.AddVertexColor((Color)colo);
					}
				}
			}
		}
	}
}
