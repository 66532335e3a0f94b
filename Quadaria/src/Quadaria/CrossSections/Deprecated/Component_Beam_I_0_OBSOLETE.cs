/*
 * Keeps an I-beam cross-section component loadable while it does no work. It registers a beam
 * list, six optional dimension lists in centimetres, optional family and name texts, and one beam
 * output. SolveInstance only raises an error message and never sets the output. A fixed
 * ComponentGuid lets stored definitions find it, and hidden exposure keeps it off the toolbar.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria.Elements;

namespace Quadaria.CrossSections.Deprecated
{
    public class Component_Beam_I_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Defaults are indexed by input order: 0 height, 1 upper flange width, 2 lower flange
        /// width, 3 upper flange thickness, 4 lower flange thickness, 5 web thickness. Reordering
        /// this array changes which default each input receives.
        /// </summary>
        static double[] default_values = { 9.6, 10,
            10, 0.8, 0.8, 0.5 };

        public Component_Beam_I_0_OBSOLETE()
            : base("I-Beam depricated! (quadaria)", "I-Beam", "Modifies the profile of beams.", "Quadaria", "Cross Section")
        { }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Element(), "Beam", "Beam", "beam to modify.", GH_ParamAccess.list);
            pManager.AddNumberParameter("Height[cm]", "Height", "Height [cm] of cross-section.", GH_ParamAccess.list, default_values[0]);
            // Params.Input indices follow registration order, so index 1 is the height list just
            // added. Inserting a parameter earlier would make these Optional flags land on the
            // wrong inputs.
            Params.Input[1].Optional = true;
            pManager.AddNumberParameter("Upper Flange Width[cm]", "Upper Width", "Width [cm] of upper flange if >0.", GH_ParamAccess.list, default_values[1]);
            Params.Input[2].Optional = true;
            pManager.AddNumberParameter("Lower Flange Width[cm]", "Lower Width", "Width [cm] of lower flange if >0.", GH_ParamAccess.list, default_values[2]);
            Params.Input[3].Optional = true;
            pManager.AddNumberParameter("Upper Flange Thickness[cm]", "Upper Thick", "Thickness [cm] of upper flange if >0.", GH_ParamAccess.list, default_values[3]);
            Params.Input[4].Optional = true;
            pManager.AddNumberParameter("Lower Flange Thickness[cm]", "Lower Thick", "Thickness [cm] of lower flange if >0.", GH_ParamAccess.list, default_values[4]);
            Params.Input[5].Optional = true;
            pManager.AddNumberParameter("Web Thickness[cm]", "Web Thick", "Thickness [cm] of web if >0.", GH_ParamAccess.list, default_values[5]);
            Params.Input[6].Optional = true;
            pManager.AddTextParameter("Family name of cross section", "Family", "Family name of cross section: defines a group of cross sections for cross section optimization.", GH_ParamAccess.list, "");
            Params.Input[7].Optional = true;
            pManager.AddTextParameter("Name of cross section", "Name", "The name serves to identify a cross section uniquely upon selection from a cross section table.", GH_ParamAccess.list, "");
            Params.Input[8].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Element(), "Beam", "Beam", "Modified beam");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // No data is assigned to the Beam output, so downstream components receive nothing
            // from this component.
            this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This component does not exist any more. What you see is a dummy-component that does not produce any output.");
        }
        public override Guid ComponentGuid
        {
            // Grasshopper matches saved components by this Guid, so changing it would stop
            // existing definitions from finding this component.
            get { return new Guid("{E4F43B0D-5C03-4AAA-B674-F222A352031C}"); }
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden exposure removes the component from the toolbar while documents that
                // already contain it still load.
                return GH_Exposure.hidden;
            }
        }

        protected override System.Drawing.Bitmap Internal_Icon_24x24
        {
            get
            {
                return Properties.Resources.QuadariaIcon_IProfileBeam;
            }
        }
    }
}
