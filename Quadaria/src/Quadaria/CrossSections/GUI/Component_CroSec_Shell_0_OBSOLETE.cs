/*
 * A hidden Grasshopper component that builds one shell cross section. It reads element
 * identifiers, a list of heights entered in the centimetre unit shown in the labels, a family name
 * and a name. The heights are converted to base units and passed with the names to CroSec_Shell.
 * Each identifier is then attached, and the section is output.
 */
namespace Quadaria.CrossSections.GUI
{
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Parameters;
    using Grasshopper.Kernel.Types;
    using Quadaria.CrossSections.Deprecated;
    using Quadaria.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    public class Component_CroSec_Shell_0_OBSOLETE : GH_Component
    {
        private static string default_elemId = "";
        private static double default_height = 1.0;

        public Component_CroSec_Shell_0_OBSOLETE() : base("Shell Cross Section (quadaria)", "ShellCroSec", "Creates cross sections for shells.", "Quadaria", "Cross Section")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The centimetre conversion supplies the unit string that is placed in the heights
            // labels.
            UnitsConversionFactory factory = UnitsConversionFactories.Conv();
            UnitConversion conversion = factory.cm();
            UnitsConversionFactory factory2 = UnitsConversionFactories.CrossConv();
            factory2.cm();
            pManager.AddTextParameter("Element Identifiers", "ElemIds", "List of identifiers of shells to attach cross section to", GH_ParamAccess.list, default_elemId);
            base.Params.Input[0].Optional = true;
            // Defaults to a single height of 1.0, expressed in the displayed unit.
            pManager.AddNumberParameter("Heights" + conversion.unitB, "Heights", "List of heights" + conversion.unitB + " of the cross section. The list of heights will be mapped on the list of faces.", GH_ParamAccess.list, default_height);
            base.Params.Input[1].Optional = true;
            pManager.AddTextParameter("Family name of cross section", "Family", "Family name of cross section: defines a group of cross sections for cross section optimization.", GH_ParamAccess.item, "");
            base.Params.Input[2].Optional = true;
            pManager.AddTextParameter("Name of cross section", "Name", "The name serves to identify a cross section uniquely upon selection from a list of cross sections.", GH_ParamAccess.item, "");
            base.Params.Input[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "Cross section");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The same centimetre conversion as in the labels, so input values are read in the
            // unit the user sees.
            UnitsConversionFactory factory = UnitsConversionFactories.Conv();
            UnitConversion conversion = factory.cm();
            List<GH_String> target = new List<GH_String>();
            List<double> heights = new List<double>();
            GH_String str = new GH_String("");
            GH_String str2 = new GH_String("");
            if (!DA.GetDataList<GH_String>(0, target))
            {
                // With no identifiers connected, the shell gets one empty identifier.
                target.Add(new GH_String(default_elemId));
            }
            List<string> values = FromGH.Values(target);
            if (!DA.GetDataList<double>(1, heights))
            {
                heights.Add(default_height);
            }
            // Converts the entered heights from the displayed unit to base units before the
            // section is built.
            heights = conversion.toBase(heights);
            // Family and name stay empty strings when their inputs give nothing.
            DA.GetData<GH_String>(2, ref str);
            DA.GetData<GH_String>(3, ref str2);
            CroSec_Shell shell = new CroSec_Shell(str.Value, str2.Value, "", heights);
            foreach (string str3 in values)
            {
                // Every identifier, including empty ones, is attached to the same shell section.
                shell.AddElemId(str3);
            }
            DA.SetData(0, new GH_CrossSection(shell));
        }

        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("{D105177A-3B04-49D5-B25E-45F3FD55B71B}");
            }
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Quadaria.Properties.Resources.QuadariaIcon_ShellCrossSection;
            }
        }
    }
}
