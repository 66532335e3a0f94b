/*
 * Exposes a box-shaped hollow cross section to Grasshopper in two ways. One is a static routine
 * that adds an evaluation unit, with an eccentricity vector and seven optional dimension inputs,
 * to a manager. The other is a hidden component that reads element ids, the seven dimensions, a
 * family and a name, builds a CroSec_Box and outputs it. It then checks the dimensions and raises
 * one warning or error. Both paths convert the same seven defaults in the same two steps, and
 * later code reads inputs and values only by their index, so the registration order is binding.
 */
namespace Quadaria.CrossSections.GUI
{
    using Quadaria.CrossSections;
    using Quadaria.Geometry;
    using Quadaria.GHopper.CrossSections;
    using Quadaria.Utilities;
    using System;
    using System.Collections.Generic;
    using UIWidgets = Quadaria.Utilities.UIWidgets;

    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Parameters;
    using Grasshopper.Kernel.Types;

    /// <summary>
    /// Holds only the static registration routine and its defaults, so it is never instantiated for
    /// its work.
    /// </summary>
    public class SubComponent_CroSec_Box
    {
        /// Function called by EvaluationUnits under Params->Implementation that are implementations
        /// of the [] - Profile Box Section ans uses the special case Param_CrossSection.registerEvaluationUnits
        /// interface function.
        /// 
        /// <param name="mngr">The static EvaluationUnitManager that is used by UI and is keeping track of
        /// all the evaluation units.</param>
        public static void registerEvaluationUnits (UIWidgets.EvaluationUnitManager mngr)
        {
            // The general factory supplies the display unit label and the final conversion; the
            // cross-section factory supplies the first conversion step for the defaults.
            UnitsConversionFactory cvf = UnitsConversionFactories.Conv();
            UnitConversion cvFromCm = cvf.cm();
            UnitsConversionFactory crossCvf = UnitsConversionFactories.CrossConv();
            UnitConversion crossCvToCm = crossCvf.cm();

            // The defaults go first through toBase of the cross-section cm conversion, then
            // through toUnit of the general one; the resulting array keeps the index order of
            // default_values, so values[0] is still the height and values[6] the fillet radius.
            double[] values = cvFromCm.toUnit(crossCvToCm.toBase(default_values));

            // The unit is created and registered with the manager before any inputs are added; the
            // inputs are then attached to this same object.
            var ecUnit = new UIWidgets.EvaluationUnit("Box", "[]-Section",
                                                      "Creates rectangular, trapezoid and "
                                                      + "triangular hollow cross sections.");
            ecUnit.Icon = Properties.Resources.QuadariaIcon_BoxProfile;

            mngr.RegisterUnit(ecUnit);

            // The eccentricity vector has no default and takes its unit label from a fresh
            // cvf.cm() call rather than from cvFromCm.
            ecUnit.RegisterInputParam(new Param_Vector(),
                                      "local eccentricity " + cvf.cm().unitB,
                                      "ecce-loc",
                                      "Vector of eccentricity in " + cvf.cm().unitB 
                                        + " with respect to beam axis in local beam coordinates.");
            // Inputs[n] refers to the parameter registered n-th, so every Optional assignment must
            // stay directly after its own RegisterInputParam call.
            ecUnit.Inputs[0].Parameter.Optional = true;

            // Height takes values[0]; each following number input takes the next index, up to the
            // fillet radius at values[6].
            ecUnit.RegisterInputParam(new Param_Number(), 
                                      "Height " + cvFromCm.unitB,
                                      "Height",
                                      "Height " + cvFromCm.unitB + " of cross-section.",
                                      GH_ParamAccess.item, new GH_Number(values[0]));
            ecUnit.Inputs[1].Parameter.Optional = true;
            ecUnit.RegisterInputParam(new Param_Number(), 
                                      "Upper Flange Width " + cvFromCm.unitB,
                                      "UpperWidth",
                                      "Width " + cvFromCm.unitB + " of upper flange.",
                                      GH_ParamAccess.item, new GH_Number(values[1]));
            ecUnit.Inputs[2].Parameter.Optional = true;
            ecUnit.RegisterInputParam(new Param_Number(), 
                                      "Lower Flange Width " + cvFromCm.unitB,
                                      "LowerWidth",
                                      "Width " + cvFromCm.unitB + " of lower flange.",
                                      GH_ParamAccess.item, new GH_Number(values[2]));
            ecUnit.Inputs[3].Parameter.Optional = true;
            ecUnit.RegisterInputParam(new Param_Number(), 
                                      "Upper Flange Thickness " + cvFromCm.unitB,
                                      "UpperThick",
                                      "Thickness " + cvFromCm.unitB + " of upper flange.",
                                      GH_ParamAccess.item, new GH_Number(values[3]));
            ecUnit.Inputs[4].Parameter.Optional = true;
            ecUnit.RegisterInputParam(new Param_Number(), 
                                      "Lower Flange Thickness " + cvFromCm.unitB,
                                      "LowerThick",
                                      "Thickness " + cvFromCm.unitB + " of lower flange.",
                                      GH_ParamAccess.item, new GH_Number(values[4]));
            ecUnit.Inputs[5].Parameter.Optional = true;
            ecUnit.RegisterInputParam(new Param_Number(), 
                                      "Sidewalls Thickness " + cvFromCm.unitB,
                                      "SWallThick",
                                      "Thickness " + cvFromCm.unitB + " of side-walls.",
                                      GH_ParamAccess.item, new GH_Number(values[5]));
            ecUnit.Inputs[6].Parameter.Optional = true;
            // Unlike the other inputs, this nickname contains a space.
            ecUnit.RegisterInputParam(new Param_Number(), 
                                      "Fillet Radius " + cvFromCm.unitB,
                                      "Fillet Radius",
                                      "Radius of fillet " + cvFromCm.unitB
                                        + " of rolled cross section where web and flange meet.",
                                      GH_ParamAccess.item, 
                                      new GH_Number(values[6]));
            ecUnit.Inputs[7].Parameter.Optional = true;
        }

        /// <summary>
        /// Seven defaults in input order: height, upper and lower flange width, upper and lower
        /// flange thickness, side-wall thickness, fillet radius; as a static initializer it is set
        /// before registerEvaluationUnits reads it.
        /// </summary>
        static double[] default_values = new double[] { 10, 5, 5, 0.4, 0.4, 0.4, 0.6 };
    }

    /// <summary>
    /// Component form of the box section, kept under its fixed GUID and hidden from the toolbar by
    /// Exposure.
    /// </summary>
    public class Component_CroSec_Box_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Passes name, nickname, description, then category "Quadaria" and subcategory "Cross
        /// Section" to GH_Component.
        /// </summary>
        public Component_CroSec_Box_0_OBSOLETE ()
            : base ("Box-Profile (quadaria)", "[]-Profile",
                    "Creates rectangular, trapezoid and triangular hollow cross sections.",
                    "Quadaria", "Cross Section")
        { }

        /// <summary>
        /// Registers ten inputs, all optional: element ids at index 0, the seven dimensions at 1–7,
        /// family at 8 and name at 9.
        /// </summary>
        protected override void RegisterInputParams (GH_InputParamManager pManager)
        {
            UnitsConversionFactory cvf = UnitsConversionFactories.Conv();
            UnitConversion cvFromCm = cvf.cm();
            UnitsConversionFactory crossCvf = UnitsConversionFactories.CrossConv();
            UnitConversion crossCvToCm = crossCvf.cm();

            // Same two-step conversion as in the sub-component, producing display defaults in the
            // order of default_values.
            double[] values = cvFromCm.toUnit(crossCvToCm.toBase(default_values));

            // List access, so several element ids may be given; the default is default_beamId.
            pManager.AddTextParameter("Element Identifiers", "ElemIds",
                    "Identifiers of beams to attach cross section to.", 
                    GH_ParamAccess.list, default_beamId);
            // Each pManager.Add call appends to Params.Input, so index n here is the n-th
            // parameter just added.
            Params.Input [0].Optional = true;
            // The display name joins "Height" and the unit label with no space, unlike the
            // evaluation-unit labels.
            pManager.AddNumberParameter("Height" + cvFromCm.unitB, "Height", 
                    "Height " + cvFromCm.unitB + " of cross-section.",
                    GH_ParamAccess.item, values [0]);
            Params.Input [1].Optional = true;
            pManager.AddNumberParameter("Upper Flange Width" + cvFromCm.unitB, "UpperWidth", 
                    "Width " + cvFromCm.unitB + " of upper flange if >0.",
                    GH_ParamAccess.item, values [1]);
            Params.Input [2].Optional = true;
            pManager.AddNumberParameter("Lower Flange Width" + cvFromCm.unitB, "LowerWidth", 
                    "Width " + cvFromCm.unitB + " of lower flange if >0.",
                    GH_ParamAccess.item, values [2]);
            Params.Input [3].Optional = true;
            pManager.AddNumberParameter("Upper Flange Thickness" + cvFromCm.unitB, "UpperThick",
                    "Thickness " + cvFromCm.unitB + " of upper flange if >0.",
                    GH_ParamAccess.item, values [3]);
            Params.Input [4].Optional = true;
            pManager.AddNumberParameter("Lower Flange Thickness" + cvFromCm.unitB, "LowerThick",
                    "Thickness " + cvFromCm.unitB + " of lower flange if >0.",
                    GH_ParamAccess.item, values [4]);
            Params.Input [5].Optional = true;
            pManager.AddNumberParameter("Sidewalls Thickness" + cvFromCm.unitB, "SWallThick",
                    "Thickness " + cvFromCm.unitB + " of side-walls if >0.", 
                    GH_ParamAccess.item, values [5]);
            Params.Input [6].Optional = true;
            pManager.AddNumberParameter("Fillet Radius" + cvFromCm.unitB, "Fillet Radius",
                    "Radius of fillet " + cvFromCm.unitB + " of rolled cross section where web and flange meet.",
                    GH_ParamAccess.item, values[6]);
            Params.Input[7].Optional = true;
            // Family groups cross sections for optimization; its default is default_family.
            pManager.AddTextParameter("Family name of cross section", "Family",
                    "Family name of cross section: defines a group of cross sections for cross section optimization.",
                    GH_ParamAccess.item, default_family);
            Params.Input [8].Optional = true;
            // The name identifies the cross section when it is picked from a list; its default is
            // default_name.
            pManager.AddTextParameter("Name of cross section", "Name",
                    "The name serves to identify a cross section uniquely upon selection from a list of cross sections.", 
                    GH_ParamAccess.item, default_name);
            Params.Input [9].Optional = true;
        }

        /// <summary>
        /// A single output at index 0, which SolveInstance fills.
        /// </summary>
        protected override void RegisterOutputParams (GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec",
                    "Cross section");
        }

        protected override void SolveInstance (Grasshopper.Kernel.IGH_DataAccess DA)
        {
            UnitsConversionFactory cvf = UnitsConversionFactories.Conv ();
            UnitConversion cvFromCm = cvf.cm ();
            List<String> idl; double[] vals; string family; string name;
            // Receives the unconverted default_values array and returns the id list, the seven
            // numbers, the family and the name through out parameters.
            Utilities.Utils.readCroSecDataFromComponent_deprecated (
                DA, default_values, out idl, out vals, out family, out name);
            // The vals indices follow the input order from RegisterInputParams, offset by one
            // because the id list sits at input 0.
            double h = vals[0];
            double whT = vals[1];
            double whB = vals[2];
            double wTk = vals[3];
            double wBk = vals[4];
            double sTk = vals[5];
            double fr = vals[6];

            // The third constructor argument is always an empty string here.
            CroSec_Beam gradientCroSecObj = new CroSec_Box (family, name, "", h, whT, whB, wTk, wBk, sTk, fr);
            // Every id in the list is attached to the new cross section in list order.
            foreach (string i in idl)
                gradientCroSecObj.AddElemId (i);
            // The output is set before the checks below, so even dimensions flagged as errors
            // still produce a cross section; the checks only add a message.
            DA.SetData (0, new GH_CrossSection (gradientCroSecObj));

            // Show runtime Warnings .......................
            {
                // An empty remark means no message is emitted.
                string remark = "";
                // Starts as Warning and is raised to Error only in the first two branches.
                GH_RuntimeMessageLevel messageLevel = GH_RuntimeMessageLevel.Warning;
                // The checks form one else-if chain, so at most one message is produced, the first
                // match winning; e.g. h = 10, sTk = 0.4, whT = 0.5 skips the first two branches
                // and hits the upper-flange branch because 0.5 <= 0.8.
                if (h <= 0)
                {
                    remark = "Height of profile is <= 0" + cvFromCm.unitB + ".";
                    messageLevel = GH_RuntimeMessageLevel.Error;
                }
                else if (sTk <= 0 && whT <= 0 && whB <= 0)
                {
                    // Error only when side-wall thickness and both flange widths are all <= 0.
                    remark = "Walls have zero thickness and flanges zero width.";
                    messageLevel = GH_RuntimeMessageLevel.Error;
                }
                else if (whT <= (2 * sTk))
                    remark = "Width of upper flange (" + whT + cvFromCm.unitB + ") is <= two times the thickness of the sidewalls ("
                            + (2 * sTk) + cvFromCm.unitB + ").";
                else if (whB <= (2 * sTk))
                    remark = "Width of lower flange (" + whB + cvFromCm.unitB + ") is <= two times the thickness of the sidewalls ("
                            + (2 * sTk) + cvFromCm.unitB + ").";
                else if (h <= (wTk + wBk))
                    remark = "Height is <= the sum of upper and lower flange thickness.";

                // Any remark gets the suffix " May cause errors in exported models." before it is
                // shown at the chosen level.
                if (remark != "")
                    AddRuntimeMessage(messageLevel, remark + " May cause errors in exported models.");
            }
        }

        /// <summary>
        /// Overriding an instance guid is not usually recommended regardless of the scripting language. 
        /// So when creating your plugin remember to always copy paste the guid number between the {} 
        /// because Grasshopper does not allow two plugins with the same GUID within one system.
        /// <summary>
        public override Guid ComponentGuid
        {
            // A fixed GUID, so saved definitions keep finding this component.
            get { return new Guid("{ED911037-C443-4BF3-B38A-16C2C4F2A7C4}"); }
        }

        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps the component out of the toolbar.
            get { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            // Uses the same icon as the box evaluation unit.
            get { return Properties.Resources.QuadariaIcon_BoxProfile; }
        }

        /// <summary>
        /// An empty element id is the default for the list input.
        /// </summary>
        static string default_beamId = "";
        static string default_family = "";
        static string default_name = "";
        /// <summary>
        /// The same seven defaults as in SubComponent_CroSec_Box, used both for the display
        /// defaults and for readCroSecDataFromComponent_deprecated.
        /// </summary>
        static double[] default_values = new double[] { 10, 5, 5, 0.4, 0.4, 0.4, 0.6 };
    }
}
