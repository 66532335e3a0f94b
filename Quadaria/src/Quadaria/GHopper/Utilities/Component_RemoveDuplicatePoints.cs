/*
 * Removes points lying within LDist of one another and reports which input positions were dropped.
 * Non-null points go into a spatial tree, and the tree's ordering yields the tree indexes to keep,
 * which are mapped back to input points for the output. Removed indexes are then taken as the gaps
 * between consecutive kept input positions, so null items appear among them too.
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
using System;
using Grasshopper;
using Point3d = Rhino.Geometry.Point3d;

namespace Quadaria.GHopper.Utilities
{
    public class Component_RemoveDuplicatePoints : GH_Component
    {
        private static double default_limit_dist = 0.005;

        public override Guid ComponentGuid =>
          new Guid("{3A61926F-A0E2-43dc-92D1-210C7E32162A}");

        protected override Bitmap Icon => Resources.RemoveDupPoints;

        public Component_RemoveDuplicatePoints()
          : base(Resources._RemoveDuplicatePoints_Quadaria3D_, Resources._RDPoints, Resources._EliminatesIdenticalPointsFromTheGivenSetOfPoints, CategoryName.name(), SubCategoryName.utilities())
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override void RegisterInputParams(
          GH_InputParamManager pManager)
        {
            UnitConversion uc = UnitsConversionFactory.Conv().m();
            pManager.AddPointParameter(Resources._Point, Resources._P, Resources._InputPoints, GH_ParamAccess.list);
            // The description text embeds uc.unitB as the unit in which LDist is entered.
            pManager.AddNumberParameter(Resources._LimitDistance, Resources._LDist, string.Format(Resources._LimitDistance0ForCoincidentPoints, uc.unitB), GH_ParamAccess.item, default_limit_dist);
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(
          GH_OutputParamManager pManager)
        {
            pManager.Register_PointParam(Resources._OutPoint, Resources._P, Resources._OutputPoints);
            pManager.Register_StringParam(Resources._Info, Resources._Info, Resources._InformationRegardingTheRemovalOfDuplicatePoints);
            pManager.Register_IntegerParam(Resources._Indexes, Resources._I, Resources._IndexesOfRemovedPointsInTheInputListOfPoints);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            UnitConversion uc = UnitsConversionFactory.Conv().m();
            List<GH_Point> ghPoints = new List<GH_Point>();
            if (!DA.GetDataList(0, ghPoints))
                return;
            double DIST = default_limit_dist;
            // A supplied LDist is converted with uc.toBase, while the 0.005 default is used
            // unconverted when the input is empty.
            if (DA.GetData(1, ref DIST))
                DIST = uc.toBase(DIST);
            List<GH_Point> outputPoints = new List<GH_Point>(ghPoints.Count);
            List<int> removedIndexes = new List<int>();
            NKDTree nkdTree = new NKDTree(ghPoints.Count);
            // Null items are not inserted, so tree position and input position can differ.
            // treeToInput[t] holds the input index of the t-th inserted point.
            List<int> treeToInput = new List<int>(ghPoints.Count);
            int inputIndex = 0;
            foreach (GH_Point ghPoint in ghPoints)
            {
                Point3d? maybePoint = ghPoint?.Value;
                if(maybePoint.HasValue)
                {
                    var pt = maybePoint.GetValueOrDefault();
                    nkdTree.insert(pt.X, pt.Y, pt.Z);
                    treeToInput.Add(inputIndex);
                }   
                ++inputIndex;
            }
            VectIndexes vecInd = nkdTree.order(DIST);
            List<int> kept = new List<int>();
            foreach (int treeIndex in vecInd)
            {
                kept.Add(treeToInput[treeIndex]);
                outputPoints.Add(ghPoints[treeToInput[treeIndex]]);
            }
            // The sentinels -1 and Count bracket the kept list, so gaps before the first and after
            // the last kept index are filled too. This relies on kept being ascending. For kept
            // [0, 2, 5] and six inputs, the list becomes [-1, 0, 2, 5, 6] and indexes 1, 3 and 4
            // are reported.
            kept.Add(ghPoints.Count);
            kept.Insert(0, -1);
            for (int index = 0; index < kept.Count - 1; ++index)
            {
                int removedIndex = kept[index] + 1;
                for (int nextKept = kept[index + 1]; removedIndex < nextKept; ++removedIndex)
                    removedIndexes.Add(removedIndex);
            }
            DA.SetDataList(0, outputPoints);
            string info = "Number of duplicate points removed: " + removedIndexes.Count.ToString();
            DA.SetData(1, new GH_String(info));
            DA.SetDataList(2, removedIndexes);
        }
    }
}
