/*
 * Deprecated model-assembly component, kept so that definitions which still contain it can load
 * and report their state. It registers the earlier inputs (points, shells, supports, loads and a
 * limit distance) and outputs (model, info, mass). SolveInstance reads none of them; it only
 * raises an error telling the user to switch to the newer component, so no output is ever set. The
 * hidden exposure keeps it off the toolbar, while the fixed GUID lets saved files find it.
 */
using System;

using Grasshopper.Kernel;

using Rhino.Geometry;
using Quadaria.Elements;
using Quadaria.Utilities;
using Grasshopper.Kernel.Types;
using Quadaria.Materials;
using Quadaria.Supports;


namespace Quadaria.Models.Deprecated
{
    public class Component_Assemble_1_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Default for the LDist input; per its description, a negative value turns off the
        /// coincident-point tests.
        /// </summary>
        static double default_limit_dist = 0.005;

        public Component_Assemble_1_OBSOLETE()
            : base("Assemble Model (quadaria)", "Assemble", "Creates a structural model from given entities.", "Quadaria", "Model")
        { }

        /// <summary>
        /// Adds msg to the component as an error-level runtime message.
        /// </summary>
        protected void issueError(string msg)
        {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddPointParameter("Point", "Pt", "Input nodes of the model that may be connected by beams. May contain duplicate points." +
              " In case of elements whose nodes are given by coordinates the node to which they connect is then random however.", GH_ParamAccess.list);
            pManager.AddGenericParameter("Shell", "Shell", "Input beams/shells of the model", GH_ParamAccess.list);
            pManager.AddParameter(new Supports.Param_Support(), "Support", "Support", "input supports", GH_ParamAccess.list);
            pManager.AddGenericParameter("Load", "Load", "input loads", GH_ParamAccess.list);
            pManager.AddNumberParameter("LDist", "LDist", "Limit Distance for coincident points (for point-loads, supports given with coordinates)." +
              "If negative no tests for coincident points are conducted.", GH_ParamAccess.item, default_limit_dist);

            // All five inputs are optional, so Grasshopper runs SolveInstance even when nothing is
            // connected and the error below is always shown.
            Params.Input[0].Optional = true;
            Params.Input[1].Optional = true;
            Params.Input[2].Optional = true;
            Params.Input[3].Optional = true;
            Params.Input[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Model(), "Model", "Model", "Model based on inputs");
            pManager.Register_StringParam("Info", "Info", "information regarding the assembly of the model");
            pManager.Register_DoubleParam("Mass", "Mass", "Mass of structure in [kg]");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Outputs are left unset; the error level marks the component red on the canvas.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
        }

        protected override System.Drawing.Bitmap Internal_Icon_24x24
        {
            get { return Properties.Resources.FEModul; }
        }

        public override Guid ComponentGuid
        {
            // This GUID must stay the same so that saved definitions referencing the component
            // still resolve to it.
            get { return new Guid("{44246B50-6122-4900-84B9-764B6372E8EF}"); }
        }

        public override GH_Exposure Exposure
        {
            // Hidden exposure removes the component from the toolbar.
            get { return GH_Exposure.hidden; }
        }
    }

}
