/*
 * Computes principal stress lines on a shell model for one layer and outputs them as Grasshopper
 * line trees. Each source is taken as a line or, if it is a point, is turned into a line through a
 * VicinityMesh built from the model; a source that is neither stops the solve with an error. The
 * segment length is converted to base units and the angle to radians before
 * PrincipalStressLines.solve runs with the load case chosen by the model's element state selector.
 * Its four-level nested result is flattened into one tree per principal direction, branched by
 * source and half-streamline under the model input's path.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Grasshopper.Kernel.Data;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Supports;
using Quadaria.Algorithms;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;

namespace Quadaria.GHopper.Results.Deprecated
{
    public class Component_PrincipalStressLines_GUI_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// These serve as input defaults and as fallbacks in SolveInstance. Per the Layer
        /// description, 0 lies between the lower side (-1) and the upper side (+1). The segment
        /// length is in the user's length unit and the angle is in degrees.
        /// </summary>
        static int default_layer_pos = 0;
        static double default_dLtol = 0.5;
        static double default_dAtol = 5.0;

        public Component_PrincipalStressLines_GUI_0_OBSOLETE()
          : base("Principal Stress Lines on Shells (Quadaria3D)", "PStressLine",
              "Returns principal stress lines at intersection point of given line with shell. Load-cases get superimposed as defined in the nearest upstream ModelView-component.",
              CategoryName.name(),
              SubCategoryName.results())
        { }

        public override Guid ComponentGuid
        {
            get { return new Guid("{370289F4-F1E0-42F7-8DDF-F95527BC6468}"); }
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resources.PrincipalShellStressStrainLines;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Used here only to put the user's length unit into the Seg-L description; the value
            // itself is converted in SolveInstance.
            UnitConversion uconv = UnitsConversionFactory.Conv().m();

            // model
            pManager.AddParameter(new Param_Model(), "Analyzed model", "Model",
                "Model with calculated displacements", GH_ParamAccess.item);

            pManager.AddNumberParameter("Layer", "Layer",
                "Layer for which stresses/strains shall be calculated. -1 designates the lower, +1 the upper side of the shell.",
                GH_ParamAccess.item, default_layer_pos);
            // Layer may stay unconnected, in which case default_layer_pos is used.
            Params.Input[1].Optional = true;

            // Source
            pManager.AddGenericParameter("List of sources of principal stress lines (Lines|Points)",
              "Sources",
              "List of lines that intersect the shell or points close" +
              " to it that define the source of a principal stress line.", GH_ParamAccess.list);

            pManager.AddNumberParameter(
                "Segment Length",
                "Seg-L",
                "Approximate length of the segments of the stream lines " + uconv.unitB + ".",
                GH_ParamAccess.item,
                default_dLtol);

            pManager.AddNumberParameter(
                "dA",
                "dA",
                "Approximate maximum angle between the segments of the stream lines [deg].",
                GH_ParamAccess.item,
                default_dAtol);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Model(), "Analyzed model", "Model",
                "Model with calculated displacements");
            pManager.Register_LineParam("Lines1", "Lines1",
                "Pairs of lines tangent to the first principal direction. They meet pairwise at the intersection point.");
            pManager.Register_LineParam("Lines2", "Lines2",
                "Pairs of lines tangent to the second principal direction. They meet pairwise at the intersection point.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            UnitsConversionFactory convFctry = UnitsConversionFactory.Conv();
            UnitConversion convL = convFctry.m();

            // input parameters
            GH_Model ghmodel = null;
            DA.GetData(0, ref ghmodel);
            // Without a model nothing is computed and all outputs stay empty, with no message.
            if (ghmodel == null)
            {
                return;
            }

            List<IGH_Goo> source = new List<IGH_Goo>();
            // An unconnected or failed Sources input ends the solve silently.
            if (!DA.GetDataList(2, source))
            {
                return;
            }
            List<Line3> lines = new List<Line3>();

            // Built once per solve and used only to turn point sources into intersection lines.
            VicinityMesh vm = new VicinityMesh(ghmodel.Value);
            foreach (IGH_Goo goo in source)
            {
                Point3 pt = new Point3();
                Line3 ln = new Line3();

                // Line conversion is tried first, so a value that converts to both a line and a
                // point counts as a line.
                if (GHUtils.convert(goo, ref ln))
                {
                    lines.Add(ln);
                }
                else if (GHUtils.convert(goo, ref pt))
                {
                    // A point for which no intersection line is found is skipped without a
                    // message.
                    if (vm.IntersectionLine(pt, out ln))
                    {
                        lines.Add(ln);
                    }
                }
                else
                {
                    // Any source that is neither a line nor a point aborts the whole solve and
                    // discards the lines gathered so far; the message names the solve iteration,
                    // not the list index of the bad value.
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                  "Value " + DA.Iteration.ToString() + ": " +
                      "Input plug Source: could not convert value to point or line.");
                    return;
                }
            }

            // dL
            double dL = default_dLtol;
            DA.GetData(3, ref dL);
            // Seg-L is entered in the user's length unit, as its description shows, while solve is
            // given the base-unit value.
            dL = convL.toBase(dL);

            // dA
            double dA = default_dAtol;
            DA.GetData(4, ref dA);
            // Degrees to radians, e.g. the default 5 deg becomes about 0.0873 rad.
            dA = Utils.ToRad(dA);

            // maxMeshLinesPerElement
            int cPlot = IniConfigData.IniConfig.MaxMeshLinesPerElement;

            double layer_pos = default_layer_pos;
            // Stays at default_layer_pos when the optional Layer input is empty.
            DA.GetData(1, ref layer_pos);

            // solve
            Model model = ghmodel.Value;
            // Filled by solve and read below as [principal
            // direction][source][half-streamline][segment].
            List<List<List<List<Line3>>>> lines12 = new List<List<List<List<Line3>>>>();
            try
            {
                // The progress callback ignores its value and the default CancellationToken is
                // never cancelled, so the call either runs to completion or throws.
                PrincipalStressLines.solve(
                  model,
                  layer_pos,
                  lines,
                  dL,
                  dA,
                  cPlot,
                  model.dp.StateSelectorSet.StateElement2DSelector.LoadCase,
                  (double progress) => { return; },
                  default(CancellationToken),
                  out lines12);
            }
            catch (Exception ex)
            {
                // Any exception from solve becomes an error message and leaves all outputs unset.
                string error = "Model of iteration #" +
                    DA.Iteration.ToString() + ": " + ex.Message;
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, error);
                return;
            }

            // assemble results
            List<DataTree<GH_Line>> Lines = new List<DataTree<GH_Line>>();
            // Only indices 0 and 1 are read, one per principal direction, feeding Lines1 and
            // Lines2.
            for (int i = 0; i < 2; i++)
            {
                Lines.Add(new DataTree<GH_Line>());
                GH_Path pth = DA.ParameterTargetPath(0);
                for (int j = 0; j < lines12[i].Count; j++)
                {
                    // One branch per source, e.g. target path {0} and source 3 give {0;3}. The
                    // half-streamline index k then extends this to {0;3;k}, and every segment of
                    // that half-streamline lands in that branch.
                    GH_Path pth1 = pth.AppendElement(j);
                    for (int k = 0; k < lines12[i][j].Count; k++)
                    {
                        // for each half-streamline
                        GH_Path pth2 = pth1.AppendElement(k);
                        for (int l = 0; l < lines12[i][j][k].Count; l++)
                        {
                            // for each segment of the half-streamline
                            Lines[i].Add(
                                new GH_Line(ToRhino.Convert(lines12[i][j][k][l])),
                                pth2);
                        }
                    }
                }
            }

            // output
            DA.SetData(0, new GH_Model(model));
            // Tree 0 holds first-direction lines and tree 1 holds second-direction lines, matching
            // the order of registration.
            DA.SetDataTree(1, Lines[0]);
            DA.SetDataTree(2, Lines[1]);
        }
    }
}
