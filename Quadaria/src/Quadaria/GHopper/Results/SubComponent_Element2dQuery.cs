/*
 * Collects per-shell query data for a Grasshopper component: for each active membrane element it
 * computes mass, volume, a cross-section mesh, a reference mesh and the underlying reference Brep.
 * SolveInstance reads the model and elements, keeps only ModelMembrane instances and passes them
 * to CollectElementData. That method fills one result slot per element in parallel over contiguous
 * index ranges. SetOutputData places each non-null result on the input path extended by the
 * element index and outputs the model followed by six trees.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.GHopper.Elements;
using Quadaria.Results;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Quadaria.Geometry;
using Quadaria.GHopper.Models;
using Rhino.Geometry;

namespace Quadaria.GHopper.Results
{
	public class SubComponent_Element2dQuery : SubComponent
	{
		/// <summary>
		/// One membrane's converted outputs; the nullable form Result? marks inactive elements that
		/// are skipped later.
		/// </summary>
		private readonly struct Result
		{
			public readonly GH_Element Element;

			public readonly int Index;

			public readonly Grasshopper.Kernel.Types.GH_Number Mass;

			public readonly Grasshopper.Kernel.Types.GH_Number Volume;

			public readonly Grasshopper.Kernel.Types.GH_Mesh VolumeMesh;

			public readonly Grasshopper.Kernel.Types.GH_Mesh ReferenceMesh;

			public readonly Grasshopper.Kernel.Types.GH_Brep ReferenceSurface;

			public Result(GH_Element element,
			              int index,
			              Grasshopper.Kernel.Types.GH_Number mass,
			              Grasshopper.Kernel.Types.GH_Number volume,
			              Grasshopper.Kernel.Types.GH_Mesh volumeMesh,
			              Grasshopper.Kernel.Types.GH_Mesh refMesh,
			              Grasshopper.Kernel.Types.GH_Brep refSurface)
			{
				Element = element;
				Index = index;
				Mass = mass;
				Volume = volume;
				VolumeMesh = volumeMesh;
				this.ReferenceMesh = refMesh;
				this.ReferenceSurface = refSurface;
			}
		}

		public SubComponent_Element2dQuery(IGH_Component baseComponent)
			: base(baseComponent)
		{
		}

		public override string display_name()
		{
			return "Shell Query";
		}

		public override string name()
		{
			return "Shell Query";
		}

		public override void registerEvaluationUnits(EvaluationUnitManager manager)
		{
			EvaluationUnit evaluationUnit = new EvaluationUnit(name(), display_name());
			manager.RegisterUnit(evaluationUnit);
			// These two outputs come in the same order as the last two SetDataTree calls,
			// reference mesh first and then reference surface.
			evaluationUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Mesh(), Properties.Resources.ReferenceMesh, Properties.Resources.RefMesh, string.Empty);
			evaluationUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Brep(), Properties.Resources.ReferenceSurf, Properties.Resources.RefSurface, string.Empty);
		}

		public override void SolveInstance(IGH_DataAccess da, out string message, out GH_RuntimeMessageLevel errorLevel)
		{
			message = string.Empty;
			errorLevel = GH_RuntimeMessageLevel.Blank;
			// If the model or the element list is null, the solve returns and sets no outputs.
			Component_ElementQuery.ReadDefaultInputParams(da, out var model, out var elements);
			if (model == null || elements == null)
			{
				return;
			}
			IEnumerable<Result?> results;
			// Non-membrane elements are removed here, and an empty remainder ends the solve before
			// any work is done.
			elements = elements.OfType<ModelMembrane>().ToArray();
			if (!elements.Any())
			{
				return;
			}
			results = CollectElementData(model, elements);
			SetOutputData(da, model, results);
		}

		private IEnumerable<Result?> CollectElementData(Quadaria.Models.Model model, ModelElement[] elements)
		{
			Result?[] results = new Result?[elements.Length];
			UnitsConversionFactory unitConversion = UnitsConversionFactory.Conv();
			var logger = new MessageLogger();
			// The state node selector is read once from the model before the parallel loop and
			// shared by every worker.
			Quadaria.Elements.States.Selectors.IStateNodeSelector stateSelector = model.dp.StateSelectorSet.StateNodeSelector;
			Parallel.ForEach(Partitioner.Create(0, elements.Length), delegate(Tuple<int, int> range)
			{
				for (int i = range.Item1; i < range.Item2; i++)
				{
					ModelMembrane modelMembrane = elements[i] as ModelMembrane;
					// An inactive membrane leaves a null slot and moves on to the next index.
					if (modelMembrane == null || !modelMembrane.IsActive)
					{
						results[i] = null;
						continue;
					}
					BuilderElement builderElement = modelMembrane.BuilderElement();
					// Calculate the element mass:
					double m = unitConversion.kg().toUnit(
						unitConversion.force2mass().toBase(
						                                   modelMembrane.weight(model.nodes)));
					// Calculate the element volume:
					double volume = modelMembrane.Volume(model.nodes);
					// Create a shell cross-section mesh
					var bndr = new ShellsCroSecBoundariesColored(model, 0, stateSelector, true);
					// The boundary builder is passed to the membrane through Accept, and result()
					// then collects the meshes it built into csMesh; the names and colors it also
					// returns are discarded.
					modelMembrane.Accept(bndr);
					List<IMesh> csMesh = new List<IMesh>();
					IEnumerable<string> _;
					IEnumerable<System.Drawing.Color> __;
					bndr.result(csMesh, out _, out __);
					// Only the first cross-section mesh is used; if the builder produced none, the
					// volume mesh output holds an empty GH_Mesh wrapper around null.
					var firstCsMesh = csMesh.FirstOrDefault();
					var rhcsMesh = (firstCsMesh == null ? null : ToRhino.Convert(firstCsMesh)) ?? null;
					// The as-cast gives null when the underlying Brep is not a RhinoBrep, and the
					// null-conditional access then passes a null Brep to the reference surface.
					var underlyingBrep = modelMembrane.mesh.UnderlyingBrep as RhinoBrep;
					var brepGeom = underlyingBrep?.Brep;
					// The reference mesh is the membrane's own analysis mesh converted to Rhino,
					// not the cross-section mesh above.
					var rhBrepMesh = (modelMembrane.mesh == null ? null : ToRhino.Convert(modelMembrane.mesh)) ?? null;
					results[i] = new Result(
						element: new GH_Element(builderElement),
						index: modelMembrane.ind,
						mass: new Grasshopper.Kernel.Types.GH_Number(m),
						volume: new Grasshopper.Kernel.Types.GH_Number(volume),
						volumeMesh: new Grasshopper.Kernel.Types.GH_Mesh(rhcsMesh),
						refMesh: new Grasshopper.Kernel.Types.GH_Mesh(rhBrepMesh),
						refSurface: new Grasshopper.Kernel.Types.GH_Brep(brepGeom));
				}
			});
			return results;
		}

		private void SetOutputData(IGH_DataAccess da, Quadaria.Models.Model model, IEnumerable<Result?> results)
		{
			var path = da.ParameterTargetPath(0);
			var elemsTree = new GH_Structure<GH_Element>();
			var massesTree = new GH_Structure<Grasshopper.Kernel.Types.GH_Number>();
			var volumesTree = new GH_Structure<Grasshopper.Kernel.Types.GH_Number>();
			var volumeMeshesTree = new GH_Structure<Grasshopper.Kernel.Types.IGH_Goo>();
			var refMeshesTree = new GH_Structure<Grasshopper.Kernel.Types.GH_Mesh>();
			var refSurfacesTree = new GH_Structure<Grasshopper.Kernel.Types.GH_Brep>();
			// Null slots from inactive membranes are skipped, so only active elements create
			// branches.
			foreach (Result? result in results)
			{
				if (result == null || !result.HasValue)
				{
					continue;
				}
				var r = result.Value;
				// Each membrane gets a branch from its model index: input path {1} with Index 3
				// gives {1;3}.
				var p = new GH_Path(path).AppendElement(r.Index);
				elemsTree.AppendPathEnsured(p, r.Element);
				massesTree.AppendPathEnsured(p, r.Mass);
				volumesTree.AppendPathEnsured(p, r.Volume);
				volumeMeshesTree.AppendPathEnsured(p, r.VolumeMesh);
				refMeshesTree.AppendPathEnsured(p, r.ReferenceMesh);
				refSurfacesTree.AppendPathEnsured(p, r.ReferenceSurface);
			}
			// The outputs are assigned by position, so the model comes first and the six trees
			// must follow in the order of the output parameters.
			int outputIndex = 0;
			da.SetData(outputIndex++, new GH_Model(model));
			da.SetDataTree(outputIndex++, elemsTree);
			da.SetDataTree(outputIndex++, massesTree);
			da.SetDataTree(outputIndex++, volumesTree);
			da.SetDataTree(outputIndex++, volumeMeshesTree);
			da.SetDataTree(outputIndex++, refMeshesTree);
			da.SetDataTree(outputIndex++, refSurfacesTree);
		}
	}
}
