/*
 * Builds a solid polygonal cross-section from one closed outline curve drawn in the YZ plane.
 * registerEvaluationUnits declares an optional material and the outline. SolveInstance reads the
 * shared data and accepts the curve only if it is a closed polyline. It converts the vertices to
 * base-unit YZ points and outputs a CroSec_Polygon at index 0. A rejected curve sets an error and
 * produces no output.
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
using Rhino.Geometry;

namespace Quadaria.GHopper.CrossSections
{
    public class SubComponent_CroSec_Polygon : SubComponent
  {
    public SubComponent_CroSec_Polygon(Grasshopper.Kernel.IGH_Component baseComponent)
      : base(baseComponent)
    {
    }

    public override string display_name()
    {
      return "Polygonal";
    }

    public override string name()
    {
      return "Poly";
    }

    public override void registerEvaluationUnits(EvaluationUnitManager manager)
    {
      UnitsConversionFactory unitsConversionFactory = UnitsConversionFactory.Conv();
      UnitConversion conv = unitsConversionFactory.cm();
      UnitConversion unitConversion = unitsConversionFactory["cm"];
      EvaluationUnit eval_unit = new EvaluationUnit(this.name(), this.display_name(), null, null);
      manager.RegisterUnit(eval_unit);
      eval_unit.RegisterInputParam(new Param_GenericObject(), Resources._Material, Resources._Mat, Resources._MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIfN, GH_ParamAccess.item, null);
      eval_unit.Inputs[0].Parameter.Optional = true;
      // Unlike the material input, the outline has no default and is not marked Optional.
      eval_unit.RegisterInputParam(new Param_Curve(), string.Format("Outline Curve {0}", conv.unitB), "Outline", string.Format("Outline of the polygonal cross-section in {0} in the YZ plane. Needs to be a closed polyline with straight segments.", conv.unitB), GH_ParamAccess.item);
    }

    public override void SolveInstance(IGH_DataAccess da, out string message, out GH_RuntimeMessageLevel errorLevel)
    {
      UnitsConversionFactory unitsConversionFactory = UnitsConversionFactory.Conv();
      UnitConversion cmConversion = unitsConversionFactory.cm();
      UnitConversion conv = unitsConversionFactory["cm"];
      message = string.Empty;
      errorLevel = GH_RuntimeMessageLevel.Blank;
      string family;
      string name;
      IList<string> elemIDs;
      System.Nullable<System.Drawing.Color> color;
      FemMaterial material;
      Component_CroSec.ReadCroSecDataFromComponent(da, out family, out name, out elemIDs, out color, out material);
      GH_Curve outline = new GH_Curve();
      da.GetData(5, ref outline);
      Polyline polyline;
      // Curves with arcs or other non-straight segments fail TryGetPolyline, and open polylines
      // fail IsClosed; both cases end with the same error, which suggests the thin-walled option.
      if (!outline.Value.TryGetPolyline(out polyline) || !polyline.IsClosed)
      {
        message = "The provided profile must be a closed polyline. Otherwise use the \"Thinwalled\"-option.";
        errorLevel = GH_RuntimeMessageLevel.Error;
      }
      else
      {
        // Each vertex keeps only its Y and Z, scaled to base units, and X is dropped. A closed
        // Rhino polyline repeats its first point at the end, so that closing point is passed to
        // PolyLine2 as well.
        PolyLine2 crossSectionOutline = new PolyLine2(polyline.Select(p => ToSynoRo.Convert(p)).Select(p => new Point2YZ(cmConversion.toBase(p.Y), cmConversion.toBase(p.Z))));
        CroSec_Polygon croSec = new CroSec_Polygon(family, name, string.Empty, color, material, crossSectionOutline);
        foreach (string id in elemIDs)
          croSec.AddElemId(id);
        da.SetData(0, new GH_CrossSection(croSec));
      }
    }
  }
}
