/*
 * Cuts lines from a second list with lines from a first list, within a limit distance, and outputs
 * the intersection points and the resulting sub-segments. Both inputs are turned into Line3 lists
 * and passed to the solver together as a two-element nested list. The distance defaults to the
 * configured LimitDist. All labels come from the resource file, and the unit from the metre
 * conversion is formatted into the distance name and description. The segments keep the solver's
 * nesting and go out as a tree on output 1, and the points go out as a flat list on output 0.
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
    public class Component_LineLineIntersection_1_OBSOLETE : GH_Component
    {
        public Component_LineLineIntersection_1_OBSOLETE()
          : base(resx._Line_minus_LineIntersection_Quadaria3D_, resx._LLInter,
            resx._IntersectsGivenLinesToCutWithCuttingLinesAndReturnsResultingEnd_minus_PointsAndPieces,
            CategoryName.name(), SubCategoryName.utilities())
        { }
        public override Guid ComponentGuid { get { return new Guid("C30ECE45-7D12-4B99-B436-52BF3A92041C"); } }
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
            UnitConversion uc = UnitsConversionFactory.Conv().m();

            pManager.AddLineParameter(resx._IntersectingLines, resx._Intersecting, resx._InputLinesThatCutOtherLines, GH_ParamAccess.list);
            pManager.AddLineParameter(resx._LinesToIntersect, resx._ToIntersect, resx._InputLinesToBeCutByOtherLines, GH_ParamAccess.list);
            // The {0} placeholder in both format strings is filled with the unit label unitB.
            pManager.AddNumberParameter(
                string.Format(resx._LimitDistance0, uc.unitB), resx._LDist,
                string.Format(resx._LimitDistance0ForFindingIntersectionsBetweenLinesThatDoNotActuallyIntersectLDistIsAlsoTheMinimumLeng, 
                                uc.unitB),
                GH_ParamAccess.item,
                IniConfigData.IniConfig.LimitDist);
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.Register_PointParam(resx._InterSecPoints, resx._IP, resx._IntersectionPoints);
            pManager.Register_LineParam(resx._LineSubSegments, resx._LSS, resx._ResultingSub_minus_SegmentsOfTheLines);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {   // Get values
            List<GH_Line> lineList0 = new List<GH_Line>();
            // If either list gives no lines, the solution stops with no outputs set, so both
            // inputs must supply lines.
            if (!DA.GetDataList(0, lineList0)) return;
            List<Line3> line3List = FromGH.Values(lineList0);
            
            List<GH_Line> lineList1 = new List<GH_Line>();
            if (!DA.GetDataList(1, lineList1)) return;
            List<Line3> line3List1 = FromGH.Values(lineList1);

            // The config value stays unless LDist supplies one.
            double limitDist = IniConfigData.IniConfig.LimitDist;
            DA.GetData(2, ref limitDist);

            // The outer list follows input order, input 0 first and input 1 second, so swapping
            // the wires changes which list the solver gets first.
            var tuple =
                Line3Line3Intersection.solve(
                    new List<List<Line3>> { line3List, line3List1 }, 
                    limitDist);

            // Each segment becomes a GH_Line with the solver's nesting kept, then goes into a tree
            // under output 1's target path.
            var treeLines =
                UtilsIEnumerable.NestedForEach(tuple.Item1, item => new GH_Line(item.Convert()));

            DA.SetDataTree(1, ToGH.DataTree(treeLines, DA.ParameterTargetPath(1)));

            // Intersection points go out flat on output 0.
            DA.SetDataList(0, ToGH.Values(tuple.Item2));
        }
    }
}
