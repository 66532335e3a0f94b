/*
 * Defines the Grasshopper inputs and output for a trapezoid cross section in two ways: as an
 * evaluation unit registered with a UIWidgets manager, and as a hidden standalone component. Both
 * classes hold the same three defaults (10, 5, 5). They read these as values in the cross-section
 * centimetre unit and convert them into the display centimetre unit before using them as input
 * defaults. The component's SolveInstance reads the element ids, the three dimensions, the family
 * and the name through Utils.readCroSecDataFromComponent_deprecated. It then builds a
 * CroSec_Trapezoid, attaches every given id and outputs it, and afterwards adds a warning when the
 * dimensions are degenerate.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using feb;
using Quadaria.GHopper.CrossSections;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Parameters.Hints;
using System.Resources;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Properties;
using Quadaria.Support;
using Quadaria.Utilities;
using Quadaria.Forms;
using Quadaria.GHopper;
using Quadaria.GHopper.Loads;
using Quadaria.Collections;
using Quadaria.GHopper.Materials;

namespace Quadaria.CrossSections.GUI
{
    /// <summary>A Grasshopper component to edit a 'Trapezoid' section type cross section.</summary>
    public class SubComponent_CroSec_Trapezoid
    {
        /// <summary>
        /// Registers the evaluation unit of this sub component together with the units of its input ports.
        /// </summary>
        /// <param name="mngr">Manager to which the evaluation unit gets registered.</param>
        public static void registerEvaluationUnits(UIWidgets.EvaluationUnitManager mngr)
        {
            UnitsConversionFactory CONV = UnitsConversionFactories.Conv();
            UnitConversion cm_conv = CONV.cm();
            UnitConversion cm_convScaled =
              UnitsConversionFactories.CrossConv().cm();
            // The defaults are first taken to base units through the cross-section conversion of
            // CrossConv, then expressed in the display unit of Conv, so the shown defaults follow
            // any difference between the two centimetre conversions.
            double[] default_values_scaled = cm_conv.toUnit(cm_convScaled.toBase(default_values));

            UIWidgets.EvaluationUnit unit = new UIWidgets.EvaluationUnit(name: "Trapezoid"
                  , niceName: "Trapezoid Section"
                  , description:
                      "Creates filled rectangular, trapezoid and triangular cross sections."
                  , icon: null);
            unit.Icon = Properties.Resources.QuadariaIcon_TrapezoidalProfile;

            mngr.RegisterUnit(unit);

            unit.RegisterInputParam(
              new Param_Vector()
              , "local eccentricity " + CONV.cm().unitB
              , "ecce-loc"
              , "Vector of eccentricity in " + CONV.cm().unitB +
                " with respect to beam axis in local beam coordinates."
              , GH_ParamAccess.item);
            // Inputs are addressed by registration order: index 0 is the eccentricity vector, 1
            // the height, 2 the upper width and 3 the lower width, so inserting a parameter shifts
            // every later index.
            unit.Inputs[0].Parameter.Optional = true;

            unit.RegisterInputParam(
              new Param_Number(),
              "Height " + cm_conv.unitB,
              "Height",
              "Height " + cm_conv.unitB + " of cross-section.",
              GH_ParamAccess.item,
              new GH_Number(default_values_scaled[0]));
            unit.Inputs[1].Parameter.Optional = true;

            unit.RegisterInputParam(
              new Param_Number(),
              "Upper Flange Width " + cm_conv.unitB,
              "Upper Width",
              "Width " + cm_conv.unitB + " of upper flange.",
              GH_ParamAccess.item,
              new GH_Number(default_values_scaled[1]));
            unit.Inputs[2].Parameter.Optional = true;

            unit.RegisterInputParam(
              new Param_Number(),
              "Lower Flange Width " + cm_conv.unitB,
              "Lower Width",
              "Width " + cm_conv.unitB + " of lower flange.",
              GH_ParamAccess.item,
              new GH_Number(default_values_scaled[2]));
            unit.Inputs[3].Parameter.Optional = true;
        }
        /// <summary>
        /// Default height, upper width and lower width, in the order of inputs 1 to 3, given in the
        /// unit of CrossConv().cm() and converted before use.
        /// </summary>
        private static double[] default_values = new double[] { 10.0, 5.0, 5.0 };
    }
    /// <summary>
    /// Hidden from the toolbar through Exposure; its ComponentGuid is fixed, so definitions that
    /// contain the component resolve to this class.
    /// </summary>
    public class Component_CroSec_Trapezoid_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the Component_CroSec_Trapezoid_0_OBSOLETE class.
        /// </summary>
        public Component_CroSec_Trapezoid_0_OBSOLETE()
          : base("Trapezoid-Profile (quadaria)", "Trapezoid",
              "Creates filled rectangular, trapezoid and triangular cross sections.",
              "Quadaria", "Cross Section")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            UnitsConversionFactory CONV = UnitsConversionFactories.Conv();
            UnitConversion cm_conv = CONV.cm();
            UnitConversion cm_convScaled =
              UnitsConversionFactories.CrossConv().cm();
            double[] default_values_scaled = cm_conv.toUnit(cm_convScaled.toBase(default_values));

            // The six inputs are registered in a fixed order, and each Params.Input[i] below
            // relies on that order to mark the matching parameter optional.
            pManager.AddTextParameter("Element Identifiers", "ElemIds",
              "List of identifiers of beams to attach cross section to",
              GH_ParamAccess.list, default_beamId);
            Params.Input[0].Optional = true;

            pManager.AddNumberParameter("Height" + cm_conv.unitB, "Height",
              "Height " + cm_conv.unitB + " of cross-section.",
              GH_ParamAccess.item, default_values_scaled[0]);
            Params.Input[1].Optional = true;

            pManager.AddNumberParameter("Upper Flange Width" + cm_conv.unitB,
              "Upper Width", "Width " + cm_conv.unitB + " of upper flange.",
              GH_ParamAccess.item, default_values_scaled[1]);
            Params.Input[2].Optional = true;

            pManager.AddNumberParameter("Lower Flange Width" + cm_conv.unitB,
              "Lower Width", "Width " + cm_conv.unitB + " of lower flange.",
              GH_ParamAccess.item, default_values_scaled[2]);
            Params.Input[3].Optional = true;

            pManager.AddTextParameter("Family name of cross section",
              "Family",
              "Family name of cross section: defines a group of cross sections for cross section optimization.",
              GH_ParamAccess.item, "");
            Params.Input[4].Optional = true;
            pManager.AddTextParameter("Type name of cross section", "Name",
              "The type name serves to identify a cross section uniquely upon selection from a cross section table.",
              GH_ParamAccess.item, "");
            Params.Input[5].Optional = true;
        }
        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void
          RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(),
              "Cross section", "CroSec", "Cross section");
        }
        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
        {
            Utilities.UnitsConversionFactory CONV = UnitsConversionFactories.Conv();
            UnitConversion cm_conv = CONV.cm();
            List<string> ids;
            string family, name;
            double[] d2;
            // Fills the id list, the dimension array d2 and the family and name strings, with
            // default_values handed along for the dimension inputs.
            Utils.readCroSecDataFromComponent_deprecated(
              DA, default_values, out ids, out d2, out family, out name);
            double height_bottom_side = d2[0];
            double width_bottom_flange = d2[1];
            double width_top_flange = d2[2];
            CroSec_Trapezoid crosec = new CroSec_Trapezoid(family, name, "",
              height_bottom_side, width_bottom_flange, width_top_flange);
            // Every identifier is attached to the same single cross section; an empty id list
            // leaves it attached to no element by this loop.
            foreach (string id in ids)
                crosec.AddElemId(id);
            // The output is set before the checks below, so a warning never stops the cross
            // section from being emitted.
            DA.SetData(0, new GH_CrossSection((Quadaria.CrossSections.CroSec)crosec));

            {
                string message = "";
                var level = GH_RuntimeMessageLevel.Remark;
                // Height is checked first, so with height 0 and both widths 0 only the height
                // warning appears; a single zero width, such as upper 0 and lower 5 for a
                // triangle, raises nothing.
                if (height_bottom_side <= 0)
                {
                    message = "Height of profile is <= 0" + cm_conv.unitB + ".";
                    level = GH_RuntimeMessageLevel.Warning;
                }
                else if (width_bottom_flange <= 0 && width_top_flange <= 0)
                {
                    message = "Upper and lower width are zero.";
                    level = GH_RuntimeMessageLevel.Warning;
                }
                // An empty message means no check failed, and the Remark level set above is then
                // never used.
                if (message != "")
                    AddRuntimeMessage(
                      level, message + " May cause errors in exported models.");
            }
        }

        /// <summary>
        /// Default for the element identifier list input.
        /// </summary>
        private static string default_beamId = "";
        private static double[] default_values = new double[] { 10.0, 5.0, 5.0 };
        public override Guid ComponentGuid
        {
            get { return new Guid("{567C9F9D-ADFF-40D1-BF20-8F76316BE1A9}"); }
        }
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.QuadariaIcon_TrapezoidalProfile;
            }
        }
    }
}
