/*
 * Finds the closed cells of a planar graph given as an adjacency tree and a list of points. Branch
 * i of the connectivity tree lists the point indices joined to point i, and the same indices
 * address the points list. SolveInstance starts a walk from every directed edge and, at each
 * vertex, turns onto the neighbour chosen by an angle rule. It records the walk as a cell when it
 * returns to its start vertex. Each cell is rotated by CircularShift so its smallest index comes
 * first, then compared with stored cells in both directions, so a cell reached from several starts
 * is output once.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace Quadaria.Utilities.Deprecated
{
    // OBSOLETE: This component is deprecated.
    public class GetCellsComponent_0_OBSOLETE : GH_Component
    {

        // Constructor
        public GetCellsComponent_0_OBSOLETE() : base("Get Cells from Lines (quadaria) deprecated", "GCFL depr.",
          "Creates closed cells from a set of lines on the XY plane",
          "Quadaria", "Utilities") { }

        // Override Method: Register Input Ports
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Tree access because each branch holds the neighbours of one vertex; the branch
            // position, not its path value, is the vertex index.
            pManager.AddIntegerParameter("Connectivity", "C", "input connectivity diagram", GH_ParamAccess.tree);
            pManager.AddPointParameter("Points", "P", "points of the graph", GH_ParamAccess.list);
        }

        // Override Method: Register Output Ports
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.Register_IntegerParam("Cells", "C", "Cell topology");
        }

        // Override SolveInstance: Calculate Component Output
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Structure<GH_Integer> connectivityTree = new GH_Structure<GH_Integer>();
            List<Point3d> points = new List<Point3d>();
            if (!DA.GetDataTree("Connectivity", out connectivityTree)) return;
            if (!DA.GetDataList("Points", points)) return;

            DataTree<int> result = new DataTree<int>();
            int numberOfCells = 0;

            for (int i = 0; i < connectivityTree.PathCount; i++)
            {
                for (int j = 0; j < connectivityTree.Branches[i].Count; j++)
                {
                    // currCellIndices starts with vertex i at position 0, which the revisit test
                    // further down relies on.
                    int currIndex = i;
                    int currNeighbourIndex = connectivityTree.get_DataList(i)[j].Value;
                    List<int> currCellIndices = new List<int>();
                    currCellIndices.Add(currIndex);
                    currCellIndices.Add(currNeighbourIndex);
                    bool isDeadEnd = false;
                    bool hasLoop = false;
                    bool isCycle = false;
                    int numIter = 0;
                    int firstIndex;

                    int nextIndex = 1; int startIndex = currIndex; int middleIndex = currNeighbourIndex;

                    while (nextIndex != i && !isDeadEnd && !hasLoop)
                    {
                        firstIndex = startIndex;
                        int secondIndex = middleIndex;

                        nextIndex = -1;
                        double maxAngle = 0;
                        // currVector runs along the edge just walked; sideVector is that vector
                        // turned a quarter turn anticlockwise about Z, so it points to the left of
                        // the walk.
                        Vector3d currVector = new Vector3d(points[secondIndex].X - points[firstIndex].X, points[secondIndex].Y - points[firstIndex].Y, points[secondIndex].Z - points[firstIndex].Z);
                        Vector3d sideVector = new Vector3d(currVector);
                        sideVector.Rotate(1.5707963, new Vector3d(0.0, 0.0, 1.0));

                        // A vertex with one neighbour can only lead back along the edge just
                        // walked, so the walk stops there.
                        if (connectivityTree.Branches[secondIndex].Count == 1)
                        {
                            isDeadEnd = true;
                        }

                        for (int k = 0; k < connectivityTree.Branches[secondIndex].Count; k++)
                        {
                            // The vertex just left is never a candidate, so the walk cannot turn
                            // back along its own edge.
                            if (connectivityTree.get_DataList(secondIndex)[k].Value != firstIndex)
                            {
                                Vector3d testVector = new Vector3d(points[connectivityTree.get_DataList(secondIndex)[k].Value].X - points[secondIndex].X, points[connectivityTree.get_DataList(secondIndex)[k].Value].Y - points[secondIndex].Y, points[connectivityTree.get_DataList(secondIndex)[k].Value].Z - points[secondIndex].Z);
                                double testAngle = Vector3d.VectorAngle(testVector, currVector);
                                double sideAngle = Vector3d.VectorAngle(testVector, sideVector);
                                // A sideAngle above a right angle puts the candidate on the right
                                // of the walk. The score is pi minus the turn for right turns and
                                // pi plus the turn for left turns. Going straight scores about
                                // 3.14, a 90-degree left turn about 4.71 and a 90-degree right
                                // turn about 1.57, so the highest score picks the sharpest left
                                // turn.
                                if (sideAngle > 1.5707963)
                                {
                                    testAngle = 3.1415926 - testAngle;
                                }
                                else
                                {
                                    testAngle = 3.1415926 + testAngle;
                                }

                                if (testAngle > maxAngle)
                                {
                                    nextIndex = connectivityTree.get_DataList(secondIndex)[k].Value;
                                    maxAngle = testAngle;

                                }
                            }
                        }

                        // IndexOf greater than zero means the walk reached a cell vertex other
                        // than the start, forming a loop that misses vertex i; -1 means no
                        // candidate was found.
                        if (nextIndex == -1 || currCellIndices.IndexOf(nextIndex) > 0)
                        {
                            isDeadEnd = true;
                        }
                        else
                        {
                            // Returning to i closes the cell. i is not added again because it
                            // already sits at position 0.
                            if (nextIndex == i)
                            {
                                isCycle = true;
                            }
                            else
                            {
                                currCellIndices.Add(nextIndex);
                            }
                            startIndex = middleIndex;
                            middleIndex = nextIndex;
                        }
                        numIter++;

                        // Caps the walk at about 100 steps, so a path that never closes cannot
                        // keep the solver running.
                        if (numIter > 100)
                        {
                            hasLoop = true;
                        }
                    }

                    // Only walks that closed without a dead end and without hitting the step cap
                    // produce a cell.
                    if (!isDeadEnd && !hasLoop)
                    {
                        if (isCycle)
                        {
                            // The smallest index is found on a sorted copy and then located in the
                            // unsorted walk. Shifting by that position puts it first while keeping
                            // the walk order: [5,2,7] has its minimum at position 1 and becomes
                            // [2,7,5].
                            List<int> sortedIndices = new List<int>(currCellIndices);
                            sortedIndices.Sort();
                            int min = sortedIndices[0];
                            int index = currCellIndices.IndexOf(min);
                            List<int> finalCellIndices = new List<int>();
                            foreach (int k in CircularShift<int>(currCellIndices, index))
                            {
                                finalCellIndices.Add(k);
                            }
                            bool cellAlreadyExists = false;
                            // Compares the new cell with every stored cell element by element.
                            // checkIfEqual turns true at the first mismatch, so a false value
                            // after the inner loop means the two cells are identical.
                            for (int k = 0; k < numberOfCells; k++)
                            {
                                if (finalCellIndices.Count == result.Branch(k).Count)
                                {
                                    int z = 0;
                                    bool checkIfEqual = false;
                                    for (z = 0; z < result.Branch(k).Count; z++)
                                    {
                                        if (result.Branch(k)[z] != finalCellIndices[z])
                                        {
                                            checkIfEqual = true;
                                            break;
                                        }
                                    }
                                    if (!checkIfEqual)
                                    {
                                        cellAlreadyExists = true;
                                        break;
                                    }
                                }
                            }

                            if (!cellAlreadyExists)
                            {
                                // Checks the same cell walked the other way. Reversing and then
                                // shifting by Count-1 keeps the smallest index first: [2,7,5]
                                // reversed is [5,7,2], and shifting by 2 gives [2,5,7].
                                List<int> reverseFinalCellIndices = new List<int>(finalCellIndices);
                                reverseFinalCellIndices.Reverse();
                                reverseFinalCellIndices = new List<int>(CircularShift<int>(reverseFinalCellIndices, reverseFinalCellIndices.Count - 1));
                                for (int k = 0; k < numberOfCells; k++)
                                {
                                    if (reverseFinalCellIndices.Count == result.Branch(k).Count)
                                    {
                                        int z = 0;
                                        bool checkIfEqual = false;
                                        for (z = 0; z < result.Branch(k).Count; z++)
                                        {
                                            if (result.Branch(k)[z] != reverseFinalCellIndices[z])
                                            {
                                                checkIfEqual = true;
                                                break;
                                            }
                                        }
                                        if (!checkIfEqual)
                                        {
                                            cellAlreadyExists = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            if (!cellAlreadyExists)
                            {
                                foreach (int k in finalCellIndices)
                                {
                                    // Each new cell gets its own branch, numbered in the order the
                                    // cells are found.
                                    result.Add(k, new GH_Path(numberOfCells));
                                }
                                numberOfCells++;
                            }
                        }
                    }

                }
            }

            DA.SetDataTree(0, result);

        }

        /// <summary>
        /// Returns a new array whose element i is input[(shift + i) mod count], which is a left
        /// rotation by shift. A negative shift is folded into range first, so -1 on four elements
        /// becomes 3.
        /// </summary>
        static T[] CircularShift<T>(IList<T> input, int shift)
        {
            // initial data:
            int numElt = input.Count;

            // calculate shift:
            if (shift < 0)
                shift = (shift % numElt) + numElt;

            // create an output
            T[] output = new T[numElt];

            // copy the elements
            for (int i = 0; i < numElt; i++)
                output[i] = input[(shift + i) % numElt];

            // return the output
            return output;
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while documents that already
        /// contain it can still load it by its GUID.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.QuadariaIcon_GetCellsFromLines; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{8d2c0bd3-efe4-47a6-bb5f-b3bb2661549a}"); }
        }

    }
}
