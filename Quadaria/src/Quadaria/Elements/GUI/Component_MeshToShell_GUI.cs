/*
 * Turns meshes into shell elements through Component_MeshToShell.solve. Points are optional.
 * Meshes are required, and without them the component outputs nothing. The limit distance is
 * converted from the display length unit to base units. The identifiers fall back to one default
 * entry and are then passed, with the mesh count, to Utils.blowUp. All Grasshopper wrappers are
 * unwrapped before solving. The node positions, shells and info text are written to outputs 0, 1
 * and 2 in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using System.Drawing;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Parameters.Hints;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;
using Quadaria.Loads;
using Quadaria.Elements;
using GH_IO.Serialization;

namespace Quadaria.Elements.GUI
{
    public class Component_MeshToShell_GUI : GH_Component
    {
        /// <summary>
        /// Default coincidence tolerance in base units. If the LDist input yields nothing, it is
        /// used without conversion.
        /// </summary>
        static double default_limit_dist = 0.005;
        /// <summary>
        /// Fallback shell identifier, added as the single entry when the Id input delivers no list.
        /// </summary>
        static string default_id = "";

        /// <summary>
        /// Initializes a new instance of the Component_MeshToShell_GUI class.
        /// </summary>
        public Component_MeshToShell_GUI()
            :base("Mesh to Shell (quadaria)",  // name
              "MeshToShell",  // nickname
              "Geometry is assumed to be given in " +
                    Quadaria.Utilities.UnitsConversionFactories.Conv().m().unitB + ". " +
              "Creates shells with default properties from given meshes. Mesh edges that " +
              "meet at a common point are thus connected with each other. Quadaria assumes input to be in meter.",  //description
              "Quadaria", // category
              "Model")  //subcategory
        { Hidden = true;  }

        /// <summary>
        /// Registers the components input ports.
        /// </summary>
        /// <param name="pManager"></param>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The length conversion is used here only for the unit label in the LDist description.
            UnitsConversionFactory conv = UnitsConversionFactories.Conv();
            UnitConversion m = conv.m();

            pManager.AddPointParameter(
                "Point", "Pt",
                "These points will be inserted at the beginning of the graphs node-list. " +
                "This makes it easy to reference them by index.",
                GH_ParamAccess.list);

            pManager.AddMeshParameter(
                "Mesh", "Mesh",
                "These meshes will be connected if their vertices meet.",
                GH_ParamAccess.list);

            pManager.AddNumberParameter(
                "LDist", "LDist", 
                "Limit distance " + m.unitB + " for coincident points.",
                GH_ParamAccess.item,
                default_limit_dist);

            pManager.AddTextParameter(
                "Identifier", "Id",
                "Identifier of the shells in the model. Need not be unique.",
                GH_ParamAccess.list,
                default_id);

            // Inputs 0, 2 and 3 may stay unconnected; the mesh list (index 1) is the only required
            // input.
            pManager[0].Optional = true;
            pManager[2].Optional = true;
            pManager[3].Optional = true;
        }

        /// <summary>
        /// Registers the components output ports.
        /// </summary>
        /// <param name="pManager"></param>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // Registration order fixes the output indices that SolveInstance writes to: 0 points,
            // 1 shells, 2 info.
            pManager.Register_PointParam("Point", "Pt", "Nodes of the model");
            pManager.RegisterParam(
                new Param_Element(),
                "Element", "Elem",
                "Shell with default properties");
            pManager.Register_StringParam(
                "Info", "Info",
                "Information regarding the conversion of meshes to shells");
        }

        /// <summary>
        /// Contains the method that actually does the work.
        /// </summary>
        /// <param name="DA"></param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            UnitsConversionFactory conv = UnitsConversionFactories.Conv();
            UnitConversion m = conv.m();

            // read mesh ==============
            List<GH_Mesh> in_mshs = new List<GH_Mesh>();
            List<GH_Point> pts = new List<GH_Point>();
            List<GH_String> ids = new List<GH_String>();

            // read limit distance :
            double limit_dist = default_limit_dist;
            // If LDist yields a value, it is converted from the display unit to base units. For
            // example, an input of 5 in a millimetre display would become 0.005 in metres.
            if (DA.GetData(2, ref limit_dist))
                limit_dist = m.toBase(limit_dist);

            // With no mesh data or an empty mesh list, the method returns early and all outputs
            // stay empty.
            if (!DA.GetDataList(1, in_mshs))
                return;
            if (in_mshs == null || in_mshs.Count == 0)
                return;

            DA.GetDataList(0, pts);
            // A missing identifier list is replaced by one default identifier, so the list is
            // never empty when it reaches blowUp.
            if (!DA.GetDataList(3, ids))
                ids.Add(new GH_String(default_id));
            // cloning ids ::::
            Utils<GH_String>.blowUp(ids, in_mshs.Count);

            List<Mesh> msh = FromGH.Values(in_mshs);
            List<Point3d> node_pos = FromGH.Values(pts);
            List<string> shell_ids = FromGH.Values(ids);

            // ------------------ now solve the problem ---

            List<Point3d> new_node_pos;
            List<GrassShell> shells;
            string info_msg;

            // The given points go first, per the Pt input description. The shell identifiers are
            // read after blowUp.
            Component_MeshToShell.solve(
                node_pos, msh, limit_dist, shell_ids,
                out new_node_pos, out shells, out info_msg);

            // Each result is wrapped back into Grasshopper types in the order the outputs were
            // registered.
            DA.SetDataList(0, ToGH.Values(new_node_pos));
            DA.SetDataList(1, ToGH.Values(shells));
            DA.SetData(2, new GH_String(info_msg));
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        { get { return Quadaria.Properties.Resources.QuadariaIcon_MeshToShell; } }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        { get { return new Guid("{9A661AF6-AA8F-4D17-BFDF-7000BBC3A803}"); } }


        /// <summary>
        /// Exposure in the Component tab.
        /// </summary>
        public override GH_Exposure Exposure
        { get { return GH_Exposure.secondary; } }
    }
}
