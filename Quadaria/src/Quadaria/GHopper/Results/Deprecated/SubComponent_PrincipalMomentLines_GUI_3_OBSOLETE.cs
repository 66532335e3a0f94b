/*
 * Computes principal moment lines for given source lines or points on the model's shells, as one
 * unit of a switcher component. registerEvaluationUnits declares the sources, segment length and
 * maximum angle inputs and two line outputs; SolveInstance turns points into lines via the
 * vicinity mesh, converts length and angle to base units and radians, runs
 * PrincipalMomentLines.solve on the load case from the model's state selector, and splits the
 * nested result into one data tree per principal direction. The unit builds no menu and keeps no
 * state besides two static defaults.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Results;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Geometry;

namespace Quadaria.GHopper.Results.Deprecated
{
    public class SubComponent_PrincipalMomentLines_GUI_3_OBSOLETE : SubComponent
    {
        public SubComponent_PrincipalMomentLines_GUI_3_OBSOLETE(IGH_Component component) : base(component)
        {
        }

        public override string name()
        {
            return "PrincMoment";
        }
        public override string display_name()
        {
            return "PrincMoment";
        }
        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(
                name(),
                display_name(),
                "Returns principal moment lines at intersection point of given line with shell. The considered loadcase is that " +
                    "set at the nearest upstream ModelView-component.",
                null)
            { Icon = Properties.Resources.PrincipleMomentLines };
            mngr.RegisterUnit(unit);
            UnitConversion m= UnitsConversionFactory.Conv().m();
            unit.RegisterInputParam(new Param_GenericObject(),
                "List of sources of force flow lines (Lines|Points)", "Sources",
                "List of lines that intersect the shell or points close to it that define the source of a principal moment line.",
                GH_ParamAccess.list);
            unit.RegisterInputParam(new Param_Number(),
               "Segment Length "+m.unitB, "Seg-L", "Approximate length of the segments of the principal moment lines " +
                   m.unitB + ". A negative value means that only INT(-'Seg-L') segments are drawn.",
                GH_ParamAccess.item, new GH_Number(default_dLtol));
            // Seg-L and dA are optional; without them SolveInstance keeps default_dLtol and
            // default_dAtol.
            unit.Inputs[1].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Number(),
                "dA [deg]", "dA", "Approximate maximum angle between the segments of the principal moment lines [deg].",
                GH_ParamAccess.item, new GH_Number(default_dAtol));
            unit.Inputs[2].Parameter.Optional = true;
            unit.RegisterOutputParam(new Param_Line(), "Lines1", "Lines1", "Pairs of lines tangent to the first principal direction. They meet pairwise at the intersection point.");
            unit.RegisterOutputParam(new Param_Line(), "Lines2", "Lines2", "Pairs of lines tangent to the second principal direction. They meet pairwise at the intersection point.");
        }
        /// <summary>
        /// As in the iso-line unit, data indices are shifted by one: 0 is the model, 1 sources, 2
        /// segment length, 3 angle; outputs put the model at 0 and the two direction trees at 1 and
        /// 2.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Remark;
            UnitConversion m = UnitsConversionFactory.Conv().m();

            GH_Model mod = null;
            DA.GetData(0, ref mod);
            if (mod == null) return;

            List<IGH_Goo> spec = new List<IGH_Goo>();
            if (!DA.GetDataList(1, spec)) return;

            List<Line3> ln = new List<Line3>();
            VicinityMesh vicmesh = new VicinityMesh(mod.Value);
            foreach (IGH_Goo val in spec)
            {
                Point3 pt = new Point3();
                Line3 l = new Line3();
                // Lines are tried before points; a point without an intersection line is skipped
                // silently, and any other item aborts the solve with an error naming the solution
                // iteration.
                if (GHUtils.convert(val, ref l))
                {
                    ln.Add(l);
                }
                else if (GHUtils.convert(val, ref pt))
                {
                    if (vicmesh.IntersectionLine(pt, out l))
                        ln.Add(l);
                }
                else
                {
                    msg = "Value " + DA.Iteration + ": Input plug Source: could not convert value to point or line.";
                    level = GH_RuntimeMessageLevel.Error;
                    return;
                }
            }

            double dL = default_dLtol;
            DA.GetData(2, ref dL);
            // The raw input is kept because its sign, not the converted length, decides the
            // segment cap below.
            double dL_in = dL;
            dL = m.toBase(dL);

            double dA = default_dAtol;
            DA.GetData(3, ref dA);
            // Degrees to radians: the default 5 becomes about 0.0873.
            dA = Utils.ToRad(dA);

            var max_segs = IniConfigData.IniConfig.MaxMeshLinesPerElement;
            // A negative Seg-L replaces the configured cap with its truncated magnitude, e.g.
            // -12.7 gives 12 segments; otherwise MaxMeshLinesPerElement applies. dL is passed to
            // the solver as converted, whatever its sign.
            if (dL_in < 0) max_segs = (int)-dL_in;

            Model model = mod.Value;
            List<List<List<List<Line3>>>> lines;
            try
            {
                // Progress reports are discarded and the call cannot be cancelled; an exception
                // turns into an error message with no outputs set.
                PrincipalMomentLines.solve(
                        model,
                        model.dp.StateSelectorSet.StateElement2DSelector.LoadCase,
                        ln, dL, dA, max_segs,
                        prog => { }, CancellationToken.None,
                        out lines);
            }
            catch (Exception ex)
            {
                msg = "Model of iteration #" + DA.Iteration + ": " + ex.Message;
                level = GH_RuntimeMessageLevel.Error;
                return;
            }

            // Convert to output
            List<DataTree<GH_Line>> xx = new List<DataTree<GH_Line>>();
            // lines[0] feeds Lines1 and lines[1] Lines2; within each, paths are the target path of
            // output 0 extended by i and k, and every line l of that branch is added under it.
            for (int j = 0; j < 2; j++)
            {
                xx.Add(new DataTree<GH_Line>());

                GH_Path path = DA.ParameterTargetPath(0);
                for (int i = 0; i < lines[j].Count; i++)
                {
                    GH_Path ii = path.AppendElement(i);
                    for (int k = 0; k < lines[j][i].Count; k++)
                    {
                        GH_Path ik = ii.AppendElement(k);
                        for (int l = 0; l < lines[j][i][k].Count; l++)
                        {
                            xx[j].Add(new GH_Line(ToRhino.Convert(lines[j][i][k][l])), ik);
                        }
                    }
                }
            }

            DA.SetData(0, new GH_Model(model));
            DA.SetDataTree(1, xx[0]);
            DA.SetDataTree(2, xx[1]);
        }

        /// <summary>
        /// Defaults for Seg-L, 0.5 in the m display unit, and dA, 5 degrees.
        /// </summary>
        private static double default_dLtol = 0.5;
        private static double default_dAtol = 5;
    }
}
