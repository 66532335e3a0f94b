/*
 * Keeps a hidden Grasshopper component registered under a fixed GUID that does nothing but warn.
 * It still declares the beam, stiffness-vector, family and name inputs and a beam output.
 * SolveInstance reads none of them and never sets the output. So a definition that contains this
 * component loads and shows a warning but passes no data downstream.
 */
using System;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Quadaria.Geometry;
using Quadaria.Elements;
using Quadaria.Nodes;
using Quadaria.Utilities;
using Quadaria.CrossSections;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Results;
using Quadaria.Materials;

namespace Quadaria.CrossSections.Deprecated
{
    // Create a new component by deriving it from Grasshopper.Kernel.GH_Component
    public class Component_Beam_Spring_0_OBSOLETE
      : GH_Component
    {
        /// <summary>
        /// The base call sets the display name, nickname, description, category "Quadaria" and
        /// subcategory "Cross Section".
        /// </summary>
        public Component_Beam_Spring_0_OBSOLETE ()
          : base("Spring-Beam depricated! (quadaria)", "Spring-Beam",
            "Modifies the profile of beams to that of springs.",
            "Quadaria", "Cross Section")
        {
        }

        protected override void RegisterInputParams
          (GH_Component.GH_InputParamManager pManager)
        {
            // Beams arrive with list access, so one solve would see every element on the wire at
            // once.
            pManager.AddParameter(
              new Param_Element(),
              "Beam", "Beam",
              "Beam to modify.",
              GH_ParamAccess.list);
            pManager.AddVectorParameter(
              "C-translation [kN/m]",
              "Ct",
              "Vector of translational spring stiffnesses in local directions.",
              GH_ParamAccess.list);
            // Optional is set by index right after each add, so the indices depend on the
            // registration order above.
            Params.Input[1].Optional = true;
            pManager.AddVectorParameter(
              "C-rotation [kNm/rad]",
              "Cr",
              "Vector of rotational spring stiffnesses about local directions.",
              GH_ParamAccess.list);
            Params.Input[2].Optional = true;
            // An empty string is the default value for the family text input.
            pManager.AddTextParameter(
              "Family name of the spring",
              "Family",
              "Family name of spring.",
              GH_ParamAccess.list,
              "");
            Params.Input[3].Optional = true;
            pManager.AddTextParameter(
              "Name of the spring",
              "Name",
              "The name of the spring can be displayed via ModelView.",
              GH_ParamAccess.list,
              "");
            Params.Input[4].Optional = true;
        }

        protected override void RegisterOutputParams
          (GH_Component.GH_OutputParamManager pManager)
        {
            // This output is registered but never assigned in SolveInstance, so it stays empty.
            pManager.RegisterParam(
              new Param_Element(),
              "Beam", "Beam",
              "Modified beam");
        }

        /// <summary>
        /// No input is read here; raising a warning-level message is the only effect of a solve.
        /// </summary>
        protected override void SolveInstance
          (IGH_DataAccess DA)
        {
            // 'Depricated dummy'

            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                              "This component does not exist any more. " +
                              "What you see is a dummy-component that " +
                              "does not produce any output.");
        }

        public override System.Guid ComponentGuid
        {
            // Grasshopper matches saved components by this GUID, so changing it would stop
            // existing definitions from finding this component.
            get { return new System.Guid("{EF85096F-FA29-4FCC-ACE4-B7E9EAC10511}"); }
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar while files that contain it still
        /// load.
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        protected override System.Drawing.Bitmap Internal_Icon_24x24
        {
            // Supplies the 24x24 icon through the Internal_Icon_24x24 override.
            get { return Properties.Resources.QuadariaIcon_SpringBeam; }
        }

    }
}
