/*
 * Registers the "Circular Hollow" evaluation unit on a given EvaluationUnitManager. The unit has
 * three optional inputs: local eccentricity vector, diameter and wall thickness. The class keeps
 * no instance state. Its static method converts the centimeter defaults to the current length unit
 * before attaching them as the input defaults.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria.Utilities;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities.UIWidgets;

namespace Quadaria.CrossSections.GUI
{
  public class SubComponent_CroSec_Circle
  {
    /// <summary>
    /// Defaults in centimeters, with index 0 as diameter D and index 1 as wall thickness T.
    /// </summary>
    static double[] default_values = {
      11.43, //D
      0.4    //T
    };

    public static void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      var cfc = UnitsConversionFactories.Conv();
      var ccs = UnitsConversionFactories.CrossConv();
      double[] values_tmp = cfc.cm().toUnit(ccs.cm().toBase(SubComponent_CroSec_Circle.default_values));

      EvaluationUnit evalUnit_circular = new EvaluationUnit(
      "Circular Hollow",
      "O-Section", 
      "Creates circular hollow cross sections.", 
      null);
      evalUnit_circular.Icon = Quadaria.Properties.Resources.QuadariaIcon_CircularProfile;
      // The unit is registered first, and its inputs are then added to the same object.
      mngr.RegisterUnit(evalUnit_circular); // registration

      // create inputs
      evalUnit_circular.RegisterInputParam(new Param_Vector(),
        "local eccentricity " + cfc.cm().unitB,
        "ecce-loc",
        "Vector of eccentricity in " + cfc.cm().unitB +
        " with respect to beam axis in local beam coordinates.",
        GH_ParamAccess.item);

      // Inputs are indexed in registration order: 0 eccentricity, 1 diameter, 2 thickness. The
      // eccentricity input has no default, so unconnected it supplies no value.
      evalUnit_circular.Inputs[0].Parameter.Optional = true;

      evalUnit_circular.RegisterInputParam(new Param_Number(),
        "Diameter " + cfc.cm().unitB,
        "Diameter",
        "Diameter " + cfc.cm().unitB + " of cross section.",
        GH_ParamAccess.item, new GH_Number(values_tmp[0]) );
      evalUnit_circular.Inputs[1].Parameter.Optional = true;

      evalUnit_circular.RegisterInputParam(new Param_Number(),
        "Wall thickness " + cfc.cm().unitB,
        "Thickness",
        "Wall thickness " + cfc.cm().unitB + ".",
        GH_ParamAccess.item, new GH_Number(values_tmp[1]));
      evalUnit_circular.Inputs[2].Parameter.Optional = true;
    }
  }
}
