/*
 * Hidden Grasshopper switcher component that builds beam elements from line curves, with optional
 * colours, identifiers, anchor points, limit distance and local Z orientations. Three inputs are
 * always present. The five inputs of the "Line to Beam" evaluation unit sit in a collapsed Options
 * menu, and SolveInstance reads them at indices 3 to 7, after the fixed ones. SolveInstance pads
 * the per-line lists against the line count and converts them to Quadaria types. It then calls
 * LineToBeam.solve with empty cross-section lists, multiatt set to true and a new GuidGenerator,
 * and writes the elements, node points and info text to outputs looked up by name.
 */
using RhinoRes = Rhino.Geometry;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Elements.Deprecated {
    using System.Collections.Generic;
    using System;
    using System.Drawing;

    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Parameters;
    using Grasshopper.Kernel.Types;
    using Quadaria.CrossSections;
    using Quadaria.Elements;
    using Quadaria.GHopper.Utilities;
    using Quadaria.GHopper.Geometry;
    using Quadaria.GHopper.Utilities.UIWidgets;
    using Quadaria.Geometry;
    using Quadaria.Models;
    using Quadaria.Properties;
    using Rhino.Geometry;

    /// <summary>
    /// Generates a beam model from a set of intersecting lines.
    /// </summary>
    public class Component_LineToBeam_GUI_1_OBSOLETE : GH_SwitcherComponent {
        /// <summary>
        /// Defaults for the optional inputs; SolveInstance assigns them before each GetData, which
        /// leaves them in place when a plug carries no data.
        /// </summary>
        static readonly bool default_remove_dup = true;
        static readonly bool default_new = true;
        static readonly double default_limit_dist = 0.005;
        static readonly string default_id = string.Empty;
        static readonly Vector3d default_z_axis = new Vector3d(0, 0, 1);

        /// <summary>
        /// Grasshopper finds stored instances of this component by this GUID, so it must stay
        /// unchanged for saved definitions to load it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{1314DDAB-D44D-40DB-B91D-57DBAAF50992}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        public Component_LineToBeam_GUI_1_OBSOLETE()
          : base("Line to Beam (Quadaria3D)"
                , "LineToBeam"
                , "Geometry is assumed to be given in " 
                + UnitsConversionFactory.Conv().m().unitB + ". "
                + "Creates beams with default properties from given lines. "
                + "Lines that meet at a common point are thus connected with each other. "
                + "Quadaria3D assumes input to be in meters."
                , CategoryName.name()
                , SubCategoryName.model()) {
            Hidden = true;
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.LineToBeam;

        /// <summary>
        /// Fixed inputs are 0 Line (required), 1 Color and 2 Id (both optional). SolveInstance
        /// reads them at these positions, so reordering them shifts every index there, including
        /// those of the unit inputs that follow.
        /// </summary>
        protected override void
        RegisterInputParams(GH_InputParamManager pManager) {
            pManager.AddCurveParameter(
                "Line",
                "Line",
                "Straight line which will be connected to others " +
                "if they meet at common points. " +
                "Node indexes may change if lines are added.",
                GH_ParamAccess.list);

            pManager.AddColourParameter(
                "Color",
                "Color",
                "Colour of the beam.",
                GH_ParamAccess.list);
            pManager[1].Optional = true;

            pManager.AddTextParameter(
                "Identifier",
                "Id",
                "Identifier of the beam. Need not be unique in a model.",
                GH_ParamAccess.list,
                default_id);
            pManager[2].Optional = true;
        }

        protected override void
        RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.RegisterParam(
                new Param_Element(),
                "Element",
                "Elem",
                "Beams with default properties");
            pManager.Register_PointParam(
                "Points",
                "Pts",
                "Endpoints of the beams");
            pManager.Register_StringParam(
                "Info",
                "Info",
                "Information regarding the conversion of lines to beams");
        }

        /// <summary>
        /// The unit's inputs are added in the order Points, New, Remove, LDist, Z-Ori, which
        /// SolveInstance expects at positions 3, 4, 5, 6 and 7.
        /// </summary>
        protected override void
        RegisterEvaluationUnits(EvaluationUnitManager mngr) {
            // conv supplies the length-unit label used in the LDist name and description, so that
            // text is fixed when the unit is registered.
            UnitConversion conv = 
                      UnitsConversionFactory.Conv().m();

            var lineToBeamUnit = new EvaluationUnit(
              "Line to Beam",
              "Line to Beam",
              "Generates beam elements from straight lines.",
              Resources.LineToBeam);
            mngr.RegisterUnit(lineToBeamUnit);

            lineToBeamUnit.RegisterInputParam(
                new Param_Point(),
                "Points",
                "Pts",
                "List of points which will be inserted at the beginning of the node-list " +
                "at the output-plug. This makes it easy to reference them by index in the model later on. " +
                "May contain duplicate points. In case of duplicate points elements are attached to them alternating: " +
                "first element to first duplicate point, second element to second duplicate point, " +
                "third element to first duplicate point in case there are only two points in one position.",
                GH_ParamAccess.list);
            // Each Optional flag is set by position in the unit's input list, so it must follow
            // the RegisterInputParam call that created that input.
            lineToBeamUnit.Inputs[0].Parameter.Optional = true;

            lineToBeamUnit.RegisterInputParam(
                new Grasshopper.Kernel.Parameters.Param_Boolean(),
                "New",
                "New",
                "If false, a line only results in an element " +
                "if it connects to points given in the 'Points' input-plug.",
                GH_ParamAccess.item,
                new Grasshopper.Kernel.Types.GH_Boolean(default_new));
            lineToBeamUnit.Inputs[1].Parameter.Optional = true;

            lineToBeamUnit.RegisterInputParam(
                new Param_Boolean(),
                "Remove",
                "Remove",
                "Remove duplicate lines - otherwise there could be two elements on" +
                " the same spot which is normally not preferred.",
                GH_ParamAccess.item,
                new GH_Boolean(default_remove_dup));
            lineToBeamUnit.Inputs[2].Parameter.Optional = true;

            lineToBeamUnit.RegisterInputParam(
                new Param_Number(),
                "Limit distance " + conv.unitB,
                "LDist",
                "Limit distance " + conv.unitB + " for coincident points.",
                GH_ParamAccess.item,
                new GH_Number(default_limit_dist));
            lineToBeamUnit.Inputs[3].Parameter.Optional = true;

            /// z-orientation
            lineToBeamUnit.RegisterInputParam(
                new Param_Vector(),
                "Z-Orientation",
                "Z-Ori",
                "New orientation of the local Z-axis of beam.",
                GH_ParamAccess.list);
            lineToBeamUnit.Inputs[4].Parameter.Optional = true;

            // All five unit inputs are placed in one menu named Options, which starts collapsed so
            // only the three fixed plugs show until it is expanded.
            var menu = new GH_ExtendableMenu(0, "menu_settings");
            menu.Name = "Options";
            menu.Collapse();
            lineToBeamUnit.AddMenu(menu);
            menu.RegisterInputPlug(lineToBeamUnit.Inputs[0]);
            menu.RegisterInputPlug(lineToBeamUnit.Inputs[1]);
            menu.RegisterInputPlug(lineToBeamUnit.Inputs[2]);
            menu.RegisterInputPlug(lineToBeamUnit.Inputs[3]);
            menu.RegisterInputPlug(lineToBeamUnit.Inputs[4]);
        }

        protected override void SolveInstance(
            IGH_DataAccess DA, EvaluationUnit unit) {
            UnitConversion conv = UnitsConversionFactory.Conv().m();
            List<GH_Curve> lines_gh = new List<GH_Curve>();
            List<GH_Point> points_gh = new List<GH_Point>();
            List<GH_Vector> normals_gh = new List<GH_Vector>();
            List<GH_String> ids_gh = new List<GH_String>();
            List<GH_Colour> color_gh = new List<GH_Colour>();

            bool new_lines = default_new;
            DA.GetData<bool>(4, ref new_lines);
            bool remove_duplicates = default_remove_dup;
            DA.GetData<bool>(5, ref remove_duplicates);
            double limit_dist = default_limit_dist;
            // Only a supplied limit distance is converted into base units; the default 0.005 is
            // used without conversion.
            if (DA.GetData<double>(6, ref limit_dist))
                limit_dist = conv.toBase(limit_dist);

            // Without at least one line the method returns before solve, leaving every output
            // unset.
            if (!DA.GetDataList<GH_Curve>(0, lines_gh)) return;
            if ((lines_gh == null) || (lines_gh.Count == 0)) return;

            // Points are read without checking the result, so an unconnected plug simply leaves
            // coords empty.
            DA.GetDataList<GH_Point>(3, points_gh);
            // Normals and colours are padded to the line count only when supplied; otherwise they
            // reach solve as empty lists.
            if (DA.GetDataList<GH_Vector>(7, normals_gh))
                Utils.blowUp(normals_gh, lines_gh.Count);
            if (DA.GetDataList<GH_Colour>(1, color_gh))
                Utils.blowUp(color_gh, lines_gh.Count);
            // Unlike normals and colours, identifiers always hold at least the default entry
            // before being padded to the line count.
            if (!DA.GetDataList<GH_String>(2, ids_gh)) {
                ids_gh.Add(new GH_String(default_id));
            }
            Utils.blowUp(ids_gh, lines_gh.Count);

            List<Line3> lines = FromGH.Values(lines_gh);
            List<Point3> coords = FromGH.Values(points_gh);
            List<Vector3> normals = FromGH.Values(normals_gh);
            List<string> ids = FromGH.Values(ids_gh);
            List<Color> colors = FromGH.Values(color_gh);

            // A negative limit distance only raises a warning; the value is still handed to solve
            // unchanged.
            if (limit_dist < 0) {
                AddRuntimeMessage(
                     GH_RuntimeMessageLevel.Warning,
                    "The way to generate zero length elements has changed from " +
                    "Quadaria3D 1.2.2 to the current version. See input-plug " +
                    "'Points' or the manual for details.");
            }

            /// Do your work --------
            bool multiatt = true;

            // solve fills these out variables with the node list, the beam builders and a text
            // report. The GuidGenerator passed to it is a new instance on every solve.
            List<Point3> points;
            List<BuilderBeam> elements;
            string info;
            // Cross-sections inputs are not used, hence empty lists
            LineToBeam.solve(
                coords,
                lines,
                new_lines,
                remove_duplicates,
                limit_dist,
                normals,
                ids,
                colors,
                new List<CroSec>(),
                new List<double>(),
                multiatt,
                new GuidGenerator(),
                out points,
                out elements,
                out info);

            // Output results
            DA.SetDataList("Element", ToGH.Values(elements));
            // Outputs are addressed by the names registered in RegisterOutputParams, so a renamed
            // output there needs the same change here.
            DA.SetDataList("Points", ToGH.Values(points));
            DA.SetData("Info", new GH_String(info));
        }
    }
}
