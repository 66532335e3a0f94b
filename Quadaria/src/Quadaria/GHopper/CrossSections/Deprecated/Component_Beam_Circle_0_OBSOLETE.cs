/*
 * Placeholder for a removed circular-beam component. Its GUID, inputs and output stay registered
 * so definitions that reference it can still be opened. The component is hidden from the toolbar.
 * Solving only reports an error and leaves the Beam output empty.
 */
using Grasshopper;
using Grasshopper.Kernel;

using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.CrossSections;
using Quadaria.Materials;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Results;
using Quadaria.Models;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Utilities;


using System;
using System.Linq;
using System.Drawing;
using Grasshopper.Kernel.Types;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
    public class Component_Beam_Circle_0_OBSOLETE : GH_Component
    {

        #region fields

        /// <summary>
        /// Centimetre defaults for input 1 (diameter) and input 2 (wall thickness).
        /// </summary>
        static double[] default_values = { 10.0, 0.4 };

        #endregion

        #region constructor

        public Component_Beam_Circle_0_OBSOLETE()
          : base("Circular Beam deprecated! (Quadaria3D)",
                 "O-Beam",
                 "Modifies the profile of beams.",
                 CategoryName.name(),
                 SubCategoryName.crosec())
        { }
        #endregion

        #region properties

        /// <summary>
        /// Must stay unchanged for saved definitions to find this type.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{0FCD449B-83CA-4803-88C4-66EBA3309FC9}"); }
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Internal_Icon_24x24
        {
            get { return Quadaria.Properties.Resources.CircularProfileBeam; }
        }
        #endregion

        #region IO

        /// <summary>
        /// Five list inputs. Indices 1 to 4 are marked optional immediately after registration, so
        /// Params.Input[n] always names the parameter just added.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Element(), "Beam", "Beam", "beam to modify.", GH_ParamAccess.list);
            pManager.AddNumberParameter("Diameter[cm]", "Diameter", "Diameter [cm] of cross section.", GH_ParamAccess.list, default_values[0]);
            Params.Input[1].Optional = true;
            pManager.AddNumberParameter("Wall thickness[cm]", "Thickness", "Wall thickness [cm] if >0.", GH_ParamAccess.list, default_values[1]);
            Params.Input[2].Optional = true;
            pManager.AddTextParameter("Family Name of Cross-section", "Family", "Family name of cross-section: defines a group of cross-sections for cross section optimization.", GH_ParamAccess.list, string.Empty);
            Params.Input[3].Optional = true;
            pManager.AddTextParameter("Name of Cross-section", "Name", "The name serves to identify a cross-section uniquely upon selection from a cross section table.", GH_ParamAccess.list, string.Empty);
            Params.Input[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Kept for the parameter layout only; nothing is ever written to it.
            pManager.RegisterParam(new Param_Element(), "Beam", "Beam", "Modified beam");
        }

        #endregion

        #region inherited methods

        /// <summary>
        /// Reads no inputs and sets no data; the error message is the component's only effect.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This component does not exist any more. What you see is a dummy-component that does not produce any output.");

        }

        #endregion
    }
}
