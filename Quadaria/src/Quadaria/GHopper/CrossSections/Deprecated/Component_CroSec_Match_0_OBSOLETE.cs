/*
 * Placeholder for a retired cross-section matcher. It keeps the GUID, the two inputs and the two
 * outputs so that saved definitions still load. The inputs are the cross section to match, which
 * is required, and an optional list to choose from; the outputs are a cross section and an info
 * string. Its exposure is hidden and obscure, and Hidden = true in the constructor turns off its
 * preview. SolveInstance only posts an error message and never writes either output.
 */
using System;
using Grasshopper.Kernel;
using System.Collections.Generic;

using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;
using Quadaria.CrossSections;
using Quadaria.GHopper.Materials;
using Grasshopper.Kernel.Types;
using System.Linq;
using Quadaria.GHopper.Models;


namespace Quadaria.GHopper.CrossSections.Deprecated
{
    public class Component_CroSec_Match_0_OBSOLETE : GH_Component
    {
        public Component_CroSec_Match_0_OBSOLETE()
            : base("Cross Section Matcher (Quadaria3D)", "CSMatch",
                "Returns for a cross section the best fitting cross section contained in " +
                    "a given list. The matched cross section is equal or better in all mechanical " +
                    "aspects at minimum weight.",
                CategoryName.name(),
                SubCategoryName.crosec())
        {
            Hidden = true;
        }

        /// <summary>
        /// Fixed identifier by which saved definitions locate this component; altering it would
        /// break loading them.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{6CAEC450-D13A-4A63-BBA8-2EE2EF2DB79F}");
        public override GH_Exposure Exposure => GH_Exposure.hidden | GH_Exposure.obscure;
        protected override System.Drawing.Bitmap Icon => Properties.Resources.MatchCrossSection;


        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input 0 is the section to match and has no Optional flag, so it is required.
            pManager.AddParameter(new Param_CrossSection(), "Match Cross section", "MatchCS",
                "Cross section to be matched",
                GH_ParamAccess.item);

            pManager.AddParameter(new Param_CrossSection(), "Cross sections", "CroSecs",
                "List of cross sections to select from.",
                GH_ParamAccess.list);
            // Only the selection list at index 1 is marked optional.
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "Best fitting cross section");
            pManager.Register_StringParam("Info", "Info", "Information regarding the matching procedure.");
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Neither output is set, so downstream components receive no cross section and no info
            // text.
            this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This component does not exist any more. What you see is a dummy-component that does not produce any output.");
        }

    } // class
}
