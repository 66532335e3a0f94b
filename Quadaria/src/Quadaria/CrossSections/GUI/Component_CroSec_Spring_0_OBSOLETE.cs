/*
 * Turns user-given spring stiffnesses into a spring cross section and tags it with element
 * identifiers. SolveInstance reads two optional vectors, converts them from the displayed units to
 * base units and packs them into six stiffness values. It then builds a CroSec_Spring with the
 * family and name texts and adds each identifier to it. The same unit-conversion factory supplies
 * both the unit labels shown in the parameter names and the scaling applied to the values.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Quadaria.GUI;
using Quadaria.Geometry;
using Quadaria.Elements;
using Quadaria.Nodes;
using Quadaria.CrossSections;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Results;

namespace Quadaria.CrossSections.GUI
{
    // Create a new component by deriving it from Grasshopper.Kernel.GH_Component
    public class Component_CroSec_Spring_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Serves as the default for the identifier input and as the fallback identifier in
        /// SolveInstance when no list is read.
        /// </summary>
        private static string default_beamId = "";

        public Component_CroSec_Spring_0_OBSOLETE()
            : base(
                "Spring-Cross section (quadaria)",
                "Spring-CroSec",
                "Defines spring stiffness of an element.",
                "Quadaria",
                "Cross Section")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Here the conversions only provide unit labels (unitB) for parameter names and
            // descriptions; no values are converted at registration.
            Utilities.UnitsConversionFactory ucFactory = Utilities.UnitsConversionFactories.Conv();
            Utilities.UnitConversion kN_m = ucFactory.kN_m();
            Utilities.UnitConversion kNm_rad = ucFactory.kNm_rad();

            // Identifiers use list access, so a single cross section can be attached to many
            // elements.
            pManager.AddTextParameter(
                    "Element Identifiers",
                    "ElemIds",
                    "List of identifiers of beams to attach spring property to.",
                    GH_ParamAccess.list,
                    Component_CroSec_Spring_0_OBSOLETE.default_beamId);
            Params.Input[0].Optional = true;
            // Item access means each solve takes one translational vector; the unit label is
            // appended directly to the parameter name.
            pManager.AddVectorParameter(
                    "C-translation" + kN_m.unitB,
                    "Ct",
                    "Vector of translational spring stiffnesses " + kN_m.unitB + " in local directions.",
                    GH_ParamAccess.item);
            Params.Input[1].Optional = true;
            pManager.AddVectorParameter(
                    "C-rotation" + kNm_rad.unitB,
                    "Cr",
                    "Vector of rotational spring stiffnesses " + kNm_rad.unitB + " about local directions.",
                    GH_ParamAccess.item);
            Params.Input[2].Optional = true;
            pManager.AddTextParameter(
                    "Family name of the spring",
                    "Family",
                    "Family name of spring.",
                    GH_ParamAccess.item,
                    "");
            Params.Input[3].Optional = true;
            pManager.AddTextParameter(
                    "Name of the spring",
                    "Name",
                    "The name of the spring can be displayed via ModelView.",
                    GH_ParamAccess.item,
                    "");
            Params.Input[4].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
                    new Param_CrossSection(),
                    "Cross section",
                    "CroSec",
                    "Cross section");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            Utilities.UnitsConversionFactory ucFactory = Utilities.UnitsConversionFactories.Conv();
            Utilities.UnitConversion kN_m = ucFactory.kN_m();
            Utilities.UnitConversion kNm_rad = ucFactory.kNm_rad();

            // When GetDataList returns false, one entry with the default identifier is added, so
            // AddElemId still runs once.
            List<GH_String> GH_ElemIds = new List<GH_String>();
            if (!DA.GetDataList(0, GH_ElemIds))
            {
                GH_ElemIds.Add(new GH_String(Component_CroSec_Spring_0_OBSOLETE.default_beamId));
            }

            // The zero vector is the starting value, so a missing optional input leads to zero
            // translational stiffness.
            GH_Vector GH_translation = new GH_Vector(new Vector3d(0, 0, 0));
            DA.GetData(1, ref GH_translation);
            // toBase scales the vector from the input unit to the base unit the cross section
            // stores.
            Vector3d disp_vec = (kN_m.toBase((GH_translation).Value));

            GH_Vector GH_rotation = new GH_Vector(new Vector3d(0, 0, 0));
            DA.GetData(2, ref GH_rotation);
            Vector3d rot_vec = (kNm_rad.toBase((GH_rotation).Value));

            GH_String GH_springFamily = new GH_String("");
            DA.GetData(3, ref GH_springFamily);
            GH_String GH_springName = new GH_String("");
            DA.GetData(4, ref GH_springName);

            // The order is translations along local x, y, z, then rotations about them. For
            // example, Ct=(10,0,0) and Cr=(0,0,5) with a conversion factor of 1 give
            // {10,0,0,0,0,5}.
            double[] stiff = { disp_vec.X,
                               disp_vec.Y,
                               disp_vec.Z,
                               rot_vec.X,
                               rot_vec.Y,
                               rot_vec.Z };

            // Family and name are passed as given; an unset family or name stays an empty string.
            CroSec_Spring cs = new CroSec_Spring(GH_springFamily.Value, GH_springName.Value, "", stiff);

            // Every identifier read is added in input order; this loop does not filter duplicates
            // or empty strings.
            foreach (GH_String GHi_String in GH_ElemIds)
                cs.AddElemId(GHi_String.Value);

            // The cross section is wrapped in GH_CrossSection so it can travel on a
            // Param_CrossSection wire.
            DA.SetData(0, new GH_CrossSection(cs));
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // The getter returns a shared project resource bitmap for the component's toolbar
                // and canvas icon.
                return Properties.Resources.QuadariaIcon_SpringProfile;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override System.Guid ComponentGuid
        {
            // Saved definitions refer to the component by this GUID, so it must stay fixed.
            get { return new System.Guid("{6ACD1C34-7D4A-4482-AA35-CB7731A0CA69}"); }
        }

        /// <summary>
        /// Hidden exposure removes the component from the toolbar while keeping it loadable from
        /// files.
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
    }
}
