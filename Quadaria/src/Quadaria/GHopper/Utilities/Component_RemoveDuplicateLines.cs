/*
 * Removes lines that collapse to a point within LDist, and lines that join the same pair of points
 * as an earlier line in either direction. All end points go into a spatial tree, and each line's
 * ends are then snapped to tree indexes. The sorted index pair serves as the line's identity in a
 * dictionary, so the first line with a given pair is kept and later ones are dropped. Kept lines
 * are rebuilt from looked-up end points, and removed lines are reported by their position in the
 * unfiltered input.
 */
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
            List<GH_Line> inputLines = new List<GH_Line>();
            if (!DA.GetDataList(0, inputLines))
                return;
            // Null items and invalid lines are dropped before indexing; inputIndexes maps the
            // reported indexes back to positions in the input list.
            List<GH_Line> nonNullLines = inputLines.Where((GH_Line i) => i != null).ToList<GH_Line>();
            List<Line> lines = nonNullLines.Where((GH_Line i) => i.Value.IsValid).Select((GH_Line i) => i.Value).ToList<Line>();
            List<int> inputIndexes = Enumerable.Range(0, inputLines.Count).Where(i => inputLines[i] != null && inputLines[i].Value.IsValid).ToList();
            double DIST = default_limit_dist;
            // When the optional input is empty, GetData returns false and DIST keeps the 0.005
            // default.
            DA.GetData(1, ref DIST);
            List<GH_Line> outputLines = new List<GH_Line>(lines.Count);
            List<int> removedIndexes = new List<int>();
            NKDTree nkdTree = new NKDTree(lines.Count * 2);
            // Line k's ends sit at positions 2k and 2k+1, the same order in which they are
            // inserted into the tree.
            List<Point3d> endPoints = new List<Point3d>(2 * lines.Count);
            foreach (Line line in lines)
            {
                Point3d from = line.From;
                endPoints.Add(from);
                nkdTree.insert(from.X, from.Y, from.Z);
                from = line.To;
                endPoints.Add(from);
                nkdTree.insert(from.X, from.Y, from.Z);
            }
            VectIndexes vecInd = nkdTree.order(DIST);
            int duplicateCount = 0;
            int shortCount = 0;
            // Int arrays compare by reference by default, so the custom comparer is what lets a
            // newly built {key1, key2} array find an earlier entry.
            Dictionary<int[], bool> keptPairs = new Dictionary<int[], bool>(new IntArr2EqualityComparer());
            int lineIndex = 0;
            foreach (Line line in lines)
            {
                Point3d from = line.From;
                int fromIndex = nkdTree.snapIndex_nearest(from.X, from.Y, from.Z);
                from = line.To;
                int toIndex = nkdTree.snapIndex_nearest(from.X, from.Y, from.Z);
                // Both ends snapping to the same index means the line collapses to a point at this
                // tolerance, so it is counted as short and dropped.
                if (fromIndex == toIndex)
                {
                    ++shortCount;
                    removedIndexes.Add(inputIndexes[lineIndex]);
                }
                else
                {
                    int key1;
                    int key2;
                    // Ordering the pair makes direction irrelevant. A line from snap index 3 to 7
                    // and another from 7 to 3 both give key {3, 7}, so the second is reported as a
                    // duplicate.
                    if (fromIndex < toIndex)
                    {
                        key1 = fromIndex;
                        key2 = toIndex;
                    }
                    else
                    {
                        key1 = toIndex;
                        key2 = fromIndex;
                    }
                    if (keptPairs.ContainsKey(new int[2] { key1, key2 }))
                    {
                        ++duplicateCount;
                        // inputIndexes translates the position among valid lines back to the input
                        // list. For input [L0, null, L2, L2], the duplicate is reported as 3, not
                        // 2.
                        removedIndexes.Add(inputIndexes[lineIndex]);
                    }
                    else
                    {
                        keptPairs[new int[2] { key1, key2 }] = true;
                        // The kept line is rebuilt from endPoints looked up through vecInd, not
                        // from its own From and To. Its ends are therefore the points the tree
                        // ordering maps to each snap index.
                        outputLines.Add(new GH_Line(new Line(endPoints[vecInd[fromIndex]], endPoints[vecInd[toIndex]])));
                    }
                }
                ++lineIndex;
            }
            DA.SetDataList(0, outputLines);
            string info = "Number of duplicate lines removed: " + duplicateCount.ToString() + "\nNumber of lines removed with length < LDist: " + shortCount.ToString();
            DA.SetData(1, new GH_String(info));
            DA.SetDataList(2, removedIndexes);
        }
    }
}
