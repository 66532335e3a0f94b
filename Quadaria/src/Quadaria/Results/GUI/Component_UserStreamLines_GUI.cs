using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;

using Quadaria.Geometry;
using Quadaria.Results;

namespace Quadaria.Results.GUI
{
    /// <summary>
    /// This class provides an Grasshopper component for the 
    /// computation of stream lines on shells from user supplied tangent vectors.
    /// </summary>
    public class Component_UserStreamLines_GUI : GH_Component
    {
        private static double default_dLtol = 0.5;
        private static double default_dAtol = 5.0;

        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public Component_UserStreamLines_GUI()
            : base("User Stream-Lines (quadaria)", "UserStreamLines",
            "Returns stream lines at intersection point of given line with shell based on user supplied tangent vectors.",
            "Quadaria", "Utilities")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // prepare unit system
            var conv = UnitsConversionFactories.Conv();
            UnitConversion m = conv.m();

            pManager.AddParameter(new Param_Model(), "Model", "Model", "Model with shells", GH_ParamAccess.item);
            pManager.AddVectorParameter("Tangent vectors", "TVecs", "Tangent vectors of stream lines at all nodes of the model.", GH_ParamAccess.list);
            pManager.AddGenericParameter("List of sources of stream lines (Lines|Points)", "Sources", "List of lines that intersect the shell or points close to it that define the source of a stream line.", GH_ParamAccess.list);
            pManager.AddNumberParameter("Segment Length", "Seg-L", "Approximate length of the segments of the stream lines " + m.unitB + ".", GH_ParamAccess.item, default_dLtol);
            pManager.AddNumberParameter("dA", "dA", "Approximate maximum angle between the segments of the stream lines [deg].", GH_ParamAccess.item, default_dAtol);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Model(), "Model", "Model", "Model with shells");
            pManager.Register_LineParam("Lines", "Lines", "Pairs of lines that make up a stream line.");
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // prepare unit system
            var conv = UnitsConversionFactories.Conv();
            UnitConversion m = conv.m();

            // get incoming model
            GH_Model gh_model = null;
            DA.GetData(0, ref gh_model);
            // if model is not provided, do nothing
            if (gh_model == null)
                return;

            // source of stream lines
			List<IGH_Goo> sources = new List<IGH_Goo>();
            if (!DA.GetDataList(2, sources))
                return;

            List<Line> source_lines = new List<Line>();
            foreach (var source in sources)
            {
                Point3d p = new Point3d();
                Line l = new Line();
                // if we directly get a line
                if (Utils.convert(source, ref l))
                {
                    source_lines.Add(l);
                }
                else if (Utils.convert(source, ref p))
                {
                    // project the point to the mesh
                    if (gh_model.Value.intersectionLine(p, out l))
                    {
                        source_lines.Add(l);
                    }
                }
                else
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Value " + DA.Iteration + ": Input plug Source: could not convert value to point or line.");
                    return;
                }
            }

            // segment length
            double dLtol = default_dLtol;
            DA.GetData(3, ref dLtol);
            dLtol = m.toBase(dLtol);

            // maximum change of angle between segments
            double dAtol = default_dAtol;
            DA.GetData(4, ref dAtol);
            dAtol = dAtol / 180.0 * Math.PI;

            uint reamining_iteration = (uint)INIReader.Instance().asInt("maximum_mesh_lines_per_element", 500);

            // get tangent vectors
            List<GH_Vector> gh_tangents = new List<GH_Vector>();
            if (!DA.GetDataList(1, gh_tangents))
                return;

            List<Rhino.Geometry.Vector3d> _tangents = FromGH.Values(gh_tangents);
            if (_tangents.Count == 0)
                return;

            // from here on we can use full threading
            Model model = gh_model.Value;
            List<List<List<Line>>> stream_lines;
            try
            {
                Component_UserStreamLines.solve(model, _tangents, source_lines, dLtol, dAtol, reamining_iteration, out stream_lines);
            }
            catch (Exception e)
            {
                var msg = "Model of iteration #" + DA.Iteration + ": " + e.Message;
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
                return;
            }

            var gh_stream_lines = new Grasshopper.DataTree<GH_Line>();
            var pth0 = DA.ParameterTargetPath(0);
            for (int i = 0; i < stream_lines.Count; i++)
            {
                var path_i = pth0.AppendElement(i);
                for (int j = 0; j < stream_lines[i].Count; j++)
                {
                    var path_ij = path_i.AppendElement(j);
                    for (int k = 0; k < stream_lines[i][j].Count; k++)
                    {
                        gh_stream_lines.Add(new GH_Line(stream_lines[i][j][k]), path_ij);
                    }
                }
            }

            DA.SetData(0, new GH_Model(model));
            DA.SetDataTree(1, gh_stream_lines);
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.QuadariaIcon_UserStreamLines;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{4CD5ADA6-B8AE-4EE7-9909-DE0FF17FCE37}"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.quarternary; }
        }
    }
}
