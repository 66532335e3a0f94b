using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.Geometry;
using Rhino;
using Quadaria.CrossSections;
using Quadaria.Utilities;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;
using System.Drawing;
using Quadaria.Models;

namespace Quadaria.GHopper.Utilities.Deprecated
{
    /// <summary>
    /// Finds closed cells in a planar graph given as an adjacency tree: branch i lists the
    /// neighbour indices of point i, so the tree path order must match the point list order.
    /// </summary>
    public class GetCellsComponent_0_OBSOLETE : GH_Component
    {
        #region Constructors
        public GetCellsComponent_0_OBSOLETE()
          : base(
                "Get Cells from Lines (Quadaria3D) deprecated",
                "GCFL depr.",
                "Creates closed cells from a set of lines on the XY plane",
                CategoryName.name(),
                SubCategoryName.utilities())
        {
        }
        #endregion

        #region Methods
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        #region icon display
        public override Guid ComponentGuid { get { return new Guid("{8d2c0bd3-efe4-47a6-bb5f-b3bb2661549a}"); } }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.GetCellsFromLines;
            }
        }
        #endregion

        #region registration
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddIntegerParameter("Connectivity", "C", "input connectivity diagram", GH_ParamAccess.tree);
            pManager.AddPointParameter("Points", "P", "points of the graph", GH_ParamAccess.list);
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.Register_IntegerParam("Cells", "C", "Cell topology");
        }
        #endregion

        #region execution
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // inputs
            GH_Structure<GH_Integer> connectivityGraph = new GH_Structure<GH_Integer>();
            List<Rhino.Geometry.Point3d> nodes = new List<Rhino.Geometry.Point3d>();
            if (!DA.GetDataTree<GH_Integer>("Connectivity", out connectivityGraph)) return;
            if (!DA.GetDataList<Rhino.Geometry.Point3d>("Points", nodes)) return;
            // calculate cells
            DataTree<int> cells = new DataTree<int>();
            int pathcounter = 0;
            for (int mainpath = 0; mainpath < connectivityGraph.PathCount; mainpath++)
            {
                for (int branch = 0; branch < connectivityGraph.Branches[mainpath].Count; branch++)
                {
                    // Each walk starts on the directed edge from node mainpath to one of its
                    // neighbours; every edge is tried once per direction.
                    int nodePrevious = mainpath;
                    int nodeCurrent = connectivityGraph.get_DataList(mainpath)[branch].Value;

                    List<int> cellcounter = new List<int>();  // stores the current cell
                    cellcounter.Add(nodePrevious);
                    cellcounter.Add(nodeCurrent);

                    bool reachedend = false; // is dead end
                    bool toomanyloops = false; // a safety for rare error cases, will lead to termination after 100 steps
                    bool finishedcell = false; // finished if we are back at the first branch
                    int cellsize = 0;  // tracks the size of the cell so we can cut off early if it is too long

                    // Starts at 1 only so the loop condition is true on entry; it is reset to -1
                    // at the top of each step.
                    int next = 1;  // the next node in the branch.
                    int prev = nodePrevious;
                    int curr = nodeCurrent;
                    while (next != mainpath && !reachedend && !toomanyloops)
                    {
                        int currentnode = prev;
                        int currentnode2 = curr;
                        next = -1;

                        double max = 0.0;
                        // Direction of the edge just walked, from prev to curr.
                        Vector3d v0 = new Vector3d(nodes[currentnode2].X - nodes[currentnode].X,
                                                nodes[currentnode2].Y - nodes[currentnode].Y,
                                                nodes[currentnode2].Z - nodes[currentnode].Z);
                        Vector3d d0 = new Vector3d(v0);
                        // Left-hand normal of the incoming edge in the XY plane, used to tell
                        // which side a candidate edge lies on.
                        d0.Rotate(Math.PI / 2, new Vector3d(0, 0, 1));
                        // A node with a single neighbour can only lead back, so the walk is a dead
                        // end.
                        if (connectivityGraph.Branches[currentnode2].Count == 1)
                        {
                            reachedend = true;
                        }


                        for (int sel = 0; sel < connectivityGraph.Branches[currentnode2].Count; sel++)
                        {
                            // Skips the edge we came in on, so the walk never turns straight back.
                            if (connectivityGraph.get_DataList(currentnode2)[sel].Value != currentnode)
                            {

                                Vector3d v1 = new Vector3d(nodes[connectivityGraph.get_DataList(currentnode2)[sel].Value].X - nodes[currentnode2].X,
                                        nodes[connectivityGraph.get_DataList(currentnode2)[sel].Value].Y - nodes[currentnode2].Y,
                                        nodes[connectivityGraph.get_DataList(currentnode2)[sel].Value].Z - nodes[currentnode2].Z);

                                // VectorAngle only gives 0 to pi, so the side test below maps the
                                // turn into a 0 to 2pi range. For example, a candidate on the
                                // normal's side at 30 degrees becomes 210 degrees, and one on the
                                // other side becomes 150 degrees; the largest value wins.
                                double ang = Vector3d.VectorAngle(v1, v0); // get angle between vectors
                                // silly rhino returns [0,pi] for the vecor angle
                                double check = Vector3d.VectorAngle(v1, d0);
                                // so we need to check whether the vector is on the right side of the other vector
                                if (check > (Math.PI / 2)) ang = (3.1415926 - ang);
                                else ang += (3.1415926);
                                // Strictly greater, so with equal angles the first neighbour in
                                // branch order is kept.
                                if (ang > max)
                                {
                                    next = connectivityGraph.get_DataList(currentnode2)[sel].Value;
                                    max = ang;
                                }
                            }
                        } // end of selection loop

                        // Index greater than 0 means the walk revisits an inner node, which is not
                        // a simple cycle. Index 0 is the start node, handled as closing the cell.
                        if (next == -1 || cellcounter.IndexOf(next) > 0)
                        {
                            reachedend = true;
                        }
                        else
                        {
                            // The start node is not added again, so a cell lists each node once.
                            if (next == mainpath)
                            {
                                finishedcell = true; // we reached the cell edge
                            }
                            else
                            {
                                cellcounter.Add(next);
                            }
                            prev = curr;
                            curr = next;
                        }
                        cellsize += 1;
                        // Hard cap on walk length. Cells with more than about 100 edges are
                        // dropped rather than emitted.
                        if (cellsize > 100) // error case but better use this to prevent a lock-up
                        {
                            toomanyloops = true;
                        }
                    }// end of checkout loop (nBranches)

                    // we take the branch we start from and finish when we get back to the starting element.
                    // Cells which we have already included are ignored.

                    if (!reachedend && !toomanyloops && finishedcell) // the last one further eliminates duplicates
                    {
                        // Rotates the cell so its lowest node index comes first. This makes the
                        // same cycle found from different start edges compare equal element by
                        // element.
                        var sortedList = new List<int>(cellcounter);
                        sortedList.Sort();
                        int lowest = sortedList[0];
                        int indexlowest = cellcounter.IndexOf(lowest);
                        List<int> shifted = new List<int>();
                        foreach (int item in CircularShift(cellcounter, indexlowest))
                        {
                            shifted.Add(item);
                        }
                        // check whether the polygon is already there
                        bool duplicate = false;
                        // pathcounter equals the number of stored cells, so pos covers every
                        // branch in cells.
                        for (int pos = 0; pos < pathcounter; pos++)
                        {
                            if (shifted.Count == cells.Branch(pos).Count)
                            {
                                int l = 0;
                                bool fail = false;
                                for (l = 0; l < cells.Branch(pos).Count; l++)
                                {
                                    if (cells.Branch(pos)[l] == shifted[l])
                                    {
                                    }
                                    else
                                    {
                                        fail = true;
                                        break;
                                    }
                                }
                                if (!fail)
                                {
                                    duplicate = true;
                                    break;
                                }
                            }
                        }
                        // the end of another polygon can equal the beginning of another polygon (but going the other way)
                        // to help with this we'll now need to double check whether we have already supplied
                        // the same polygon in the other direction (assumed to be directed counter-clockwise)
                        if (!duplicate)
                        {
                            // The reversed copy is rotated back so it starts with its lowest index,
                            // and is compared against every stored cell.
                            var reverselist = new List<int>(shifted);
                            reverselist.Reverse();
                            reverselist = new List<int>(CircularShift(reverselist, reverselist.Count - 1));
                            for (int pos = 0; pos < pathcounter; pos++)
                            {
                                if ((reverselist.Count == cells.Branch(pos).Count))
                                {
                                    int l = 0;
                                    bool fail = false;
                                    for (l = 0; l < cells.Branch(pos).Count; l++)
                                    {
                                        if (cells.Branch(pos)[l] == reverselist[l])
                                        {
                                        }
                                        else
                                        {
                                            fail = true;
                                            break;
                                        }
                                    }
                                    if (!fail)
                                    {
                                        duplicate = true;
                                        break;
                                    }
                                }
                            }
                        } // end of check for double polygons
                        if (!duplicate)
                        {
                            // Each accepted cell becomes its own branch {pathcounter}, numbered
                            // from 0 in discovery order.
                            foreach (int i in shifted)
                            {
                                cells.Add(i, new Grasshopper.Kernel.Data.GH_Path(pathcounter));
                            }
                            pathcounter++;
                        }
                    }  // end of check for dead end
                }
            }
            // finish 
            DA.SetDataTree(0, cells);
        }
        #endregion

        #region utility_functions


        /// <summary>
        /// Returns a new array that starts at input[shift] and wraps around. For example, [5,2,7]
        /// with shift 1 gives [2,7,5]. A negative shift is first wrapped into range. An empty input
        /// leaves count at 0, which the modulo cannot handle.
        /// </summary>
        private static T[] CircularShift<T>(IList<T> input, int shift)
        {
            int count = input.Count;

            if (shift < 0)
            {
                shift = shift % count + count;
            }

            var output = new T[count];

            for (int i = 0; i < count; i++)
            {
                output[i] = input[(shift + i) % count];
            }

            return output;
        }


        #endregion
        #endregion
    }
}
