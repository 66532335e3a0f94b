/*
 * Turns lists of points and diameters into a cross-section made of circular point areas, one per
 * position. registerEvaluationUnits declares the material, position and diameter inputs.
 * SolveInstance reads the shared data, pairs each position with a diameter and outputs a
 * CroSec_Points at index 0. It does no validation, so message stays empty and the level stays
 * Blank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections
{
    public class SubComponent_CroSec_Points : SubComponent
  {
    public SubComponent_CroSec_Points(Grasshopper.Kernel.IGH_Component baseComponent)
      : base(baseComponent)
    {
    }

    public override string display_name()
    {
      return "Points";
    }

    public override string name()
    {
      return "Points";
    }

    public override void registerEvaluationUnits(EvaluationUnitManager manager)
    {
      UnitConversion conv = UnitsConversionFactory.Conv().cm();
      EvaluationUnit eval_unit = new EvaluationUnit(this.name(), this.display_name(), null, null);
      manager.RegisterUnit(eval_unit);
      eval_unit.RegisterInputParam(new Param_GenericObject(), Resources._Material, Resources._Mat, Resources._MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIfN, GH_ParamAccess.item, null);
      eval_unit.Inputs[0].Parameter.Optional = true;
      // Positions default to a single origin point and diameters to 1.0, so an unconnected
      // component yields one point at the origin with diameter 1 in the UI units.
      eval_unit.RegisterInputParam(new Param_Point(), string.Format("YZ-Positions {0}", conv.unitB), "Pos", string.Format("Positions {0} of the point cross-sections with respect to the the YZ-plane.", conv.unitB), GH_ParamAccess.list, new GH_Point(Rhino.Geometry.Point3d.Origin));
      eval_unit.Inputs[1].Parameter.Optional = true;
      eval_unit.RegisterInputParam(new Param_Number(), string.Format("Diameter {0}", conv.unitB), "D", string.Format("Diameter {0} for each position.", conv.unitB), GH_ParamAccess.list, new GH_Number(1.0));
      eval_unit.Inputs[2].Parameter.Optional = true;
    }

    public override void SolveInstance(IGH_DataAccess da, out string message, out GH_RuntimeMessageLevel errorLevel)
    {
      message = string.Empty;
      errorLevel = GH_RuntimeMessageLevel.Blank;
      string family;
      string name;
      IList<string> elemIDs;
      System.Nullable<System.Drawing.Color> color;
      FemMaterial material;
      Component_CroSec.ReadCroSecDataFromComponent(da, out family, out name, out elemIDs, out color, out material);
      List<GH_Point> positions = new List<GH_Point>();
      da.GetDataList(5, positions);
      List<GH_Number> diameters = new List<GH_Number>();
      da.GetDataList(6, diameters);
      UnitConversion unitConversion = UnitsConversionFactory.Conv().cm();
      List<CroSec_Point> croSecPoints = new List<CroSec_Point>(positions.Count);
      int index = 0;
      double diameterInput = 1.0;
      foreach (GH_Point ghPoint in positions)
      {
        // Diameters pair with positions by index, and when the list runs short the last diameter
        // repeats: three positions with diameters [1, 2] get 1, 2 and 2.
        diameterInput = index + 1 <= diameters.Count ? diameters[index].Value : diameters[diameters.Count - 1].Value;
        double diameter = unitConversion.toBase(diameterInput);
        // Area is π(d/2)², with d first converted to base units; a diameter of 2 gives π·1² ≈
        // 3.14.
        double area = Math.PI * Math.Pow(diameter / 2.0, 2.0);
        // Only the Y and Z of each point are used, as YZ-plane section coordinates; the X
        // coordinate is ignored.
        Point2YZ position = new Point2YZ(unitConversion.toBase(ghPoint.Value.Y), unitConversion.toBase(ghPoint.Value.Z));
        CroSec_Point croSecPoint = new CroSec_Point(position, area);
        croSecPoints.Add(croSecPoint);
        ++index;
      }
      CroSec_Points croSec = new CroSec_Points(family, name, string.Empty, color, material, croSecPoints);
      foreach (string id in elemIDs)
        croSec.AddElemId(id);
      da.SetData(0, new GH_CrossSection(croSec));
    }
  }
}
