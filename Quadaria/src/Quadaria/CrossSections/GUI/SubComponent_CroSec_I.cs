/*
 * Registers the I-shaped section as an evaluation unit with a manager. It follows the same steps
 * as the box unit: seven defaults are converted through the cross-section cm conversion and then
 * the general one, the unit is registered, and an optional eccentricity vector plus seven optional
 * numeric inputs are attached. Input indices follow registration order.
 */
namespace Quadaria.CrossSections.GUI
{
    using Quadaria.CrossSections;
    using Quadaria.Geometry;
    using Quadaria.GHopper.CrossSections;
    using Quadaria.Utilities;
    using UIWidgets = Quadaria.Utilities.UIWidgets;

    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Parameters;
    using Grasshopper.Kernel.Types;

    /// <summary>
    /// Holds only the static registration routine and its defaults.
    /// </summary>
    public class SubComponent_CroSec_I
    {
        /// Function called by EvaluationUnits under Params->Implementation that are implementations
        /// of the [] - Profile I Section ans uses the special case Param_CrossSection.registerEvaluationUnits
        /// interface function.
        /// 
        /// <param name="mngr">The static EvaluationUnitManager that is used by UI and is keeping track of
        /// all the evaluation units.</param>
        public static void registerEvaluationUnits (UIWidgets.EvaluationUnitManager mngr)
        {
            // The general factory provides the unit label and the final conversion step; the
            // cross-section factory provides the first step.
            UnitsConversionFactory cvf = UnitsConversionFactories.Conv();
            UnitConversion cvFromCm = cvf.cm();
            UnitsConversionFactory crossCvf = UnitsConversionFactories.CrossConv();
            UnitConversion crossCvToCm = crossCvf.cm();

            // toBase of the cross-section conversion, then toUnit of the general one; the index
            // order of default_values is kept.
            double[] values = cvFromCm.toUnit(crossCvToCm.toBase(default_values));


            // The description text is the same as that of the box unit.
            var ecUnit = new UIWidgets.EvaluationUnit("I", "I-Section",
                                                      "Creates rectangular, trapezoid and "
                                                      + "triangular hollow cross sections.");

            ecUnit.Icon = Properties.Resources.QuadariaIcon_IProfile;
            // Registered with the manager before its inputs are added to the same object.
            mngr.RegisterUnit(ecUnit);

            // No default for the eccentricity vector; its unit label comes from a fresh cvf.cm()
            // call.
            ecUnit.RegisterInputParam(new Param_Vector(),
                                      "local eccentricity " + cvf.cm().unitB,
                                      "ecce-loc",
                                      "Vector of eccentricity in " + cvf.cm().unitB
                                        + " with respect to beam axis in local beam coordinates.");
            // Inputs[n] is the n-th registered parameter, so each Optional line must follow its
            // own registration.
            ecUnit.Inputs[0].Parameter.Optional = true;

            // Height uses values[0]; the nicknames of these inputs contain spaces, unlike the box
            // unit.
            ecUnit.RegisterInputParam(new Param_Number(),
                                      "Height " + cvFromCm.unitB,
                                      "Height",
                                      "Height " + cvFromCm.unitB + " of cross-section.",
                                      GH_ParamAccess.item, new GH_Number(values[0]));
            ecUnit.Inputs[1].Parameter.Optional = true;
            ecUnit.RegisterInputParam(new Param_Number(),
                                      "Upper Flange Width " + cvFromCm.unitB,
                                      "Upper Width",
                                      "Width " + cvFromCm.unitB + " of upper flange.",
                                      GH_ParamAccess.item, new GH_Number(values[1]));
            ecUnit.Inputs[2].Parameter.Optional = true;
            ecUnit.RegisterInputParam(new Param_Number(),
                                      "Lower Flange Width " + cvFromCm.unitB,
                                      "Lower Width",
                                      "Width " + cvFromCm.unitB + " of lower flange.",
                                      GH_ParamAccess.item, new GH_Number(values[2]));
            ecUnit.Inputs[3].Parameter.Optional = true;
            ecUnit.RegisterInputParam(new Param_Number(),
                                      "Upper Flange Thickness " + cvFromCm.unitB,
                                      "Upper Thick",
                                      "Thickness " + cvFromCm.unitB + " of upper flange.",
                                      GH_ParamAccess.item, new GH_Number(values[3]));
            ecUnit.Inputs[4].Parameter.Optional = true;
            ecUnit.RegisterInputParam(new Param_Number(),
                                      "Lower Flange Thickness " + cvFromCm.unitB,
                                      "Lower Thick",
                                      "Thickness " + cvFromCm.unitB + " of lower flange.",
                                      GH_ParamAccess.item, new GH_Number(values[4]));
            ecUnit.Inputs[5].Parameter.Optional = true;
            // Web thickness is index 6 and takes values[5], in the slot the box unit uses for
            // side-wall thickness.
            ecUnit.RegisterInputParam(new Param_Number(),
                                      "Web Thickness " + cvFromCm.unitB,
                                      "Web Thick",
                                      "Thickness " + cvFromCm.unitB + " of web.",
                                      GH_ParamAccess.item, new GH_Number(values[5]));
            ecUnit.Inputs[6].Parameter.Optional = true;
            // The fillet radius default is values[6], which starts from 0 in default_values.
            ecUnit.RegisterInputParam(new Param_Number(),
                                      "Fillet Radius " + cvFromCm.unitB,
                                      "Fillet Radius",
                                      "Radius of fillet " + cvFromCm.unitB
                                        + " of rolled cross section where web and flange meet.",
                                      GH_ParamAccess.item, new GH_Number(values[6]));
            ecUnit.Inputs[7].Parameter.Optional = true;
        }

        /// <summary>
        /// Seven defaults in input order: height, upper and lower flange width, upper and lower
        /// flange thickness, web thickness, fillet radius.
        /// </summary>
        static double[] default_values = new double[] { 9.6, 10, 10, 0.8, 0.8, 0.5, 0 };
    }
}
