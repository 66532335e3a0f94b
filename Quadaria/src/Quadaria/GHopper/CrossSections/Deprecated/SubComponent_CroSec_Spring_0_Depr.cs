/*
 * Defines a spring cross section from translational and rotational stiffness vectors.
 * registerEvaluationUnits declares the two optional vector inputs. SolveInstance reads element
 * ids, name and identifier from host slots 0 to 2 and the vectors from slots 3 and 4. It converts
 * the vectors to base units and packs them into one six-value CroSec_Spring, which it writes to
 * output 0. Both methods are static, so no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using Rhino.Collections;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Properties;
using Quadaria.Utilities;
using ObjectDumping;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
  /// <summary> 
  /// Parameter collector for the linear spring cross section 
  /// </summary> 
  public class SubComponent_CroSec_Spring_0_Depr
  {
    static readonly String DefaultID = "";
    static readonly String DefaultBeamId = "";


    /// <summary>
    /// Both vectors are optional. A missing vector is read as zero stiffness in SolveInstance.
    /// </summary>
    public static void registerEvaluationUnits(EvaluationUnitManager manager)
    {
      var units = UnitsConversionFactory.Conv();
      var kN_m = units.kN_m();
      var kNm_rad = units.kNm_rad();

      var unit = new EvaluationUnit("Spring", "Spring Section", "Directly defines the spring stiffness of an element.")
      {
        Icon = Resources.SpringProfile
      };
      manager.RegisterUnit(unit);

      unit.RegisterInputParam(
        new Param_Vector(),
        "C-translation " + kN_m.unitB,
        "Ct",
        "Vector of translational spring stiffnesses " + kN_m.unitB + " in local directions.",
        GH_ParamAccess.item);
      unit.Inputs[0].Parameter.Optional = true;

      unit.RegisterInputParam(
        new Param_Vector(),
        "C-rotation " + kNm_rad.unitB,
        "Cr",
        "Vector of rotational spring stiffnesses " + kNm_rad.unitB + " about local directions.",
        GH_ParamAccess.item);
      unit.Inputs[1].Parameter.Optional = true;
    }

    public static void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
    {
      var units = UnitsConversionFactory.Conv();
      var kN_m = units.kN_m();
      var kNm_rad = units.kNm_rad();

      msg = String.Empty;
      // No message is set, so the warning level is returned together with an empty message.
      level = GH_RuntimeMessageLevel.Warning;

      List<GH_String> lst_tmp = new List<GH_String>();
      if (!da.GetDataList(0, lst_tmp)) lst_tmp.Add(new GH_String(DefaultBeamId));

      List<IGH_Goo> ghElemIds = new List<IGH_Goo>();
      // Slot 0 is read as generic goo. Only items that TryConvertElementIDOld accepts become ids;
      // the others are dropped without a message.
      bool hasElemIds = da.GetDataList(0, ghElemIds);
      var id_list = new List<string>();
      if (hasElemIds)
      {
        id_list = ghElemIds
          .SelectWhere<IGH_Goo, string>(i => {if (i.TryConvertElementIDOld(out var elem_id)) return (true, elem_id); else return (false, string.Empty);})
          .ToList();
      }

      // If nothing was given or nothing converted, the spring is still bound to a single default
      // id.
      if (!id_list.Any()) id_list.Add(DefaultID);


      GH_String id = new GH_String(String.Empty);
      // Slot 2 is the identifier and slot 1 the name; they are passed to CroSec_Spring in the
      // order name, identifier.
      da.GetData(2, ref id);

      GH_String name = new GH_String(String.Empty);
      da.GetData(1, ref name);

      GH_Vector ct = new GH_Vector(new Vector3d(0, 0, 0));
      // Stays zero unless slot 3 supplies a vector, which corresponds to unit input 0
      // (C-translation).
      da.GetData(3, ref ct);

      var ctValue = kN_m.toBase(ToSynoRo.Convert(ct.Value));

      GH_Vector cr = new GH_Vector(new Vector3d(0, 0, 0));
      da.GetData(4, ref cr);

      var crValue = kNm_rad.toBase(ToSynoRo.Convert(cr.Value));

      // Stiffness order: translations along x, y and z, then rotations about x, y and z, all in
      // base units.
      double[] vals = { ctValue.X, ctValue.Y, ctValue.Z, crValue.X, crValue.Y, crValue.Z };
      CroSec_Spring spring = new CroSec_Spring(name.Value, id.Value, String.Empty, null, vals);
      foreach (string id_i in id_list) spring.AddElemId(id_i);

      da.SetData(0, new GH_CrossSection(spring));
    }
  }
}
