/*
 * Grasshopper sub-components that build shell cross sections and put them on output 0 as
 * GH_CrossSection. The plain shell unit registers a material input and a height input. These take
 * single items or lists depending on is_constant_, and all reading is left to
 * Component_CroSec.ReadCroSecDataFromComponent. The reinforced-concrete unit uses the same reader
 * for the shared inputs, then reads its own eccentricities, heights, rebar materials and trees of
 * areas, covers and directions. It converts these to base units and aligns them to one
 * element/layer structure. For every element it then assembles one concrete layer followed by one
 * layer per rebar.
 */
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.Utilities;
using System;
using Grasshopper;
using Grasshopper.Kernel.Special;
using Quadaria.GHopper.Materials;

namespace Quadaria.GHopper.CrossSections
{
  /// <summary>
  /// Sub-component for homogeneous shell sections: is_constant_ chooses between one material and
  /// height (item access) or lists mapped over faces (list access).
  /// </summary>
  public class SubComponent_CroSec_Shell : SubComponent
  {
    /// <summary>
    /// Fixed at construction; read by registerEvaluationUnits, name and display_name, and passed to
    /// the shared reader in SolveInstance.
    /// </summary>
    protected bool is_constant_;

    public SubComponent_CroSec_Shell(IGH_Component component, bool is_constant) : base(component)
    {
      is_constant_ = is_constant;
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      // The unit is registered under name(), so the Var and Const variants get distinct names.
      EvaluationUnit unit = new EvaluationUnit(name(), display_name(), Resources._CreatesCrossSectionsForShells, null);
      unit.Icon = global::Quadaria.Properties.Resources.ShellCrossSection;
      mngr.RegisterUnit(unit);

      // cm only supplies the unit label inserted into the height parameter names and descriptions.
      UnitsConversionFactory factory = UnitsConversionFactory.Conv();
      UnitConversion cm = factory.cm();

      if (is_constant_)
      {
        // Optional and without a default value; SolveInstance passes the library's default steel
        // to the reader for this case.
        unit.RegisterInputParam(new Param_GenericObject(), Resources._Material, Resources._Mat,
          Resources._MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIfN,
          GH_ParamAccess.item, null);
        unit.Inputs[0].Parameter.Optional = true;
        // The default height is the raw value 1.0, wrapped without any unit conversion.
        unit.RegisterInputParam(new Param_Number(), string.Format(Resources._Height0, cm.unitB),
          Resources._Height, string.Format(Resources._Height0OfTheCrossSection, cm.unitB),
          GH_ParamAccess.item, new GH_Number(default_height));
        unit.Inputs[1].Parameter.Optional = true;
      }
      else
      {
        unit.RegisterInputParam(new Param_GenericObject(), Resources._Materials, Resources._Materials,
          Resources._MaterialsBeUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_Component,
          GH_ParamAccess.list, null);
        unit.Inputs[0].Parameter.Optional = true;
        
        unit.RegisterInputParam(new Param_Number(), string.Format(Resources._Heights0, cm.unitB), 
          Resources._Heights, string.Format(Resources._ListOfHeights0OfTheCrossSectionTheListOfHeightsAreMappedOnTheListOfFacesAccordingToTheLongestListPri, cm.unitB),
          GH_ParamAccess.list, new GH_Number(default_height));
        unit.Inputs[1].Parameter.Optional = true;
      }
    }

    /// <summary>
    /// The returned string differs per variant and is used as the unit name at registration.
    /// </summary>
    public override string name()
    {
      if (!is_constant_)
        return "Shell - Var";
      else
        return "Shell - Const";
    }

    public override string display_name()
    {
      if (!is_constant_)
        return Resources._ShellVar;
      else
        return Resources._ShellConst;
    }

    /// <summary>
    /// Defaults handed to the reader in SolveInstance: 1.0 for height and 0.0 for the local z
    /// eccentricity.
    /// </summary>
    static double default_height = 1.0;
    static double default_ecce_z = 0.0;

    public override void SolveInstance(IGH_DataAccess DA,
      out string msg, out GH_RuntimeMessageLevel level)
    {
      // Default steel is passed to the reader as its default material argument.
      Quadaria.Materials.FemMaterial steel = Material_Default.Instance().steel;

      string family,
        name;
      List<Quadaria.Materials.FemMaterial> mats;
      List<double> eccentricities,
        heights;
      System.Drawing.Color? color;
      IList<string> elem_ids;

      // Fills every out value, msg and level included, from the component's inputs; is_constant_
      // is passed so the read matches the item or list access registered above.
      Component_CroSec.ReadCroSecDataFromComponent(
        DA, default_ecce_z, default_height, steel, is_constant_,
        out msg, out level,
        out family,
        out name,
        out elem_ids,
        out color,
        out mats,
        out eccentricities,
        out heights
      );

      var cro_sec_shell = new Quadaria.CrossSections.CroSec_Shell(family, name, string.Empty, color, mats, eccentricities,
        heights);

      // Every element id read from the inputs is attached to the new section.
      foreach (var elem_id in elem_ids)
      {
        cro_sec_shell.AddElemId(elem_id);
      }

      DA.SetData(0, new GH_CrossSection(cro_sec_shell));
    }
  }

  /// <summary>
  /// Sub-component for reinforced-concrete shells: each element gets a concrete slab layer plus
  /// reinforcement layers built from per-element trees of areas, covers and directions.
  /// </summary>
  public class SubComponent_CroSec_Shell_RC : SubComponent
  {
    protected bool is_constant_;

    public SubComponent_CroSec_Shell_RC(IGH_Component component, bool is_constant) : base(component)
    {
      is_constant_ = is_constant;
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {

      UnitsConversionFactory factory = UnitsConversionFactory.Conv();

      UnitConversion cm = 
        factory.cm();
      UnitConversion cm2 =
        factory.cm2();
      UnitConversion m =
        factory.m();
      UnitConversion MPa =
        factory.MaterialStress();

      // Area-per-length conversion built from the metre and cm² conversions; its label joins
      // cm2.unit and m.unit in brackets, and it serves the reinforcement area input and its
      // defaults.
      UnitConversion cm2_p_m =
        new UnitConversion(m.toUnit(1.0) / cm2.toUnit(1.0),
          "[" + cm2.unit + "/" + m.unit + "]");

      EvaluationUnit unit = new EvaluationUnit(name(), display_name(),
        Resources._CreatesCrossSectionsForReinforcedConcreteShells, null);
      unit.Icon = global::Quadaria.Properties.Resources.OptimizeReinforcement;

      mngr.RegisterUnit(unit);

      // Concrete materials sit at unit index 0; the inputs from index 1 on are read in
      // SolveInstance at data indices four higher, from eccentricities at 5 to directions at 10.
      unit.RegisterInputParam(new Quadaria.GHopper.Materials.Param_FemMaterial(),
        Resources._Materials_minus_Concrete, Resources._MatsConcr,
        Resources._MaterialsUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIf,
        GH_ParamAccess.list, new GH_FemMaterial(Material_Default.Instance().concr));
      unit.Inputs[0].Parameter.Optional = true;

      // The eccentricity default goes to base and back to cm, so it shows in display units.
      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._LocalEccentricities0, cm.unitB),
        Resources._Ecce_minus_Locs, string.Format(
          Resources._ListOfLocalEccentricities0OfTheFacesOfTheShellInLocalZ_minus_DirectionTheListOfEccentricitiesIsMappe,
          cm.unitB),
        GH_ParamAccess.list, new GH_Number(cm.toUnit(cm.toBase(default_ecce_z))));
      unit.Inputs[1].Parameter.Optional = true;

      unit.RegisterInputParam(new Param_Number(),
        string.Format(Resources._Heights0, cm.unitB),
        Resources._Heights, string.Format(
          Resources._ListOfHeights0OfTheCrossSectionTheListOfHeightsIsMappedOnTheListOfFacesAccordingToTheLongestListPrin,
          cm.unitB),
        GH_ParamAccess.list, new GH_Number(default_height));
      unit.Inputs[2].Parameter.Optional = true;

      unit.RegisterInputParam(new Quadaria.GHopper.Materials.Param_FemMaterial(),
        Resources._Materials_minus_Reinforcement, Resources._MatsReinf,
        Resources._MaterialsOfReinforcementUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_,
        GH_ParamAccess.list, new GH_FemMaterial(Material_Default.Instance().reinf_steel));
      unit.Inputs[3].Parameter.Optional = true;

      // Areas, covers and directions are trees, one list per element with one item per
      // reinforcement layer; persistent data provides the four-layer defaults.
      Param_Number rebar_area = new Param_Number();
      rebar_area.SetPersistentData(new object[]{
        cm2_p_m.toUnit(cm2_p_m.toBase(default_as_list))
      });

      unit.RegisterInputParam(rebar_area,
        string.Format(Resources._ReinforcementAreas0,
          cm2_p_m.unitB), Resources._Areas, string.Format(
          Resources._ListOfListOfReinforcementAreas0OfTheCrossSectionTheListOfListOfReinforcementAreasWillBeMappedOnTheLi,
          cm2_p_m.unitB),
        GH_ParamAccess.tree);
      unit.Inputs[4].Parameter.Optional = true;

      Param_Number cover = new Param_Number();
      cover.SetPersistentData(new object[]{
        cm.toUnit(cm.toBase(default_c_list))
      });
      
      unit.RegisterInputParam(cover,
        string.Format(Resources._ReinforcementConcreteCovers0, cm.unitB), Resources._Covers,
        string.Format(
          Resources._ListOfListOfConcreteCovers0OfTheCrossSectionAPositiveValueCountsFromTheUpperCrossSectionBoundaryDown,
          cm.unitB),
        GH_ParamAccess.tree);
      unit.Inputs[5].Parameter.Optional = true;

      // Directions are kept in degrees and are turned into radians only when the layers are built.
      Param_Number alpha = new Param_Number();
      alpha.SetPersistentData(new object[]{
        default_alpha_list
      });

      unit.RegisterInputParam(alpha,
        Resources._ReinforcementDirectionsDeg, Resources._Dirs,
        Resources._AngleOfReinforcementLayerRelativeToTheLocalX_minus_AxisAPositiveRotationAngleRotatesCounterClockwise,
        GH_ParamAccess.tree);
      unit.Inputs[6].Parameter.Optional = true;

  
    }

    public override string name()
    {
      return "Shell RC";
    }

    public override string display_name()
    {
      return Resources._ShellRC;
    }

    /// <summary>
    /// Defaults: height 20 and four zero-area rebar layers, with covers 3.5 and 4.5 from the top
    /// (positive) and 4.5 and 3.5 from the bottom (negative), at 0°, 90°, 90° and 0°.
    /// </summary>
    private static double default_height = 20.0;
    private static double default_ecce_z = 0.0;

    private static List<double> default_as_list =
      new List<double>() { 0.0, 0.0, 0.0, 0.0 };
    private static List<double> default_c_list =
      new List<double>() { 3.5, 4.5, -4.5, -3.5 };
    private static List<double> default_alpha_list =
      new List<double>() { 0.0, 90.0, 90.0, 0.0 };

    public override void SolveInstance(IGH_DataAccess DA,
      out string msg, out GH_RuntimeMessageLevel level)
    {

      string family,
        name;
      IList<string> elem_ids;
      System.Drawing.Color? color;
      List<Quadaria.Materials.FemMaterial> mats;
      List<double> heights,
        eccentricities;

      // The default concrete is passed as the reader's default material; the eccentricities and
      // heights it returns are overwritten below.
      Component_CroSec.ReadCroSecDataFromComponent(
        DA, default_ecce_z, default_height, Material_Default.Instance().concr, is_constant_,
        out msg, out level,
        out family,
        out name,        
        out elem_ids,
        out color,
        out mats,
        out eccentricities,
        out heights
      );

      // Each concrete material whose compressive strength is near zero appends a note to msg and
      // raises level to Warning, leaving an existing Error in place.
      foreach (var mat in mats)
      {
        if (Math.Abs(mat.fc(0)) < 1e-8)
        {
          msg +=
            "Material '" + mat.name + "' has no compressive strength.";
          if (level != GH_RuntimeMessageLevel.Error)
            level = GH_RuntimeMessageLevel.Warning;
        }

      }

      UnitsConversionFactory factory = UnitsConversionFactory.Conv();

      UnitConversion cm =
        factory.cm();
      UnitConversion cm2 =
        factory.cm2();
      UnitConversion m =
        factory.m();

      UnitConversion cm2_p_m =
        new UnitConversion(m.toUnit(1.0)/ cm2.toUnit(1.0),
          "[" + cm2.unit + "/" + m.unit + "]");

      // The shared reader takes input 5 as heights; this unit registers its eccentricities there
      // and its heights at input 6.
      eccentricities = new List<double>();
      if (!DA.GetDataList(5, eccentricities))
        eccentricities.Add(default_ecce_z);
      eccentricities = cm.toBase(eccentricities);
      heights = new List<double>();
      if (!DA.GetDataList(6, heights))
        heights.Add(default_height);
      heights = cm.toBase(heights);

      List<FemMaterial> rebar_mats;
      var materials = new List<Quadaria.GHopper.Materials.GH_FemMaterial>();
      // Reinforcement materials come from data index 7; with none given, the default reinforcement
      // steel is used alone.
      if (DA.GetDataList(7, materials))
      {
        rebar_mats = Utilities.FromGH.Values(materials);
      }
      else
      {
        rebar_mats = new List<FemMaterial>()
        {
          Material_Default.Instance().reinf_steel
        };
      }

      // Same check as for the concrete, here on the tensile strength of each rebar material.
      foreach (var mat in rebar_mats)
      {
        if (Math.Abs(mat.ft(0)) < 1e-8)
        {
          msg +=
            "Material '" + mat.name + "' has no tensile strength.";
          if (level != GH_RuntimeMessageLevel.Error)
            level = GH_RuntimeMessageLevel.Warning;
        }
      }

      Grasshopper.Kernel.Data.GH_Structure<GH_Number> as_tree;
      // Without connected areas, the four zero-area defaults are appended after a round trip
      // through base units, so they are in display units like user input before the conversion
      // below.
      if (!DA.GetDataTree(8, out as_tree))
      { 
        as_tree.AppendRange(ToGH.Values(cm2_p_m.toUnit(cm2_p_m.toBase(default_as_list))));
      }

      Grasshopper.Kernel.Data.GH_Structure<GH_Number> c_tree;
      if (!DA.GetDataTree(9, out c_tree))
      { 
        c_tree.AppendRange(ToGH.Values(cm.toUnit(cm.toBase(default_c_list))));
      }

      Grasshopper.Kernel.Data.GH_Structure<GH_Number> alpha_tree;
      // Directions get no default in code here; the value comes from the input, including the
      // persistent data set at registration.
      DA.GetDataTree(10, out alpha_tree);

      // Only areas and covers are converted to base units; directions stay in degrees.
      as_tree = ExtensionsUtilities.ToBase(cm2_p_m, as_tree);
      c_tree = ExtensionsUtilities.ToBase(cm, c_tree);

      // The updater records the sizes of every list and tree so that all can share one shape:
      // updater.Count() elements, and updater.Count(i) layers for element i.
      var updater = new Quadaria.Utilities.DataTreeStructure();

      updater.update(mats);
      updater.update(rebar_mats);
      updater.update(eccentricities);
      updater.update(heights);

      //Careful! This code is tightly coupled to the order of the variables.
      ExtensionsUtilities.Update(updater,
        as_tree,
        c_tree,
        alpha_tree);

      List<List<double>> as_values = FromGH.Values(as_tree);
      List<List<double>> c_values = FromGH.Values(c_tree);
      List<List<double>> alpha_values = FromGH.Values(alpha_tree);

      // The loop below indexes each list by element i and each nested list by layer j up to the
      // updater's counts, so every one must be blown up to at least those sizes; 0.0 is the fill
      // value given for the nested lists.
      Utils.blowUp(mats, updater);
      Utils.blowUp(rebar_mats, updater);
      Utils.blowUp(eccentricities, updater);
      Utils.blowUp(heights, updater);
      Utils.blowUp(as_values, 0.0, updater);
      Utils.blowUp(c_values, 0.0, updater);
      Utils.blowUp(alpha_values, 0.0, updater);

      List<Quadaria.CrossSections.CroSec_Shell_ElemData> layers =
        new List<Quadaria.CrossSections.CroSec_Shell_ElemData>(updater.Count());

      for (int i = 0; i < updater.Count(); ++i)
      {
        // Each element gets its own layer list: the concrete slab first, then one rebar layer per
        // reinforcement index.
        List<Quadaria.CrossSections.ShellLayer> data = new List<Quadaria.CrossSections.ShellLayer>();

        //Concrete slab.
        Quadaria.CrossSections.ShellLayer slab = new Quadaria.CrossSections.ShellLayer(
          heights[i], eccentricities[i], mats[i], 0.0, true);
        data.Add(slab);

        //Reinforcement.
        for (int j = 0; j < updater.Count(i); ++j)
        {

          //Is the place of the rebar relative to the center of the concrete slab determined by
          //the reinforcement cover or the eccentricity?
          double cover = c_values[i][j];

          // Rebar position relative to the slab mid-surface: a positive cover counts down from the
          // upper face and a negative one up from the lower face. With eccentricity 0 and height
          // 20, cover 3.5 gives 0 + 10 − 3.5 = 6.5 and cover −4.5 gives 0 − 10 + 4.5 = −5.5. A
          // cover of exactly 0 has sign 0 and puts the layer at the eccentricity.
          double cover_ecce_prop = eccentricities[i] + Math.Sign(cover) * heights[i] * 0.5 - cover;

          // For rebar the area takes the slot the slab uses for its height, the direction is
          // converted from degrees to radians, and the flag is false where the slab's is true.
          Quadaria.CrossSections.ShellLayer rebar = new Quadaria.CrossSections.ShellLayer(
            as_values[i][j], cover_ecce_prop, rebar_mats[i],
            Utils.ToRad(alpha_values[i][j]), false);
          data.Add(rebar);
        }
        layers.Add(new Quadaria.CrossSections.CroSec_Shell_ElemData(data));
      }

      // This constructor takes the per-element layer lists instead of the material, eccentricity
      // and height lists used by the plain shell.
      var cro_sec_shell = new Quadaria.CrossSections.CroSec_Shell(family, name, String.Empty, color, layers);
      foreach (var elem_id in elem_ids)
      {
        cro_sec_shell.AddElemId(elem_id);
      }
      DA.SetData(0, new GH_CrossSection(cro_sec_shell));
    }
  }
}
