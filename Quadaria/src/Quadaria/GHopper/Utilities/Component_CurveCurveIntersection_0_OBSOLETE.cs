/*
 * Grasshopper component, hidden from the toolbar, that splits the 'ToIntersect' curves where the
 * 'Intersecting' curves cut them and outputs the pieces as curves. SolveInstance reads both curve
 * lists and a limit distance. It loads the curves to split and the cutters into one
 * RhinoCurveIntersector and converts each result back to a Rhino curve. AdjustNewComponent and
 * SetNewGuid let the replacement component take over this one's wiring and identity. The two
 * CollectCurves overloads convert between Grasshopper curves and intersectable curve types;
 * SolveInstance does not call them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.Geometry.Intersection;
using Quadaria.GHopper.Geometry;
using Quadaria.Utilities;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities
{
    public class Component_CurveCurveIntersection_0_OBSOLETE : GH_Component, IObsoleteComponent
    {
        private const string ObsoleteCountSuffix = " (0)";

        /// <summary>
        /// Not readonly, because SetNewGuid swaps it for the replacement component's id.
        /// </summary>
        private Guid _guid = new Guid("07394499-EA26-4AA9-840C-70314421E5E4");

        public Component_CurveCurveIntersection_0_OBSOLETE()
            : base(
                "Curve-Curve Intersection (Quadaria3D) (0)",
                "CCInter (0)",
                "Intersects curves given via 'ToIntersect' with curves in 'Intersecting'-input. Outputs the split curves as polylines.",
                CategoryName.name(),
                SubCategoryName.utilities()) { }

        public override Guid ComponentGuid
        {
            get { return _guid; }
        }

        public override GH_Exposure Exposure
        {
            // Hidden keeps the component off the toolbar panels.
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Quadaria.Properties.Resources.LineLineIntersection; }
        }

        /// <summary>
        /// Moves the wires across crosswise: sources of the old ToIntersect input (index 1) go to
        /// the new component's first input, and sources of the old Intersecting input (index 0) go
        /// to its second. The new inputs are cleared first, so existing wires on them are dropped
        /// rather than duplicated.
        /// </summary>
        public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent)
        {
            IGH_Param oldIntersecting = oldComponent.Params.Input[0];
            IGH_Param oldToIntersect = oldComponent.Params.Input[1];

            newComponent.Params.Input[0].RemoveAllSources();
            newComponent.Params.Input[1].RemoveAllSources();

            foreach (IGH_Param source in oldToIntersect.Sources)
            {
                newComponent.Params.Input[0].AddSource(source);
            }
            foreach (IGH_Param source in oldIntersecting.Sources)
            {
                newComponent.Params.Input[1].AddSource(source);
            }
        }

        public void SetNewGuid()
        {
            // Takes the id from a freshly built Component_CurveCurveIntersection, so this instance
            // then reports the same ComponentGuid as that component.
            _guid = new Component_CurveCurveIntersection().ComponentGuid;
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            UnitConversion lengthUnit = UnitsConversionFactory.Conv().m();

            pManager.AddCurveParameter("Intersecting Curves", "Intersecting", "Curves that cut other curves.", GH_ParamAccess.list);
            pManager.AddCurveParameter("Curves to Intersect", "ToIntersect", "Curves to be split by other curves.", GH_ParamAccess.list);

            // The configured LimitDist is the default value of the limit-distance input.
            double limitDistance = IniConfigData.IniConfig.LimitDist;
            pManager.AddNumberParameter(
                string.Format(Quadaria.Properties.Resources._LimitDistance0, lengthUnit.unitB),
                Quadaria.Properties.Resources._LDist,
                string.Format("Limit distance for finding intersections between curves that do not actually intersect. is also used for the minimum length of split curve segments.", lengthUnit.unitB),
                GH_ParamAccess.item,
                limitDistance);

            // Marks ToIntersect as optional so Grasshopper does not flag it when nothing is
            // connected. SolveInstance still stops with no output if that list cannot be
            // collected.
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddCurveParameter("Curves", "Crvs", "Curves split at intersection points. Explode the curve to retrieve points and segments.", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var intersectingCurves = new List<GH_Curve>();
            if (!DA.GetDataList(0, intersectingCurves)) return;

            var curvesToIntersect = new List<GH_Curve>();
            if (!DA.GetDataList(1, curvesToIntersect)) return;

            UnitConversion lengthUnit = UnitsConversionFactory.Conv().m();
            // This configured value is used when input 2 supplies nothing, since GetData leaves
            // the ref value unchanged on failure.
            double limitDistance = IniConfigData.IniConfig.LimitDist;
            DA.GetData(2, ref limitDistance);
            // The input is in the unit named by lengthUnit.unitB. toBase converts it before it
            // becomes the intersector tolerance.
            limitDistance = lengthUnit.toBase(limitDistance);

            // The limit distance doubles as the intersector tolerance, which governs near-miss
            // intersections and the shortest segment the split keeps.
            var intersector = new RhinoCurveIntersector { Tolerance = limitDistance };
            List<CurveIntersectorResult> results;

            foreach (GH_Curve curve in curvesToIntersect)
            {
                intersector.AddCurve(curve.Value);
            }
            foreach (GH_Curve cutter in intersectingCurves)
            {
                intersector.AddCutterGeometry(cutter.Value);
            }

            // Each result carries one split piece. Both input lists are loaded before this single
            // call.
            results = intersector.IntersectAndSplit();

            DA.SetDataList(0, results.Select<CurveIntersectorResult, Curve>(r => ToRhino.Convert(r.Curve)));
        }

        /// <summary>
        /// A polyline with exactly two points becomes a Line3 built from the curve's start and end
        /// points. Longer polylines are converted to the polyline type. Any other curve is wrapped
        /// in a RhinoCurve.
        /// </summary>
        private IList<IIntersectableCurve> CollectCurves(IList<GH_Curve> curves)
        {
            var result = new List<IIntersectableCurve>();
            for (int i = 0; i < curves.Count; i++)
            {
                Curve curve = curves[i].Value;
                Polyline polyline;
                if (curve.TryGetPolyline(out polyline))
                {
                    if (polyline.Count == 2)
                    {
                        result.Add(new Line3(ToSynoRo.Convert(curve.PointAtStart), ToSynoRo.Convert(curve.PointAtEnd)));
                    }
                    else
                    {
                        result.Add(ToSynoRo.Convert(polyline));
                    }
                }
                else
                {
                    var rhinoCurve = new RhinoCurve(curve);
                    rhinoCurve.Domain = new Interval3(0.0, 1.0);
                    result.Add(new RhinoCurve(curve));
                }
            }
            return result;
        }

        /// <summary>
        /// The reverse mapping: Line3 becomes a LineCurve, PolyLine3 is converted back to a Rhino
        /// polyline curve, and RhinoCurve yields its underlying Curve. An item of any other type
        /// produces no output entry, so the result can be shorter than the input.
        /// </summary>
        private IList<GH_Curve> CollectCurves(IList<IIntersectableCurve> curves)
        {
            var result = new List<GH_Curve>();
            for (int i = 0; i < curves.Count; i++)
            {
                IIntersectableCurve curve = curves[i];
                if (curve is Line3)
                {
                    var line = (Line3)curve;
                    result.Add(new GH_Curve(new LineCurve(ToRhino.Convert(line))));
                }
                else
                {
                    var polyLine = curve as PolyLine3;
                    if (polyLine != null)
                    {
                        result.Add(new GH_Curve(ToRhino.Convert(polyLine)));
                    }
                    else
                    {
                        var rhinoCurve = curve as RhinoCurve;
                        if (rhinoCurve != null)
                        {
                            result.Add(new GH_Curve(rhinoCurve.Curve));
                        }
                    }
                }
            }
            return result;
        }
    }
}
