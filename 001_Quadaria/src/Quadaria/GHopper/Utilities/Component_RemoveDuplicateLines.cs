using feb;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Properties;
using Rhino.Geometry;
using Quadaria.Utilities;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System;
using Grasshopper;
using Point3d = Rhino.Geometry.Point3d;

namespace Quadaria.GHopper.Utilities
{
    public class Component_RemoveDuplicateLines : GH_Component
    {
        /// <summary>
        /// Used both as the parameter default and as the fallback when no distance is supplied.
        /// </summary>
        private static double default_limit_dist = 0.005;

        public override Guid ComponentGuid =>
          new Guid("{9B1F436C-66F9-4710-A2F0-42832A5877A9}");

        protected override Bitmap Icon => Resources.RemoveDupLines;

        public Component_RemoveDuplicateLines()
          : base(Resources._RemoveDuplicateLines_Quadaria3D_, Resources._RDLines, Resources._EliminatesIdenticalLinesFromTheGivenSetOfLines, CategoryName.name(), SubCategoryName.utilities())
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override void RegisterInputParams(
          GH_InputParamManager pManager)
        {
            pManager.AddLineParameter(Resources._Line, Resources._L, Resources._InputLines, GH_ParamAccess.list);
            pManager.AddNumberParameter(Resources._LimitDistance, Resources._LDist, Resources._LimitDistanceForCoincidentPoints, GH_ParamAccess.item, default_limit_dist);
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(
          GH_OutputParamManager pManager)
        {
            pManager.Register_LineParam(Resources._OutLine, Resources._L, Resources._OutputLines);
            pManager.Register_StringParam(Resources._Info, Resources._Info, Resources._InformationRegardingTheRemovalOfDuplicateLines);
            pManager.Register_IntegerParam(Resources._Indexes, Resources._I_2, Resources._IndexesOfRemovedLines);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<GH_Line> argResultLines = new List<GH_Line>();
            if (!DA.GetDataList(0, argResultLines))
                return;
            // Null items and invalid lines are dropped before indexing; inputIndexes maps the
            // reported indexes back to positions in the input list.
            List<GH_Line> array = argResultLines.Where((GH_Line i) => i != null).ToList<GH_Line>();
            List<Line> lines = array.Where((GH_Line i) => i.Value.IsValid).Select((GH_Line i) => i.Value).ToList<Line>();
            List<int> inputIndexes = Enumerable.Range(0, argResultLines.Count).Where(i => argResultLines[i] != null && argResultLines[i].Value.IsValid).ToList();
            double DIST = default_limit_dist;
            DA.GetData(1, ref DIST);
            List<GH_Line> list1 = new List<GH_Line>(lines.Count);
            List<int> list2 = new List<int>();
            // Both end points of every line go into one tree, so endpoints shared by different
            // lines merge when they are within DIST.
            NKDTree nkdTree = new NKDTree(lines.Count * 2);
            List<Point3d> point3dList = new List<Point3d>(2 * lines.Count);
            foreach (Line line in lines)
            {
                Point3d from = line.From;
                point3dList.Add(from);
                nkdTree.insert(from.X, from.Y, from.Z);
                from = line.To;
                point3dList.Add(from);
                nkdTree.insert(from.X, from.Y, from.Z);
            }
            // The points must all be inserted and ordered before any snapping queries run.
            VectIndexes vecInd = nkdTree.order(DIST);
            int num1 = 0;
            int num2 = 0;
            // Arrays compare by reference, so the comparer is needed for the pair lookup to find
            // equal index pairs.
            Dictionary<int[], bool> dictionary = new Dictionary<int[], bool>(new IntArr2EqualityComparer());
            int num3 = 0;
            foreach (Line line in lines)
            {
                Point3d from = line.From;
                int num4 = nkdTree.snapIndex_nearest(from.X, from.Y, from.Z);
                from = line.To;
                int num5 = nkdTree.snapIndex_nearest(from.X, from.Y, from.Z);
                // Both ends snapping to the same point means the line is shorter than about DIST
                // and is counted as too short.
                if (num4 == num5)
                {
                    ++num2;
                    list2.Add(inputIndexes[num3]);
                }
                else
                {
                    int key1;
                    int key2;
                    // The smaller index goes first, so a line and its reversed copy produce the
                    // same key.
                    if (num4 < num5)
                    {
                        key1 = num4;
                        key2 = num5;
                    }
                    else
                    {
                        key1 = num5;
                        key2 = num4;
                    }
                    if (dictionary.ContainsKey(new int[2] { key1, key2 }))
                    {
                        ++num1;
                        list2.Add(inputIndexes[num3]);
                    }
                    else
                    {
                        dictionary[new int[2] { key1, key2 }] = true;
                        // The output line is rebuilt from the merged end points, so close
                        // endpoints become identical in the result.
                        list1.Add(new GH_Line(new Line(point3dList[vecInd[num4]], point3dList[vecInd[num5]])));
                    }
                }
                ++num3;
            }
            DA.SetDataList(0, (IEnumerable)list1);
            string str = "Number of duplicate lines removed: " + num1.ToString() + "\nNumber of lines removed with length < LDist: " + num2.ToString();
            DA.SetData(1, (object)new GH_String(str));
            DA.SetDataList(2, (IEnumerable)list2);
        }
    }
}
