/*
 * Splits a list of curves where they meet arbitrary cutting geometry and reports the intersection
 * points. SolveInstance loads every input curve and every cutter into one RhinoCurveIntersector.
 * The intersector's Tolerance is the limit distance converted to base units, and SolveInstance
 * then calls IntersectAndSplit once. CollectCutter routes each Grasshopper geometry wrapper to the
 * matching AddCutterGeometry overload. CollectResults turns the results into one output curve per
 * result plus a point tree with one branch per result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Utilities
{
    public class Component_CurveCurveIntersection
        : GH_Component
    {
        public Component_CurveCurveIntersection()
            : base(
                "Curve-Curve Intersection (Quadaria3D)",
                "CCInter",
                "Intersects curves given via 'ToIntersect' with curves in 'Intersecting'-input. Outputs the split curves as polylines.",
                CategoryName.name(),
                SubCategoryName.utilities()
            )
        {
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("85BE769C-876C-4E68-9D7C-B255BA1C3FD6"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.LineLineIntersection;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The limit distance label shows the unit name of the metre conversion.
            UnitConversion mConv = UnitsConversionFactory.Conv().m();

            // input parameters
            pManager.AddCurveParameter(
                "Curves to Intersect"
                , "ToIntersect"
                , "Curves to be split by other geometryic objects like points, curves, planes, surfaces and meshes."
                , GH_ParamAccess.list
            );
            pManager.AddGeometryParameter(
                "Intersecting Geometry"
                , "Intersecting"
                , "Geometry that cuts curves. This can be points, curves, planes, surfaces, or meshes."
                , GH_ParamAccess.list
            );
            // read limit distance from the configuration
            double limit_distance = IniConfigData.IniConfig.LimitDist;
            pManager.AddNumberParameter(
                string.Format(Properties.Resources._LimitDistance0, mConv.unitB)
                , Properties.Resources._LDist
                , string.Format(
                    "Limit distance for finding intersections between curves "
                    + "that do not actually intersect. is also used for the "
                    + "minimum length of split curve segments."
                    , mConv.unitB)
                , GH_ParamAccess.item
                , limit_distance
            );
            // Optional, so the configured default applies when nothing is connected.
            Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {

            // output parameter
            pManager.AddCurveParameter(
                "Curves"
                , "Crvs"
                , "Curves split at intersection points. Explode the curve to retrieve points and segments."
                , GH_ParamAccess.list
            );
            pManager.AddPointParameter(
                "Points"
                , "Pts"
                , "Points at intersection."
                , GH_ParamAccess.tree
            );
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<GH_Curve> inputCurves = new List<GH_Curve>();
            if (!DA.GetDataList(0, inputCurves))
            {
                return;
            }

            List<IGH_GeometricGoo> inputCutter = new List<IGH_GeometricGoo>();
            if (!DA.GetDataList(1, inputCutter))
            {
                return;
            }

            // Starts from the configured value so an unconnected input keeps it; the value is read
            // as metre-conversion units and converted with toBase before it becomes the
            // intersector tolerance.
            double limitDistance = IniConfigData.IniConfig.LimitDist;
            DA.GetData(2, ref limitDistance);
            limitDistance = UnitsConversionFactory.Conv().m().toBase(limitDistance);

            Quadaria.Geometry.RhinoCurveIntersector intersector = new Quadaria.Geometry.RhinoCurveIntersector
            {
                Tolerance = limitDistance
            };

            // All curves and cutters are loaded before the single intersection call.
            foreach (GH_Curve item in inputCurves)
            {
                intersector.AddCurve(item.Value);
            }

            CollectCutter(intersector, inputCutter);

            // One call intersects every curve with every cutter, and the code below keeps the
            // order in which results are returned.
            var results = intersector.IntersectAndSplit();

            var (curves, points, parameters) = CollectResults(results, DA.ParameterTargetPath(0));
            DA.SetDataList(0, curves);
            DA.SetDataTree(1, points);
        }

        private void CollectCutter(
            Quadaria.Geometry.RhinoCurveIntersector intersector,
            IEnumerable<IGH_GeometricGoo> geometry
        )
        {
            // Geometry of any type not matched by the switch is skipped silently and has no effect
            // on the split.
            foreach (IGH_GeometricGoo item in geometry)
            {
                switch (item)
                {
                    case GH_Point point: intersector.AddCutterGeometry(point.Value); break;
                    case GH_Plane plane: intersector.AddCutterGeometry(plane.Value); break;
                    case GH_Line line: intersector.AddCutterGeometry(line.Value); break;
                    case GH_Curve curve: intersector.AddCutterGeometry(curve.Value); break;
                    case GH_Mesh mesh: intersector.AddCutterGeometry(mesh.Value); break;
                    case GH_Brep brep: intersector.AddCutterGeometry(brep.Value); break;
                    case GH_Surface surface:
                        // IsSurface holds for a brep with a single face, and then each of its
                        // surfaces is added individually.
                        if (surface.Value.IsSurface)
                        {
                            // If we don't split the surface in single surfaces
                            // the intersection get's stuck, for GH_Brep not.
                            foreach (var face in surface.Value.Surfaces)
                            {
                                intersector.AddCutterGeometry(face);
                            }
                        }
                        else
                        {
                            // Breps with several faces are passed on whole.
                            intersector.AddCutterGeometry(surface.Value);
                        }
                        break;
                }
            }
        }

        private (IList<GH_Curve>, GH_Structure<GH_Point>, GH_Structure<GH_Number>)
        CollectResults(IReadOnlyList<Quadaria.Geometry.Intersection.CurveIntersectorResult> results, GH_Path path)
        {
            // We append another path index to collect all intersections per curve
            List<GH_Curve> curves = new List<GH_Curve>(results.Count);
            var parameters = new GH_Structure<GH_Number>();
            var points = new GH_Structure<GH_Point>();
            // We don't know how many intersections are computed yet. We start with -1.
            // The index is used for every intersection of one curve with all cutter.
            path = path.AppendElement(-1);

            for (int i = 0; i < results.Count; ++i)
            {
                Quadaria.Geometry.Intersection.CurveIntersectorResult re = results[i];
                // This index is used for the intersections of one curve with all cutter.
                curves.Add(new GH_Curve(ToRhino.Convert(re.Curve)));
                path = path.Increment(path.Length - 1);

                // A result without points still advances the path, so later branches keep their
                // alignment with the curve list.
                points.AppendRange(
                    re.Points.Select(p => new GH_Point(ToRhino.Convert(p))),
                    path
                );
            }

            return (curves, points, parameters);
        }
    }
}
