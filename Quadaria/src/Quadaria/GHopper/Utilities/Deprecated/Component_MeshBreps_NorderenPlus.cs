/*
 * Grasshopper component that meshes a list of Breps, optionally forcing given points into the
 * mesh. RegisterInputParams declares seven inputs, and SolveInstance reads them back by the same
 * indices, so the two methods must change together. SolveInstance converts the target size to base
 * length units and derives a radius from it. It also clamps the edge refinement factor and maps
 * the point-reduction flag to an integer mode. It then hands everything to the shared mesher and
 * forwards the meshes, any warning and a stats string.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities.Mesher;
using Quadaria.Utilities;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities.Deprecated
{
    public class Component_MeshBreps_NorderenPlus : GH_Component
    {
        public Component_MeshBreps_NorderenPlus()
            : base(" " + Properties.Resources._MeshBreps_Quadaria3D_, Properties.Resources._MeshBreps, Properties.Resources._MeshesMultipleBrepsAllowsToIncludeManifoldEdgesAndPoints, CategoryName.name(), SubCategoryName.utilities())
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        public override Guid ComponentGuid => new Guid("{c9bf8fd5-cff5-41e8-b957-d9338b581e0f}");

        protected override System.Drawing.Bitmap Icon => Properties.Resources.mMesh_Analyse;

        /// <summary>
        /// Input order fixes the indices SolveInstance reads: 0 Breps, 1 inclusion points, 2
        /// resolution, 3 edge factor, 4 point reduction, 5 smoothing step, 6 smoothing iterations.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            UnitConversion conv = UnitsConversionFactory.Conv().base_length;
            pManager.AddBrepParameter(Properties.Resources._Brep, Properties.Resources._Brep, Properties.Resources._BrepsOrSurfacesToMesh, GH_ParamAccess.list);
            base.Params.Input[0].Optional = true;
            pManager.AddPointParameter(Properties.Resources._InclusionPoints, Properties.Resources._IPts, Properties.Resources._PointsToIncludeIntoTheMesh, GH_ParamAccess.list);
            base.Params.Input[1].Optional = true;
            // The description shows the display unit from conv.unitB because the value is entered
            // in that unit and only converted to base length in SolveInstance.
            pManager.AddNumberParameter(Properties.Resources._MeshResolution, Properties.Resources._MRes, string.Format(Properties.Resources._TargetMeshSize0, conv.unitB), GH_ParamAccess.item, 1.0);
            base.Params.Input[2].Optional = true;
            pManager.AddNumberParameter(Properties.Resources._EdgeRefinementFactor, Properties.Resources._ERef, Properties.Resources._ResolutionRefinementAtBrepEdges, GH_ParamAccess.item, 0.67);
            base.Params.Input[3].Optional = true;
            pManager.AddBooleanParameter(Properties.Resources._PointReduction, Properties.Resources._PRed, Properties.Resources._OptionalReductionOfPointsAtNarrowingUV_minus_SpacesDisablingPointReductionResultsInAMuchFasterOutput, GH_ParamAccess.item, false);
            pManager.AddNumberParameter(Properties.Resources._SmoothingStepSize, Properties.Resources._SStep, Properties.Resources._SmoothingStepSizeForEachIteration_0MeansNoSmoothing_NNoteThatMeshSmoothingCanResultSelf_minus_Overla, GH_ParamAccess.item, 0.0);
            base.Params.Input[5].Optional = true;
            pManager.AddIntegerParameter(Properties.Resources._SmoothingIterations, Properties.Resources._SIter, Properties.Resources._SmoothingIterations_0MeansNoSmoothing_NNoteThatMeshSmoothingCanResultSelf_minus_OverlappingMeshesAtI, GH_ParamAccess.item, 5);
            base.Params.Input[6].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Output 0 carries the meshes; output 1 carries a stats string that starts with the
            // document tolerance.
            pManager.Register_MeshParam(Properties.Resources._Mesh, Properties.Resources._Mesh, Properties.Resources._OutputMesh, GH_ParamAccess.list);
            pManager.Register_StringParam(Properties.Resources._Info, Properties.Resources._Info, Properties.Resources._OutputStats);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            UnitConversion conv = UnitsConversionFactory.Conv().base_length;
            var breps = new List<Brep>();
            var constMeshingPoints = new List<Point3d>();
            // These starting values stay in effect only when the matching GetData call leaves them
            // untouched; otherwise wired values or the registered defaults replace them.
            var targetMeshSize = 1.0;
            var mantainPointsMode = 0;
            var reducePoints = false;
            var smoothingStepSize = 0.5;
            var smoothingIterations = 0;
            var edgeDivisionAnglePoints = 2.0 / 3.0;
            var tolerance = DocumentTolerance();
            DA.GetDataList("Brep", breps);
            DA.GetDataList(1, constMeshingPoints);
            DA.GetData(2, ref targetMeshSize);
            DA.GetData(3, ref edgeDivisionAnglePoints);
            DA.GetData(4, ref reducePoints);
            DA.GetData(5, ref smoothingStepSize);
            DA.GetData(6, ref smoothingIterations);
            // Converts from the display unit to base length, so the mesher receives every length
            // in base units.
            targetMeshSize = conv.toBase(targetMeshSize);
            // The radius is half the converted size; for example, a converted size of 2.0 gives a
            // radius of 1.0.
            var radius = targetMeshSize * 0.5;
            // The mesher takes an integer mode rather than the flag: 0 when reduction is off, 1
            // when it is on.
            if (reducePoints)
            {
                mantainPointsMode = 1;
            }

            // Out-of-range factors are clamped into [0.1, 1.0] with a warning instead of stopping
            // the solve. For example, 0.05 becomes 0.1 and 1.5 becomes 1.0, while the default 0.67
            // passes unchanged.
            if (edgeDivisionAnglePoints < 0.1)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid Input. Edge Refinement Factor must be larger than 0.1. Get best result at 0.666");
                edgeDivisionAnglePoints = 0.1;
            }

            if (edgeDivisionAnglePoints > 1.0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid Input. Edge Refinement Factor must be smaller than or equal to 1.0. Get best result at 0.666");
                edgeDivisionAnglePoints = 1.0;
            }

            // The arguments are positional and must follow the mesher's parameter order. A default
            // CancellationToken can never be cancelled, so the call always runs until it finishes.
            var res = MeshBrepsDalrotraRefactored.solve(breps, constMeshingPoints,
                out var warn, out var info, null, default(CancellationToken), targetMeshSize,
                mantainPointsMode, edgeDivisionAnglePoints, radius, tolerance,
                smoothingStepSize, smoothingIterations);
            // Only a non-empty warning from the mesher is raised on the component.
            if (warn != string.Empty)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, warn);
            }

            DA.SetDataList(0, res);
            // The info output prepends the document tolerance and a newline to the mesher's own
            // stats text.
            DA.SetData(1, $"document tolerance {tolerance}\n" + info);
        }
    }
}
