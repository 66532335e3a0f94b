/*
 * Intersects a single list of lines with each other, within a limit distance, and outputs the
 * intersection points and the pieces the lines are split into. The limit distance comes from the
 * configured LimitDist unless the input gives one, and its label carries the unit from the metre
 * conversion. The solver's nested segment result keeps its nesting when converted to GH_Line and
 * goes out as a tree on output 1, while the points go out as a list on output 0.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.Utilities;
using resx=Quadaria.Properties.Resources;

namespace Quadaria.GHopper.Utilities.Deprecated
{
    public class Component_LineLineIntersection_0_OBSOLETE : GH_Component
    {
        public Component_LineLineIntersection_0_OBSOLETE()
          : base("Line-Line Intersection (Quadaria3D)", "LLInter",
            "Intersects given lines and returns resulting end-points and pieces.",
            CategoryName.name(), SubCategoryName.utilities())
        { }
        public override Guid ComponentGuid { get { return new Guid("{A4A065B9-A20E-4eca-B40E-FE92A7423E0A}"); } }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.LineLineIntersection;
            }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Only the unit label unitB is used, in the name and description of the distance
            // input.
            UnitConversion uc = UnitsConversionFactory.Conv().m();

            pManager.AddLineParameter("Line", "Line", "Input Lines(s)", GH_ParamAccess.list);
            pManager.AddNumberParameter(
                "Limit distance " + uc.unitB, "LDist",
                "Limit distance " + uc.unitB + " for finding intersections between lines that do not actually intersect. " +
                "LDist is also the minimum length of segments at the ends of lines.",
                GH_ParamAccess.item,
                IniConfigData.IniConfig.LimitDist);
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.Register_PointParam("IntersectionPoints", "IP", "Intersection points");
            pManager.Register_LineParam("LineSubSegements", "LSS", "resulting subsegments of the lines");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {   // Get values
            // Starts from the config value, so an unconnected LDist keeps it and a connected value
            // replaces it.
            double limitDist = IniConfigData.IniConfig.LimitDist;
            DA.GetData(1, ref limitDist);

            List<GH_Line> lineList = new List<GH_Line>();
            // With no lines, no outputs are set for this iteration.
            if (!DA.GetDataList(0, lineList)) return;

            var tuple =
                Line3Line3Intersection.solve(FromGH.Values(lineList), limitDist);

            // Item1 holds nested collections of segments; each becomes a GH_Line and the nesting
            // is kept for ToGH.DataTree.
            var treeLines = 
                UtilsIEnumerable.NestedForEach(tuple.Item1, item => new GH_Line(item.Convert()));

            // The tree is placed under the target path of output 1 for this iteration.
            DA.SetDataTree(1, ToGH.DataTree(treeLines, DA.ParameterTargetPath(1)));

            // Item2 holds the intersection points, sent as a flat list on output 0.
            DA.SetDataList(0, ToGH.Values(tuple.Item2));
        }
    }
}
