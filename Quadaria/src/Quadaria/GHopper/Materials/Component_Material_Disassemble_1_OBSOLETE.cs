/*
 * Splits a material into its properties, one output per property. The counter o advances once per
 * output in the same order that RegisterOutputParams declares them, so both lists must change
 * together. Directional properties give one value for isotropic materials and two for any other
 * kind. Moduli and strengths are converted to kN/cm² units and the specific weight to kN/m³, and
 * the same conversion objects provide the unit labels in the output names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;
using Quadaria.Materials;

namespace Quadaria.GHopper.Materials {
  public class Component_Material_Disassemble_1_OBSOLETE : GH_Component {
    public Component_Material_Disassemble_1_OBSOLETE()
      : base("Disassemble Material (Quadaria3D)", "Disassemble",
          "Retrieves properties of a material.",
          CategoryName.name(), SubCategoryName.material()) {
      Hidden = true;
    }
    public override Guid ComponentGuid => new Guid("{3453EA97-62F8-4CFC-B484-21339CBE92DD}");
    /// <summary>
    /// Hidden exposure keeps the component off the toolbar while existing definitions that use it
    /// still load.
    /// </summary>
    public override GH_Exposure Exposure {
      get {
        return GH_Exposure.hidden;
      }
    }

    protected override System.Drawing.Bitmap Icon => Properties.Resources.DisassembleMaterial;

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager) {
      pManager.AddParameter(new Param_FemMaterial(), "Material", "Mat",
        "Material to disassemble.", GH_ParamAccess.item);
    }

    /// <summary>
    /// The conversions here supply only the unit text in names and descriptions; SolveInstance
    /// converts the values with the same factory calls, so labels and values agree.
    /// </summary>
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager) {
      UnitsConversionFactory f = UnitsConversionFactory.Conv();
      UnitConversion kN_cm2 = f.kN_cm2();
      UnitConversion kN_m3 = f.kN_m3();
      UnitConversion dT = f._dT();
      pManager.RegisterParam(new Param_FemMaterial(), "Material", "Mat", "Material");
      pManager.Register_StringParam("Type of material", "Type", "Type of material");
      pManager.Register_StringParam("Family name of material", "Family", "Family name of material.");
      pManager.Register_StringParam("Name of material", "Name", "The name serves to identify a material uniquely upon selection from a material table.");
      pManager.Register_StringParam("Elem identifiers", "Elem-Ids", "Identifiers of elements to attach material to.");
      pManager.Register_ColourParam("Color", "Color",
        "Color of the cross section.");
      pManager.Register_DoubleParam("Young's Modulus" + kN_cm2.unitB + " dir1/2", "E1/2",
        "Young's Modulus in the first and second material direction.");
      pManager.Register_DoubleParam("In-plane shear modulus " + kN_cm2.unitB, "G12",
        "In-plane shear modulus " + kN_cm2.unitB + " in the first material direction.");
      pManager.Register_DoubleParam("In-plane lateral contraction coefficient", "nue12",
        "In-plane lateral contraction coefficient. ");
      pManager.Register_DoubleParam("Transverse shear modulus " + kN_cm2.unitB + " dir1/2", "G31/2",
        "Transverse shear modulus " + kN_cm2.unitB + " of the material in the section perpendicular to "
        + "the first and second material direction.");
      pManager.Register_DoubleParam("Specific weight " + kN_m3.unitB, "gamma",
        "Specific weight " + kN_m3.unitB + " of material.");
      pManager.Register_DoubleParam("Coefficient of thermal expansion " + dT.unitB + " dir1/2", "alphaT1/2",
        "Coefficient of thermal expansion " + dT.unitB + " in the first and second material direction.");
      pManager.Register_DoubleParam("Tensile strength " + kN_cm2.unitB + " dir1/2", "ft1/2",
        "Tensile strength " + kN_cm2.unitB + " in the first and second material direction.");
    }

    protected override void SolveInstance(IGH_DataAccess DA) {
      UnitsConversionFactory f = UnitsConversionFactory.Conv();
      UnitConversion kN_cm2 = f.kN_cm2();
      UnitConversion kN_m3 = f.kN_m3();
      UnitConversion dT = f._dT();

      // input
      GH_FemMaterial gh_mat = null;
      // With no material input the component returns and sets no outputs.
      if (!DA.GetData(0, ref gh_mat))
        return;
      var mat = gh_mat.Value;

      // output
      int o = 0;
      // Output 0 passes the input wrapper through unchanged.
      DA.SetData(o++, gh_mat);
      DA.SetData(o++, new GH_String(mat.typeName()));
      DA.SetData(o++, new GH_String(mat.family));
      DA.SetData(o++, new GH_String(mat.name));
      {
        List<GH_String> gh_elemIds = new List<GH_String>();
        foreach (string id in mat.elemIds)
          gh_elemIds.Add(new GH_String(id));
        DA.SetDataList(o++, gh_elemIds);
      }
      // Without a colour the slot is skipped but o still advances, keeping later outputs on their
      // registered indices.
      if (mat.color.HasValue)
        DA.SetData(o++, new GH_Colour(mat.color.Value));
      else
        ++o;

      // Sets the length of every directional list: an isotropic material gives one entry each for
      // E1/2, G31/2, alphaT1/2 and ft1/2; any other gives two.
      int components = (mat is Quadaria.Materials.FemMaterial_Isotrop) ? 1 : 2;
      {
        List<double> E = new List<double>();
        for (int i = 0; i < components; ++i)
          E.Add(kN_cm2.toUnit(mat.E(i)));
        DA.SetDataList(o++, ToGH.Values(E));
      }
      DA.SetData(o++, new GH_Number(kN_cm2.toUnit(mat.G12())));
      // The contraction coefficient has no unit, so it is output without conversion.
      DA.SetData(o++, new GH_Number(mat.nue12()));
      {
        List<double> G = new List<double>();
        for (int i = 0; i < components; ++i)
          G.Add(kN_cm2.toUnit(mat.G3(i)));
        DA.SetDataList(o++, ToGH.Values(G));
      }
      DA.SetData(o++, new GH_Number(kN_m3.toUnit(mat.gamma())));
      {
        List<double> alphaT = new List<double>();
        for (int i = 0; i < components; ++i)
          alphaT.Add(mat.alphaT(i));
        DA.SetDataList(o++, ToGH.Values(alphaT));
      }
      {
        List<double> ft = new List<double>();
        for (int i = 0; i < components; ++i)
          ft.Add(kN_cm2.toUnit(mat.ft(i)));
        DA.SetDataList(o++, ToGH.Values(ft));
      }
    }
  }
}
