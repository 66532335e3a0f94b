/*
 * A Grasshopper component that splits lines at their mutual intersections. Each line's X interval,
 * widened by LTol, becomes two PrioPoint endpoints, and these are sorted by X. A sweep over the
 * endpoints keeps a set of active lines and tests each newly entered line against every active
 * one, using the closest points of the two infinite lines. A hit within LTol adds a parameter to
 * each line and both points to the output. Finally every line is cut at its sorted parameters,
 * each line into its own branch.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Exceptions;

using Rhino.Geometry;

using System;
using System.Collections.Generic;
using System.Drawing;

namespace Quadaria.Utilities.GUI
{
    public class Component_LineLineIntersection : GH_Component
    {
        /// <summary>
        /// Default for LTol, used when the optional input is left unconnected.
        /// </summary>
        static double default_lmin = 1e-2;

        public Component_LineLineIntersection()
          : base("Line-Line Intersection (quadaria)", "LLInter",
              "Intersects given lines and returns resulting end-points and pieces.",
              "Quadaria", "Utilities")
        { 
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddLineParameter("Line", "Line", "Input Lines(s)", 
              GH_ParamAccess.list);
            pManager.AddNumberParameter("Length Tolerance", "LTol", 
              "Tolerance length [m] for finding intersections between lines " +
              "that do not actually intersect. LTol is also the minimum length of " +
              "segments at the ends of lines.", GH_ParamAccess.item, 
              default_lmin);
            // Because the input is optional, GetData below can fail without error and ltol then
            // keeps the default.
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.Register_PointParam("IntersectionPoints", "IP",
              "Intersection points");
            pManager.Register_LineParam("LineSubSegements", "LSS",
              "resulting subsegments of the lines");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Endpoints are pushed outward along X by this amount plus ltol. A line parallel to the Y axis
            // then still has a nonzero X interval, so it enters and leaves the sweep in a fixed
            // order.
            double from_point_tol = 1e-6;
            double to_point_tol = from_point_tol;
            List<GH_Point> isecpoints = new List<GH_Point>();
            List<GH_Line> lines = new List<GH_Line>();
            double ltol = default_lmin;
            DA.GetData(1, ref ltol);
            // A negative tolerance acts like its absolute value.
            ltol = Math.Abs(ltol);

            // Without line input nothing is written to either output.
            if (!DA.GetDataList(0, lines)) return;

            // convert the GH_Lines to Rhino.Geometry.Lines
            List<Line> line_list = new List<Line>(lines.Count);
            foreach (GH_Line l in lines) line_list.Add(l.Value);

            // sort the points in ascending order of their x-coordinate
            List<PrioPoint> endpts = new List<PrioPoint>(line_list.Count*2);
            List<List<double>> line_params = new List<List<double>>();
            for (int i = 0; i < line_list.Count; i++)
            {
                Point3d p0 = line_list[i].From;
                Point3d p1 = line_list[i].To;
                // Widening is applied to value copies used only for sorting, and line_list keeps
                // the original geometry. Example: From.X = 0, To.X = 2 and ltol = 0.01 give sort
                // keys near -0.010001 and 2.010001. Lines whose X ranges lie less than about
                // 2·ltol apart therefore still overlap in the sweep.
                double dir = p0.X - p1.X;
                if (dir < 0)
                {
                    p0.X -= from_point_tol + ltol;
                    p1.X += to_point_tol + ltol;
                }
                else
                {
                    p0.X += to_point_tol + ltol;
                    p1.X -= from_point_tol + ltol;
                }
                endpts.Add(new PrioPoint(p0, i));
                endpts.Add(new PrioPoint(p1, i));
                // One list per input line collects the parameters at which that line is cut.
                line_params.Add(new List<double>(10));
            }
            // PrioPoint orders by X and, for X values within 1e-6 of each other, by Y.
            endpts.Sort();

            // add a list per line to store isec params
            // scan over lines in x-axis, store x-intervals in a container keyed with the line
            // index identified above 
            Dictionary<int, int> xsection = new Dictionary<int, int>(endpts.Count);
            for (int ei = 0; ei < endpts.Count; ei++)
            {
                // iterate over endpts
                PrioPoint pt = endpts[ei];
                int i = pt.line_index;
                // if line has already been encountered - remove x-interval
                // if not in collected xIntervals, we encountered a new line, going
                // in +x-dir. compare it to all lines in xinterval container
                if (xsection.ContainsKey(i)) xsection.Remove(i);
                else
                {
                    int cnt = xsection.Count;
                    int[] other_lines = new int[cnt];
                    xsection.Values.CopyTo(other_lines, 0);
                    Line ln0 = line_list[i];
                    double L0 = ln0.Length;
                    // Lines shorter than LTol skip the Add below, so they never become active and
                    // are output whole. Their second endpoint runs this branch again and is
                    // skipped the same way.
                    if (L0 < ltol) continue;
                    Point3d p0 = ln0.From;
                    Point3d p1 = ln0.To;
                    Vector3d v0 = p1 - p0;
                    for (int k = 0; k < cnt; k++)
                    {
                        int j = other_lines[k];
                        Line ln1 = line_list[j];
                        double L1 = ln1.Length;
                        if (L1 < ltol) continue;
                        Point3d p2 = ln1.From;
                        Point3d p3 = ln1.To;
                        Vector3d v1 = p3 - p2;
                        // The closest points are p0 + s·v0 and p2 + t·v1. d equals |v0|²|v1|²
                        // times the squared sine of the angle between the lines.
                        Vector3d w = p0 - p2;
                        double wv1 = w * v1;
                        double v0v1 = v1 * v0;
                        double wv0 = w * v0;
                        double v1v1 = v1 * v1;
                        double v0v0 = v0 * v0;
                        double d = v0v0 * v1v1 - v0v1 * v0v1;
                        double s, t;
                        // The lines count as parallel when that squared sine is below 1e-6; then
                        // only coinciding endpoints are accepted.
                        if (Math.Abs(d) < from_point_tol * v0v0 * v1v1)
                        {
                            s = 0.0;
                            t = 0.0;
                            // Squared distances are compared with 1e-6, so endpoints closer than
                            // 1e-3 coincide. The first matching pair of the four fixes s and t,
                            // and if none match, the pair is skipped.
                            double d0 = (p0.X - p2.X) * (p0.X - p2.X) +
                              (p0.Y - p2.Y) * (p0.Y - p2.Y) +
                              (p0.Z - p2.Z) * (p0.Z - p2.Z);
                            if (d0 < to_point_tol)
                            {
                                s = 0.0;
                                t = 0.0;
                            }
                            else
                            {
                                d0 = (p0.X - p3.X) * (p0.X - p3.X) +
                                  (p0.Y - p3.Y) * (p0.Y - p3.Y) +
                                  (p0.Z - p3.Z) * (p0.Z - p3.Z);
                                if (d0 < to_point_tol)
                                {
                                    s = 0.0;
                                    t = 1.0;
                                }
                                else
                                {
                                    d0 = (p1.X - p2.X) * (p1.X - p2.X) +
                                      (p1.Y - p2.Y) * (p1.Y - p2.Y) +
                                      (p1.Z - p2.Z) * (p1.Z - p2.Z);
                                    if (d0 < to_point_tol)
                                    {
                                        s = 1.0;
                                        t = 0.0;
                                    }
                                    else
                                    {
                                        d0 = (p1.X - p3.X) * (p1.X - p3.X) +
                                          (p1.Y - p3.Y) * (p1.Y - p3.Y) +
                                          (p1.Z - p3.Z) * (p1.Z - p3.Z);
                                        if (d0 < to_point_tol)
                                        {
                                            s = 1.0;
                                            t = 1.0;
                                        }
                                        else
                                            continue;
                                    }
                                }
                            }
                            Point3d s_on_0 = new Point3d(p0 + s * v0);
                            Point3d t_on_1 = new Point3d(p2 + t * v1);
                            if (s_on_0.DistanceTo(t_on_1) < ltol)
                            {
                                line_params[i].Add(s);
                                line_params[j].Add(t);
                                isecpoints.Add(new GH_Point(s_on_0));
                                isecpoints.Add(new GH_Point(t_on_1));
                            }
                        }
                        else
                        {
                            // Worked example: (0,0,0)→(2,0,0) against (1,-1,0)→(1,1,0) gives v0 =
                            // (2,0,0), v1 = (0,2,0), w = (-1,1,0), d = 16 and nom = 8. So s = 0.5
                            // and t = (2 + 0)/4 = 0.5, both at (1,0,0).
                            double nom = wv1 * v0v1 - wv0 * v1v1;
                            s = nom / d;
                            t = (wv1 + v0v1 * s) / v1v1;
                            // A parameter may reach up to LTol past either end; for L0 = 2 and
                            // LTol = 0.01, s is accepted in [-0.005, 1.005].
                            double t0 = ltol / L0;
                            if (s > 1 + t0) continue;
                            if (s < -t0) continue;
                            t0 = ltol / L1;
                            if (t > 1 + t0) continue;
                            if (t < -t0) continue;
                            {
                                Point3d s_on_0 = new Point3d(p0 + s * v0);
                                Point3d t_on_1 = new Point3d(p2 + t * v1);
                                // Skew lines that pass each other more than LTol apart are
                                // rejected here.
                                if (s_on_0.DistanceTo(t_on_1) < ltol)
                                {
                                    // Each hit adds two points, one on each line, so IP holds two
                                    // nearly equal points per intersection.
                                    line_params[i].Add(s);
                                    line_params[j].Add(t);
                                    isecpoints.Add(new GH_Point(s_on_0));
                                    isecpoints.Add(new GH_Point(t_on_1));
                                }
                            }
                        }
                    }
                    // The line is added only after its comparisons, so it is never tested against
                    // itself.
                    xsection.Add(i, i);

                }
            }
            // Each branch path is the first input's target path plus the line index, which keeps
            // one branch per input line even when the line is not cut.
            GH_Path path_zero = DA.ParameterTargetPath(0);
            DataTree<GH_Line> subsegments = new DataTree<GH_Line>();
            for (int i = 0; i < line_params.Count; i++)
            {
                List<double> p = line_params[i];
                int cnt = p.Count;
                if (cnt == 0)
                {
                    GH_Path subpath = path_zero.AppendElement(i);
                    subsegments.EnsurePath(subpath);
                    subsegments.Add(new GH_Line(line_list[i]), subpath);
                }
                else
                {
                    // Pieces run From→p[0], then p[k-1]→p[k], then the last parameter→To. A line
                    // of length 4 cut at 0.25 and 0.5 yields pieces of length 1, 1 and 2. Pieces
                    // shorter than LTol, such as those from repeated parameters or hits at an end,
                    // are dropped.
                    p.Sort();
                    Point3d p0 = line_list[i].From;
                    Point3d p1 = line_list[i].To;
                    Vector3d v = p1 - p0;

                    GH_Path subpath = path_zero.AppendElement(i);
                    subsegments.EnsurePath(subpath);

                    Point3d sa = p0;
                    Point3d sb = p0 + v * p[0];
                    Line sl = new Line(sa, sb);
                    if (sl.Length >= ltol)
                        subsegments.Add(new GH_Line(sl), subpath);
                    sa = sb;
                    for (int j = 1; j < cnt; j++)
                    {
                        sb = p0 + v * p[j];
                        sl = new Line(sa, sb);
                        if (sl.Length >= ltol)
                            subsegments.Add(new GH_Line(sl), subpath);
                        sa = sb;
                    }
                    sl = new Line(sa, p1);
                    if (sl.Length >= ltol)
                        subsegments.Add(new GH_Line(sl), subpath);
                }
            }
            DA.SetDataTree(1, subsegments);
            DA.SetDataList(0, isecpoints);
        }

        public override Guid ComponentGuid
        {
            // A fixed ID by which Grasshopper identifies this component in saved definitions.
            get { return new Guid("{A4A065B9-A20E-4eca-B40E-FE92A7423E0A}"); }
        }

        public override GH_Exposure Exposure
        {
            // Places the component in the primary section of its toolbar panel.
            get { return GH_Exposure.primary; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Quadaria.Properties.Resources.LineLineIntersection;
            }
        }

    }
}
