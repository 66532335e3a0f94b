using System;
using System.Drawing;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.GHopper.Utilities;
using Quadaria.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
    /// <summary>
    /// This class provides an implementation for the deprecated "Modify Shell CroSec" component.
    /// </summary>
    public class Component_CroSec_ShellModify_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the Component_CroSec_ShellModify_0_OBSOLETE class.
        /// </summary>
        public Component_CroSec_ShellModify_0_OBSOLETE()
            : base("Modify Shell Cross Section (Quadaria3D)", "ModifyShellCroSec", 
                 "Modifies the properties of a given shell cross section on the fly. " +
                 "If no cross section is given it modifies cross sections defined via cross section name when the model is assembled. " +
                 "Regular expressions (they start with '&') can be used to specify more than one cross section to be modified.", 
                 CategoryName.name(), SubCategoryName.crosec())
        {            
        }
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Saved definitions find this component by this ID, so changing it would stop existing
            // files from loading it.
            get { return new Guid("{C1B719D2-172F-415F-A66F-0046861FAEFF}"); }
        }

        #region removal_candidate
        /// <summary>
        /// Hidden exposure keeps the component off the toolbar while files that already contain it
        /// still open.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }
        #endregion

        /// <summary>
        /// Read icons from resource.
        /// </summary>
        protected override Bitmap Icon
        {
            get
            {
                return Quadaria.Properties.Resources.ModifyShellCrossSection;
            }
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Units are resolved here so that the height input's label shows the same unit suffix
            // that SolveInstance converts from.
            UnitConversion uc = UnitsConversionFactory.Conv().cm();
            // General inputs:
            pManager.AddParameter(
                new Param_CrossSection(),
                "CroSec",
                "CroSec",
                "Cross section of a shell to modify.",
                GH_ParamAccess.item);
            // Every input is optional, so any subset of properties can be overridden and the rest
            // stay as they were.
            Params.Input[0].Optional = true;
            pManager.AddTextParameter("Type name of cross section", "Name",
                "The Type name serves to identify a cross section uniquely upon" +
                " selection from a cross section table.", GH_ParamAccess.item);
            Params.Input[1].Optional = true;
            pManager.AddTextParameter("Family name of cross section", "Family",
                "Family name of cross section: defines a group of cross sections for cross section optimization.",
                GH_ParamAccess.item);
            Params.Input[2].Optional = true;
            pManager.AddTextParameter( 
                "Elem Ids", "Elem Ids", "List of identifier of elements to attach cross section to.", 
                GH_ParamAccess.list);
            Params.Input[3].Optional = true;
            pManager.AddNumberParameter(
                "Heights" + uc.unitB, "Heights",
                "List of heights " + uc.unitB +
                " of the cross-section given in centimeter if >0. " +
                "The items in the list act on the corresponding faces of the mesh." +
                " The last height is used as the default in case that there are " +
                "less list entries than mesh faces.",
                GH_ParamAccess.list);
            Params.Input[4].Optional = true;
        }
        
        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
                new Param_CrossSection(), "Cross section", "CroSec",
                "Modified cross section or cross section modifier.");
        }
        
        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // parse inputs
            UnitConversion uc = UnitsConversionFactory.Conv().cm();

            // Without a cross-section input, a blank shell modifier is the starting point, to be
            // matched by name when the model is assembled.
            GH_CrossSection _gh_cs = null;
            if (!DA.GetData(0, ref _gh_cs))
            {
                _gh_cs = new GH_CrossSection(new CroSec_ShellModifier());
            }
            // The input is cloned before any change, so the upstream cross section is never
            // changed in place; if the cast yields null, nothing is output.
            var cs = _gh_cs.Value?.Clone();
            if (cs == null) return;

            GH_String tmpGH_Str = null;
            if (DA.GetData(1, ref tmpGH_Str))
            {
                cs.name = tmpGH_Str.Value;
            }
            if (DA.GetData(2, ref tmpGH_Str))
            {
                cs.family = tmpGH_Str.Value;
            }

            List<GH_String> gh_elemids = new List<GH_String>();
            if (DA.GetDataList(3, gh_elemids))
            {
                // The element-id list is cloned before it is cleared, so clearing cannot empty a
                // list the source cross section still holds.
                cs.cloneElemIds();
                // Given ids replace the old list rather than extend it; ids are added in input
                // order.
                cs.clearElemIds();
                foreach (var tmpGHStr in gh_elemids)
                    { cs.AddElemId(tmpGHStr.Value); }
            }

            List<double> heights = new List<double>();
            if (DA.GetDataList(4, heights))
            {
                // Input is in centimetres; toBase converts the heights to the model's base length
                // before they are applied to the faces.
                cs.modifyHeights(uc.toBase(heights));
            }
            
            // set results
            DA.SetData(0, new GH_CrossSection(cs));
            return;
        }
    }
}
