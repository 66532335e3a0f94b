/*
 * Placeholder for a removed box-beam component. It keeps its GUID and input layout, so saved
 * definitions that contain it still resolve to a matching type. Hidden exposure keeps it off the
 * toolbar. SolveInstance only raises an error and never sets output data, so the Beam output
 * always stays empty.
 */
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
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Elements;


using System;
using System.Linq;
using System.Drawing;
using Grasshopper.Kernel.Types;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
    /// <summary>
    /// Box-shaped beam section.
    /// </summary>
    public class Component_Beam_Box_0_OBSOLETE : GH_Component
    {

        #region fields

        /// <summary>
        /// Defaults in centimetres, in the order of inputs 1 to 6: height, upper and lower flange
        /// width, upper and lower flange thickness, side-wall thickness.
        /// </summary>
        static double[] default_values = { 10.0, 5.0, 5.0, 0.4, 0.4, 0.4 };

        #endregion

        #region constructor

        public Component_Beam_Box_0_OBSOLETE()
          : base("Box-Beam deprecated! (Quadaria3D)",
                 "[]-Beam",
                 "Modifies the profile of beams.",
                 CategoryName.name(),
                 SubCategoryName.crosec())
        { }

        #endregion

        #region properties

        /// <summary>
        /// Grasshopper matches saved components by this GUID, so changing it breaks loading of
        /// existing definitions.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{1EF0DA5B-FF2D-40B6-80BF-DBE9D3BC92C4}"); }
        }
        /// <summary>
        /// hidden keeps the component out of the ribbon while still letting it be instantiated from
        /// files.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Internal_Icon_24x24
        {
            get { return Quadaria.Properties.Resources.BoxProfileBeam; }
        }

        #endregion

        #region IO

        /// <summary>
        /// Nine list inputs. Every input except Beam (index 0) is made optional right after it is
        /// added, since each Params.Input index points at the parameter registered just before.
        /// Family and Name default to empty text.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Element(), "Beam", "Beam", "beam to modify.", GH_ParamAccess.list);
            pManager.AddNumberParameter("Height[cm]", "Height", "Height [cm] of cross-section.", GH_ParamAccess.list, default_values[0]);
            Params.Input[1].Optional = true;
            pManager.AddNumberParameter("Upper Flange Width[cm]", "Upper Width", "Width [cm] of upper flange if >0.", GH_ParamAccess.list, default_values[1]);
            Params.Input[2].Optional = true;
            pManager.AddNumberParameter("Lower Flange Width[cm]", "Lower Width", "Width [cm] of lower flange if >0.", GH_ParamAccess.list, default_values[2]);
            Params.Input[3].Optional = true;
            pManager.AddNumberParameter("Upper Flange Thickness[cm]", "Upper Thick", "Thickness [cm] of upper flange if >0.", GH_ParamAccess.list, default_values[3]);
            Params.Input[4].Optional = true;
            pManager.AddNumberParameter("Lower Flange Thickness[cm]", "Lower Thick", "Thickness [cm] of lower flange if >0.", GH_ParamAccess.list, default_values[4]);
            Params.Input[5].Optional = true;
            pManager.AddNumberParameter("Sidewalls Thickness[cm]", "SWall Thick", "Thickness [cm] of side-walls if >0.", GH_ParamAccess.list, default_values[5]);
            Params.Input[6].Optional = true;
            pManager.AddTextParameter("Family Name of Cross-section", "Family", "Family name of cross-section: defines a group of cross sections for cross-section optimization.", GH_ParamAccess.list, string.Empty);
            Params.Input[7].Optional = true;
            pManager.AddTextParameter("Name of cross-section", "Name", "The name serves to identify a cross section uniquely upon selection from a cross-section table.", GH_ParamAccess.list, string.Empty);
            Params.Input[8].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Registered only to keep the parameter layout; SolveInstance never writes to it.
            pManager.RegisterParam(new Param_Element(), "Beam", "Beam", "Modified beam");
        }
        #endregion

        #region inherited methods

        /// <summary>
        /// No data is read and nothing is assigned, so downstream components receive no beam.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This component does not exist any more. What you see is a dummy-component that does not produce any output.");
        }

        #endregion

    }
}
