using System;
using System.Linq;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using feb;
using Quadaria.Utilities;

namespace Quadaria.Utilities.GUI
{
    /// <summary>
    /// Removes lines whose snapped end points coincide (zero length) and lines that join the same
    /// pair of snapped points as an earlier line, in either direction. Endpoints closer than the
    /// limit distance are merged.
    /// </summary>
    public class Component_Remove_Lines: GH_Component
    {
        #region Input parameters

        /// <summary>
        /// Default merge tolerance of 0.005 in model units.
        /// </summary>
        static double default_limit_dist = 5.0e-3;

        #endregion

        #region Component constructor
        public Component_Remove_Lines() :
            base("Remove Duplicate Lines (quadaria)", "RDLines", "Eliminates identical lines " +
                "from the given set of lines.", "Quadaria", "Utilities")
        { }
        #endregion

        #region Common methods

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddLineParameter("Line", "L", "Input Lines", GH_ParamAccess.list);
            pManager.AddNumberParameter("Limit distance", "LDist", "Limit Distance for coincident points", GH_ParamAccess.item, default_limit_dist);
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.Register_LineParam("OutLine", "L", "Output Lines");
            pManager.Register_StringParam("Info", "Info", "Information regarding the removal of duplicate lines");
            pManager.Register_IntegerParam("Indexes", "I", "Indexes of removed lines");
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // get inputs
            List<GH_Line> lines = new List<GH_Line>();
            if (!(DA.GetDataList(0, lines))) return;

            double limitdist = default_limit_dist;
            // If no value is given, the default tolerance is kept.
            DA.GetData(1, ref limitdist);

            // prepare to execute algorithm
            List<GH_Line> lines_woduplicates = new List<GH_Line>(lines.Count);
            List<int> remove_indexes = new List<int>();

            // insert all distinct points (x,y) of the lines into 2-d array
            feb.NKDTree kdtree = new NKDTree((uint)lines.Count * 2);
            List<Point3d> points = new List<Point3d>(2 * lines.Count);

            foreach (GH_Line line in lines)
            {
                var pt = line.Value.From;
                points.Add(pt);
                kdtree.insert(pt.X, pt.Y, pt.Z);
                pt = line.Value.To;
                points.Add(pt);
                kdtree.insert(pt.X, pt.Y, pt.Z);
            }

            // order the distinct points in the array
                var order = kdtree.order(limitdist);
            // remove duplicate lines
            int cnt_dupl_remove = 0;
            int cnt_zerolength_remove = 0;
            // The comparer is needed because int arrays otherwise compare by reference, and then
            // no duplicate would ever be found.
            Dictionary<int[], bool> lines_set = new Dictionary<int[], bool>(new IntArr2EqualityComparer());

            int i = 0;
            foreach (var ghl in lines)
            {
                int hashfrom = kdtree.snapIndex_nearest(ghl.Value.From.X, ghl.Value.From.Y, ghl.Value.From.Z);
                int hashto = kdtree.snapIndex_nearest(ghl.Value.To.X, ghl.Value.To.Y, ghl.Value.To.Z);
                // Both ends snap to the same point, so the line is shorter than the limit distance
                // and is dropped.
                if (hashfrom == hashto)
                {
                    cnt_zerolength_remove++;
                    remove_indexes.Add(i);
                    // i must advance on every path, because it is the input index reported in
                    // remove_indexes.
                    i++;
                    continue;
                }

                // normalize hash
                int hashmin=0, hashmax=0;
                // Sorting the pair makes A→B and B→A produce the same key. For example, ends
                // snapped to 7 and 3 give the key {3,7} in both directions.
                if (hashfrom < hashto)
                {
                    hashmin = hashfrom;
                    hashmax = hashto;
                }
                else
                {
                    hashmin = hashto;
                    hashmax = hashfrom;
                }
                // check containment
                int[] lines_id = new int[2] { hashmin, hashmax };
                // The first line with a given key is kept and every later one is reported as a
                // duplicate.
                if (lines_set.ContainsKey(lines_id))
                {
                    cnt_dupl_remove++;
                    remove_indexes.Add(i);
                    i++;
                    continue;
                }

                lines_set[lines_id] = true;

                lines_woduplicates.Add(new GH_Line(new Line(points[order[hashfrom]], points[order[hashto]])));
                i++;
            }
            DA.SetDataList(0, lines_woduplicates);
            
            // prepare results
            string info = $"Number of duplicate lines removed: {cnt_dupl_remove}" +
                          $"\nNumber of lines removed with length < LDist: {cnt_zerolength_remove}";
            DA.SetData(1, new GH_String(info));
            // The indexes refer to positions in the input list, in ascending order.
            DA.SetDataList(2, remove_indexes);
        }
        #endregion

        #region exposure & icon
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Changing this GUID breaks saved definitions that use this component.
            get { return new Guid("{9B1F436C-66F9-4710-A2F0-42832A5877A9}"); }
        }

        /// <summary>
        /// The exposure property controls where in the panel a component icon
        /// will appear. There are seven possible locations (primary to septenary), each of 
        /// which can be combined with the GH_Exposure.obscure flag, which ensures the component
        /// will only be visible on panel dropdowns.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.RemoveDupLines;
            }
        }
        #endregion

    }
}
