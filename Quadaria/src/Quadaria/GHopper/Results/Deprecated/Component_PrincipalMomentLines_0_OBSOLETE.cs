/*
 * Traces principal moment lines on a shell as a Grasshopper component. Each source value is turned
 * into a line, either directly or, for a point, through a VicinityMesh built from the model. The
 * segment length is converted to base units and the angle tolerance to radians.
 * PrincipalMomentLines.solve then traces lines for the load case stored on the model. Its
 * four-level nested result is flattened into two line trees, one per principal direction, and the
 * model is passed on at output 0.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Quadaria.CrossSections;
using Quadaria.GHopper.Models;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using Quadaria.GHopper.Utilities;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using System.Threading;
using static Quadaria.GHopper.Utilities.GHUtils;
using Quadaria.Properties;
using static Quadaria.Utilities.IniConfigData;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Results.Deprecated
{
	public class Component_PrincipalMomentLines_0_OBSOLETE : GH_Component
    {
        public Component_PrincipalMomentLines_0_OBSOLETE()
            : base(
              "Principal Moment Lines on Shells (Quadaria3D)",
              "PMomentLine",
              "Returns principal moment lines at intersection point of given line with shell. " +
              "The considered loadcase is that set at the nearest upstream ModelView-component.",
              CategoryName.name(),
              SubCategoryName.results())
        { }

        /// <summary>
        /// Changing this GUID would stop saved documents from locating the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{EE7E1F3B-513C-4798-8087-9C766974DAE4}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resources.PrincipleMomentLines;

        /// <summary>
        /// Segment length default, given in the length unit of the m() converter and turned into
        /// base units in SolveInstance.
        /// </summary>
        private static double default_dLtol = 0.5;
        /// <summary>
        /// The user enters the angle in degrees; SolveInstance converts it to radians, so the
        /// default 5 becomes about 0.0873.
        /// </summary>
        private static double default_dAtol = 5.0; // 5 degrees if not specified differently

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Here the converter only supplies the unit label shown in the segment-length
            // description.
            UnitConversion F_m = UnitsConversionFactory.Conv().m();

            pManager.AddParameter(
                new Param_Model(),
                "Analyzed model",
                "Model",
                "Model with calculated displacements",
                GH_ParamAccess.item);
            // Generic access lets lines and points share one list; SolveInstance decides the type
            // of each item.
            pManager.AddGenericParameter(
                "List of sources of force flow lines (Lines|Points)",
                "Sources",
                "List of lines that intersect the shell or points close to it that define the source of a principal moment line.",
                GH_ParamAccess.list);
            pManager.AddNumberParameter(
                "Segment Length",
                "Seg-L",
                "Approximate length of the segments of the principal moment lines " + F_m.unitB +
                    ".",
                GH_ParamAccess.item,
                default_dLtol);
            pManager.AddNumberParameter(
                "dA",
                "dA",
                "Approximate maximum angle between the segments of the principal moment lines [deg].",
                GH_ParamAccess.item,
                default_dAtol);
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
                new Param_Model(),
                "Analyzed model",
                "Model",
                "Model with calculated displacements");
            pManager.Register_LineParam(
                "Lines1",
                "Lines1",
                "Pairs of lines tangent to the first principal direction. They meet pairwise at the intersection point.");
            pManager.Register_LineParam(
                "Lines2",
                "Lines2",
                "Pairs of lines tangent to the second principal direction.They meet pairwise at the intersection point.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            UnitConversion F_m = UnitsConversionFactory.Conv().m();

            Quadaria.GHopper.Models.GH_Model gh_model = null;
            // The success flag is not used; the null check below ends the solve when no model
            // arrived.
            DA.GetData(0, ref gh_model);
            if (gh_model == null)
            { return; }

            List<Grasshopper.Kernel.Types.IGH_Goo> ghgoo_list = new List<Grasshopper.Kernel.Types.IGH_Goo>();
            // A missing source list ends the solve with no outputs.
            if (!DA.GetDataList(1, ghgoo_list))
            { return; }

            List<Line3> source_lines = new List<Line3>();
            // Built once per solve from the model and reused to turn each source point into a line
            // through the shell.
            VicinityMesh mesh = new VicinityMesh(gh_model.Value);
            foreach (IGH_Goo ghgoo in ghgoo_list)
            {
                Point3 source_pt = new Point3();
                Line3 source_l = new Line3();
                // Line conversion is tried before point conversion, so a value that converts to
                // both is used as a line.
                if (convert(ghgoo, ref source_l))
                {
                    source_lines.Add(source_l);
                }
                else if (convert(ghgoo, ref source_pt))
                {
                    // A point for which the mesh returns no intersection line is dropped without a
                    // message.
                    if (mesh.IntersectionLine(source_pt, out source_l))
                    {
                        source_lines.Add(source_l);
                    }
                }
                else
                {
                    // A single unconvertible value aborts the whole solve, including the valid
                    // sources before it, and no outputs are set.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                        "Value " + DA.Iteration + ": Input plug Source: could not convert value to point or line.");
                    return;
                }
            }

            double dLtol = default_dLtol;
            DA.GetData(2, ref dLtol);
            // Converts the entered length from the displayed unit into the base unit the solver
            // works in.
            dLtol = F_m.toBase(dLtol);

            double dAtol = default_dAtol;
            DA.GetData(3, ref dAtol);
            dAtol = Utils.ToRad(dAtol);

            // The per-element limit from the ini configuration is passed to the solver as n.
            int n = IniConfig.MaxMeshLinesPerElement;


            List<List<List<List<Line3>>>> lines;
            try
            {
                Quadaria.Models.Model m = gh_model.Value;
                Quadaria.Loads.Combination.LoadCase lc = gh_model.Value.dp.StateSelectorSet.StateElement2DSelector.LoadCase;
                // The progress callback does nothing, and a default CancellationToken can never be
                // cancelled, so the trace always runs to completion or to an exception.
                PrincipalMomentLines.solve(
                    m,
                    lc,
                    source_lines,
                    dLtol,
                    dAtol,
                    n,
                    (double progress) => { },
                    new CancellationToken(),
                    out lines);
            }
            catch (Exception fail)
            {
                string msg = "Model of iteration #" + DA.Iteration + ": " + fail.Message;
                AddRuntimeMessage(
                    GH_RuntimeMessageLevel.Error,
                    msg);
                return;
            }
            List<DataTree<GH_Line>> ghlines = new List<DataTree<GH_Line>>();
            // Index i selects the first or second principal direction and feeds Lines1 or Lines2.
            // The next two levels, j and k, are appended to the model input's target path, and the
            // innermost list supplies the items of branch {path;j;k}.
            for (int i = 0; i < 2; i++)
            {
                ghlines.Add(new DataTree<GH_Line>());
                GH_Path ghpath = DA.ParameterTargetPath(0);
                for (int j = 0; j < lines[i].Count; j++)
                {
                    GH_Path ghpath1 = ghpath.AppendElement(j);
                    for (int k = 0; k < lines[i][j].Count; k++)
                    {
                        GH_Path ghpath2 = ghpath1.AppendElement(k);
                        for (int l = 0; l < lines[i][j][k].Count; l++)
                        {
                            ghlines[i].Add(new GH_Line(ToRhino.Convert(lines[i][j][k][l])), ghpath2);
                        }
                    }
                }
            }

            // Output 0 re-wraps the incoming model value; outputs 1 and 2 receive the two
            // direction trees.
            DA.SetData(0, new GH_Model(gh_model.Value));
            DA.SetDataTree(1, ghlines[0]);
            DA.SetDataTree(2, ghlines[1]);
        }
    }
}
