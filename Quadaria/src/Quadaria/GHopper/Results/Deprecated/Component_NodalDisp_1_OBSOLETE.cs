/*
 * Reads one analyzed model, runs the nodal displacement solve on the object returned by Clone, and
 * publishes per-load-case translation and rotation vectors. The solve's results are nested lists
 * indexed [load case][node]. They are copied into two data trees whose branch is the input's
 * target path with the load-case index appended. Translations are converted from base units into
 * the unit of the m() conversion, while rotations pass through unchanged in radians. If the solve
 * throws, an error naming the iteration is posted and no output is set.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Quadaria.GHopper.Results.Deprecated
{
  public class Component_NodalDisp_1_OBSOLETE : GH_Component
  {
    /// <summary>
    /// Hidden = true turns the preview off, and the hidden exposure keeps the component off the
    /// toolbar, so it is only reached through existing definitions.
    /// </summary>
    public Component_NodalDisp_1_OBSOLETE() : base(
        "Nodal Displacements (Quadaria3D)",
        "NodeDisp",
        "Returns nodal displacements: translations/rotations in global x-, y-, and z-direction; rotations about global x-, y- and z-axis.",
        CategoryName.name(),
        SubCategoryName.results()
    ) { Hidden = true; }

    /// <summary>
    /// Grasshopper matches saved instances to this class by this GUID, so it must stay fixed.
    /// </summary>
    public override Guid ComponentGuid { get { return new Guid("{2FC685B6-B45D-4AF5-9A73-8D342A3C72AB}"); } }
    public override GH_Exposure Exposure => GH_Exposure.hidden;
    protected override Bitmap Icon => Properties.Resources.Displacement;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      // The unit label of this conversion is put into the parameter names, and SolveInstance uses
      // the same conversion to scale translations, so the labels and values agree.
      UnitConversion lconv = UnitsConversionFactory.Conv().m();

      pManager.RegisterParam(new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements");
      pManager.Register_VectorParam(
        "Nodal translations " + lconv.unitB, "Trans",
        "Nodal translations (t) in global x-, y-, and z-direction " + lconv.unitB + ". For all load-cases and elements. Path-structure: Loadcase/Node/{tx, ty, tz}."
      );
      pManager.Register_VectorParam(
        "Nodal rotations [rad]", "Rot",
        "Nodal rotations (r) about global x-, y-, and z-direction [rad]. For all load-cases and elements. Path-structure: Loadcase/Node/{rx, ry, rz}."
      );
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      UnitConversion lconv = UnitsConversionFactory.Conv().m();

      GH_Model ghModel = null;
      // The return value of GetData is ignored, and the null check below covers a missing or empty
      // input.
      DA.GetData(0, ref ghModel);
      if (ghModel == null)
        return;

      // Unpack sets:
      Model mModel = ghModel.Value.Clone();
      // fe2model prepares the clone, which the solve below reads and the output carries.
      mModel.fe2model();

      // Actual calc:
      List<List<Vector3>> transls, rotls;
      // On failure the method returns before any SetData call, so all three outputs stay empty for
      // this iteration.
      try
      {
        NodalDisp_Deprecated_1.Solve(mModel, out transls, out rotls);
      }
      catch (Exception ex)
      {
        string msg = $"Model of iteration #{DA.Iteration}: {ex.Message}";
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
        return;
      }

      // Serialize sets into ggH vector-lists:
      DataTree<GH_Vector> ghdt_Trans = new DataTree<GH_Vector>();
      DataTree<GH_Vector> ghdt_Rot = new DataTree<GH_Vector>();
      // Each load case gets one branch below the input's target path, e.g. an input at {0;2} puts
      // load case 1 at {0;2;1}.
      GH_Path parentPath = DA.ParameterTargetPath(0);

      for (var i = 0; i < transls.Count; ++i)
      {
        var path = parentPath.AppendElement(i);
        // rotls[i] is indexed with the same j as transls[i], so it must hold at least as many
        // entries for each load case.
        for (var j = 0; j < transls[i].Count; ++j)
        {
          // toUnit maps the base-unit translation into the displayed length unit, and the rotation
          // on the next line goes out without conversion.
          ghdt_Trans.Add(new GH_Vector(ToRhino.Convert(lconv.toUnit(transls[i][j]))), path);
          ghdt_Rot.Add(new GH_Vector(ToRhino.Convert(rotls[i][j])), path);
        }
      }

      // Output indices follow the registration order: model, translations, rotations.
      DA.SetData(0, new GH_Model(mModel));
      DA.SetDataTree(1, ghdt_Trans);
      DA.SetDataTree(2, ghdt_Rot);
    }
  }
}
