/*
 * Collects per-beam query data for a Grasshopper component: for each active straight-line element
 * it computes mass, volume, axis line, a coordinate plane on the axis, cross-section outlines,
 * Breps and a volume mesh. SolveInstance reads the model and elements, keeps only
 * ModelElementStraightLine instances and hands them to CollectElementData. That method fills a
 * results array in parallel, one slot per element, so results keep the input order. SetOutputData
 * then puts every non-null result on the input branch path extended by the element index and sets
 * the outputs in a fixed order, starting with the model itself.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Quadaria.Elements;
using Quadaria.GHopper.Elements;
using Quadaria.Results;
using Quadaria.CrossSections;
using Quadaria.CrossSections.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Quadaria.GHopper.Models;
using Quadaria.Results.Writer;
using Rhino.Geometry;

namespace Quadaria.GHopper.Results
{
	public class SubComponent_Element1dQuery : SubComponent
	{
		/// <summary>
		/// One element's converted outputs; results are stored as Result? so that skipped elements
		/// can be left as null slots.
		/// </summary>
		private readonly struct Result
		{
			public readonly GH_Element Element;

			public readonly int Index;

			public readonly Grasshopper.Kernel.Types.GH_Number Mass;

			public readonly Grasshopper.Kernel.Types.GH_Number Volume;

			public readonly Grasshopper.Kernel.Types.GH_Mesh VolumeMesh;

			public readonly Grasshopper.Kernel.Types.GH_Plane CooSys;

			public readonly Grasshopper.Kernel.Types.IGH_Goo Axis;

			public readonly IEnumerable<Grasshopper.Kernel.Types.GH_Curve> Outlines;

			public readonly IEnumerable<Grasshopper.Kernel.Types.GH_Brep> Breps;

			public Result(GH_Element element,
			              int index,
			              Grasshopper.Kernel.Types.GH_Number mass,
			              Grasshopper.Kernel.Types.GH_Number volume,
			              Grasshopper.Kernel.Types.GH_Plane cooSys,
			              Grasshopper.Kernel.Types.IGH_Goo axis,
			              IEnumerable<Grasshopper.Kernel.Types.GH_Curve> outlines,
			              IEnumerable<Grasshopper.Kernel.Types.GH_Brep> breps,
			              Grasshopper.Kernel.Types.GH_Mesh mesh)
			{
				Element = element;
				Index = index;
				Mass = mass;
				Volume = volume;
				CooSys = cooSys;
				Axis = axis;
				Outlines = outlines;
				Breps = breps;
				this.VolumeMesh = mesh;
			}
		}

		public SubComponent_Element1dQuery(IGH_Component baseComponent)
			: base(baseComponent)
		{
		}

		public override string display_name()
		{
			return "Beam Query";
		}

		public override string name()
		{
			return "Beam Query";
		}

		public override void registerEvaluationUnits(EvaluationUnitManager manager)
		{
			EvaluationUnit evaluationUnit = new EvaluationUnit(name(), display_name());
			manager.RegisterUnit(evaluationUnit);
			UnitsConversionFactory unitsConversionFactory = UnitsConversionFactory.Conv();
			unitsConversionFactory.kg();
			unitsConversionFactory.m2();
			unitsConversionFactory.m3();
			// The four outputs registered here are, in order, Brep, axis, plane and perimeter,
			// which matches the order of the last four SetDataTree calls in SetOutputData.
			evaluationUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Brep(), Properties.Resources._Brep, Properties.Resources._Brep, Properties.Resources.BrepsRepresentationOfTheElements);
			evaluationUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Curve(), Properties.Resources._AxisOfElement, Properties.Resources._Axis, Properties.Resources.LongitudinalAxesOfTheBeams);
			evaluationUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Plane(), Properties.Resources.CoordinateSystem, Properties.Resources.CooSys, Properties.Resources.CoordinateSystemsOfTheElements);
			evaluationUnit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Curve(), Properties.Resources.Perimeter, Properties.Resources.Perimeter, Properties.Resources.PerimeterCurvesOfTheElementsCrossSection);
		}

		public override void SolveInstance(IGH_DataAccess da, out string message, out GH_RuntimeMessageLevel errorLevel)
		{
			message = string.Empty;
			errorLevel = GH_RuntimeMessageLevel.Blank;
			// If either the model or the element list is null, the solve ends here without setting
			// any output.
			Component_ElementQuery.ReadDefaultInputParams(da, out var model, out var elements);
			if (model == null || elements == null)
			{
				return;
			}
			IEnumerable<Result?> results;
			// Non-beam elements are dropped here, and when none remain nothing is computed or
			// output.
			elements = elements.OfType<ModelElementStraightLine>().ToArray();
			if (!elements.Any())
			{
				return;
			}
			results = CollectElementData(model, elements);
			SetOutputData(da, model, results);
		}

		private IEnumerable<Result?> CollectElementData(Quadaria.Models.Model model, ModelElement[] elements)
		{
			// Every parallel worker writes only to the slots of its own index range, so each
			// element index maps to exactly one slot and no locking is needed.
			Result?[] results = new Result?[elements.Length];
			UnitsConversionFactory unitConversion = UnitsConversionFactory.Conv();
			MessageLogger logger = new MessageLogger();
			// A single shape builder and logger are created here and shared by all parallel
			// workers.
			var shapeBuilder = new CrossSectionShapeBuilder(2);
			// Partitioner.Create(0, n) splits the index range into contiguous sub-ranges, and each
			// worker loops over its own sub-range instead of receiving single indices.
			Parallel.ForEach(Partitioner.Create(0, elements.Length), delegate(Tuple<int, int> range)
			{
				for (int i = range.Item1; i < range.Item2; i++)
				{
					ModelElementStraightLine modelElementStraightLine = elements[i] as ModelElementStraightLine;
					// Inactive elements get a null slot, and SetOutputData skips null slots, so
					// these elements appear in no output branch.
					if (modelElementStraightLine == null || !modelElementStraightLine.IsActive)
					{
						results[i] = null;
					}
					else
					{
						BuilderElement builderElement = modelElementStraightLine.BuilderElement();
						// Calculate the element mass:
						double m = unitConversion.kg().toUnit(unitConversion.force2mass().toBase(modelElementStraightLine.weight(model.nodes)));
						// Calculate the element volume:
						double volume = modelElementStraightLine.Volume(model.nodes);
						// Get the start- and endpoint of the beam axis:
						IReadOnlyList<Quadaria.Geometry.Point3> axisPoints = builderElement.Pos.Points(model.nodes, logger);
						// Make a line out of the points:
						Quadaria.Geometry.Line3 axis = new Quadaria.Geometry.Line3(axisPoints);
						// Construct a central plane and the element outline:
						Quadaria.Geometry.Vector3[] localAxes = modelElementStraightLine.localCoSys(model.febmodel.element(modelElementStraightLine.fe_id));
						// The plane origin is at parameter 0.5 on the axis, and its X and Y
						// directions are the local ey and ez axes, so the plane lies in the
						// cross-section and its normal is ey × ez.
						Quadaria.Geometry.Point3 pos0 = axis.PointAt(0.5);
						var ex = localAxes[0];
						var ey = localAxes[1];
						var ez = localAxes[2];
						Plane plane = new Rhino.Geometry.Plane(
							Quadaria.GHopper.Geometry.ToRhino.Convert(pos0),
							Quadaria.GHopper.Geometry.ToRhino.Convert(ey),
							Quadaria.GHopper.Geometry.ToRhino.Convert(ez));
						// This cast requires the element's cross-section to be a CroSec_Beam; any
						// other type throws inside the loop, and Parallel.ForEach rethrows it as
						// an AggregateException.
						SectionShape sectionShape = ((CroSec_Beam)modelElementStraightLine.crosec)
							.Accept(shapeBuilder);
						// The outlines are placed with the same origin and the same ey and ez
						// directions as the coordinate plane, so they lie in that plane.
						IEnumerable<Quadaria.Geometry.ICurveGeometry> outlines = sectionShape.GetOutlines(pos0, ey, ez);
						// Unlike the outlines, the Brep is built from the axis start point, using
						// the same ey and ez directions and the full axis length.
						var breps = ElementBrepBuilder.BuildBrep(
							sectionShape, axis.PointAtStart, ey, ez,
							axis.Length, 0.001);
						int elementSectNumber = model.dp.beam.elementSectNumber;
						double maxSectLength = model.dp.basic.maxSectLength;
						var deformationWriter = DeformationResultWriter.From(model, modelElementStraightLine, null);
						var mesh = Quadaria.Elements.Geometry.ElementMesher.BuildMesh(model, modelElementStraightLine, sectionShape, ref deformationWriter, true);

						// Select on outlines and breps is deferred, so the conversion to GH_Curve
						// and GH_Brep runs only when the trees are filled, on the thread that runs
						// SetOutputData; a null outline stays a null entry.
						results[i] = new Result
						(
							element: new GH_Element(builderElement),
							index: modelElementStraightLine.ind,
							mass: new Grasshopper.Kernel.Types.GH_Number(m),
							volume: new Grasshopper.Kernel.Types.GH_Number(volume),
							cooSys: new Grasshopper.Kernel.Types.GH_Plane(plane),
							axis: new Grasshopper.Kernel.Types.GH_Line(Quadaria.GHopper.Geometry.ToRhino.Convert(axis)),
							outlines: outlines.Select(c => c is null ? null : new Grasshopper.Kernel.Types.GH_Curve(Quadaria.GHopper.Geometry.ToRhino.Convert(c))),
							breps: breps.Select(b => new Grasshopper.Kernel.Types.GH_Brep(b)),
							mesh: new Grasshopper.Kernel.Types.GH_Mesh(Quadaria.GHopper.Geometry.ToRhino.Convert(mesh))
						);
					}
				}
			});
			return results;
		}

		private void SetOutputData(IGH_DataAccess da, Quadaria.Models.Model model, IEnumerable<Result?> results)
		{
			// All branches are built under the data path of input 0 for the current iteration.
			var path = da.ParameterTargetPath(0);
			var elemsTree = new GH_Structure<GH_Element>();
			var massesTree = new GH_Structure<Grasshopper.Kernel.Types.GH_Number>();
			var volumesTree = new GH_Structure<Grasshopper.Kernel.Types.GH_Number>();
			var volumeMeshesTree = new GH_Structure<Grasshopper.Kernel.Types.IGH_Goo>();
			var planesTree = new GH_Structure<Grasshopper.Kernel.Types.GH_Plane>();
			var axisTree = new GH_Structure<Grasshopper.Kernel.Types.IGH_Goo>();
			var outlinesTree = new GH_Structure<Grasshopper.Kernel.Types.GH_Curve>();
			var brepsTree = new GH_Structure<Grasshopper.Kernel.Types.GH_Brep>();
			foreach (var res in results)
			{
				// For a Nullable<Result>, comparing with null and checking !HasValue test the same
				// condition, so each check skips only inactive elements.
				if (res == null || !res.HasValue)
				{
					continue;
				}
				var r = res.Value;
				// Each element gets its own branch from its model index: for input path {0} and
				// Index 7 the branch is {0;7}.
				var p = new GH_Path(path).AppendElement(r.Index);
				elemsTree.AppendPathEnsured(p, r.Element);
				massesTree.AppendPathEnsured(p, r.Mass);
				volumesTree.AppendPathEnsured(p, r.Volume);
				volumeMeshesTree.AppendPathEnsured(p, r.VolumeMesh);
				planesTree.AppendPathEnsured(p, r.CooSys);
				axisTree.AppendPathEnsured(p, r.Axis);
				outlinesTree.AppendPathEnsured(p, r.Outlines);
				brepsTree.AppendPathEnsured(p, r.Breps);
			}
			// The model is output first and the trees follow; this order must match the output
			// parameters, because the indices are assigned by position.
			int outputIndex = 0;
			da.SetData(outputIndex++, new GH_Model(model));
			da.SetDataTree(outputIndex++, elemsTree);
			da.SetDataTree(outputIndex++, massesTree);
			da.SetDataTree(outputIndex++, volumesTree);
			da.SetDataTree(outputIndex++, volumeMeshesTree);
			da.SetDataTree(outputIndex++, brepsTree);
			da.SetDataTree(outputIndex++, axisTree);
			da.SetDataTree(outputIndex++, planesTree);
			da.SetDataTree(outputIndex++, outlinesTree);
		}
	}
}
