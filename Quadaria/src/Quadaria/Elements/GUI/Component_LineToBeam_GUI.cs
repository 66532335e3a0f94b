/*
 * Grasshopper component that turns a list of curves into beam elements with default properties,
 * together with a node list. SolveInstance gathers the points, lines, flags, limit distance and
 * beam identifiers by plug index, unwraps them from Grasshopper types into plain lists, and hands
 * the work to Component_LineToBeam.solve. The three results from solve (nodes, beams and an info
 * text) are wrapped back and set on output plugs 0 to 2 in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.Elements.GUI;
using Quadaria.Utilities;
using Rhino.Geometry;
using FromGH = Quadaria.Utilities.FromGH;
using ToGH = Quadaria.Utilities.ToGH;

namespace Quadaria.Elements.GUI
{
    public class Component_LineToBeam_GUI : GH_Component
    {
        public Component_LineToBeam_GUI()
            : base(
                "Line to Beam (quadaria)", "LineToBeam",
                $"Geometry is assumed to be given in " +
                $"{UnitsConversionFactories.Conv().m().unitB}. Creates " +
                @"beams with default properties from given lines. Lines " +
                @"that meet at a common point are thus connected with " +
                @"each other. Quadaria assumes input to be in meters.",
                "Quadaria", "Model"
            )
        {
            // Hides the component's viewport preview by default.
            this.Hidden = true;
        }

        static bool default_remove_dup = true;
        static bool default_new = true;
        /// <summary>
        /// 5.0 / 1e3 gives 0.005, in the unit that the limit-distance plug label reports through
        /// the meter conversion.
        /// </summary>
        static double default_limit_dist = 5.0 / 1e3;
        static string default_id = "";

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            UnitsConversionFactory convF = UnitsConversionFactories.Conv();
            UnitConversion convLen = convF.m();

            // Plugs 0 to 5 are read back by number in SolveInstance; only plug 1, the lines, is
            // left required.
            pManager.AddPointParameter(
                "Points", "Pts",
                "List of points which will be inserted at the " +
                $"beginning of the node-list at the output-plug. " +
                $"This makes it easy to reference them by " +
                $"index in the model later on."
                , GH_ParamAccess.list);
            pManager.AddCurveParameter(
                "Line", "Line",
                $"Straight line which will be connected to others " +
                $"if they meet at common points. Node indexes may " +
                $"change if lines are added.",
                GH_ParamAccess.list);
            pManager.AddBooleanParameter(
                "New", "New",
                $"If false, a line only result in an element if it " +
                $"connects to points given in the 'Points' input-plug.",
                GH_ParamAccess.item, default_new);
            pManager.AddBooleanParameter(
                "Remove", "Remove",
                $"Remove duplicate lines - otherwise there could be two " +
                $"elements on the same spot which is normally not " +
                $"preferred.",
                GH_ParamAccess.item, default_remove_dup);
            pManager.AddNumberParameter(
                $"Limit distance {convLen.unitB}", "LDist",
                $"Limit distance {convLen.unitB} for coincident points. " +
                $"If negative, nodes of elements are tested for " +
                $"proximity (<ABS(LDist)) to list of points " +
                $"given to the input-plug only. This allows to add " +
                $"zero-length elements.",
                GH_ParamAccess.item, default_limit_dist);
            // Declared as a list whose default is a single empty-string identifier.
            pManager.AddTextParameter(
                "Beam identifier", "BeamId",
                "Identifier of the beam. Need not be unique in a model.",
                GH_ParamAccess.list, default_id);

            pManager[0].Optional = true;
            pManager[2].Optional = true;
            pManager[3].Optional = true;
            pManager[4].Optional = true;
            pManager[5].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.Register_PointParam("Points", "Pts", "Points for the model");
            pManager.RegisterParam(new Param_Element(), "Element", "Elem",
                "Beam of the model with default properties");
            pManager.Register_StringParam("Info", "Info",
                "Information regarding the conversion of lines to beams");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {

            UnitsConversionFactory convF = UnitsConversionFactories.Conv();
            UnitConversion convLen = convF.m();

            List<GH_Curve> lines_gh = new List<GH_Curve>();
            List<GH_Point> N_gh = new List<GH_Point>();
            List<GH_String> id_beam_gh = new List<GH_String>();

            // Both flags keep their defaults when GetData finds nothing.
            bool create_new = default_new;
            DA.GetData(2, ref create_new);

            bool remove_duplicates = default_remove_dup;
            DA.GetData(3, ref remove_duplicates);

            double limit_dist = default_limit_dist;
            // The limit distance goes through toBase only when read, so the unread default of
            // 0.005 is used as is. Its sign passes through unchanged, which keeps a negative value
            // in the points-only proximity mode described on the plug.
            if (DA.GetData(4, ref limit_dist))
            {
                limit_dist = convLen.toBase(limit_dist);
            }

            // Points are optional, so a failed read just leaves N_gh empty. Lines are required,
            // and a missing or empty list ends the solve with no outputs set.
            DA.GetDataList(0, N_gh);
            if (!DA.GetDataList(1, lines_gh)) return;
            if (lines_gh == null || lines_gh.Count == 0) return;

            // When no identifiers are supplied, one default entry is added, so blowUp always
            // receives a non-empty list together with the line count.
            if (!DA.GetDataList(5, id_beam_gh))
            {
                id_beam_gh.Add(new GH_String(default_id));
            }
            Utils<GH_String>.blowUp(id_beam_gh, lines_gh.Count);

            // solve works on these unwrapped lists, not on the Grasshopper wrapper types.
            List<Curve> lines = FromGH.Values(lines_gh);
            List<Point3d> ns = FromGH.Values(N_gh);
            List<string> sections = FromGH.Values(id_beam_gh);
            List<Point3d> nodes;
            List<GrassBeam> beams;
            string info;

            // Connecting lines, removing duplicates and applying the limit distance are left to
            // solve, which receives the flags and distance unchanged. This method only moves data
            // in and out.
            Component_LineToBeam.solve(ns, lines, create_new, remove_duplicates,
                limit_dist, sections,
                out nodes, out beams, out info);

            // Output order matches RegisterOutputParams: points, then elements, then info.
            DA.SetDataList(0, ToGH.Values(nodes));
            DA.SetDataList(1, ToGH.Values(beams));
            DA.SetData(2, new GH_String(info));
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{761B7152-1FB9-4B23-AF3C-918D9C889DA8}"); }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resources.LineToBeam; }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }
    }
}
