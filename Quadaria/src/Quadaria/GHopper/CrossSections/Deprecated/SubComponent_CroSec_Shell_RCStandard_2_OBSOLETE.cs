/*
 * Builds reinforced-concrete shell cross sections with one concrete layer and up to four
 * reinforcement layers per element. The constant variant takes single values; the variable variant
 * takes lists and trees that are matched to the faces. registerEvaluationUnits declares six unit
 * inputs. SolveInstance reads the concrete material, height and eccentricity through
 * Component_CroSec_2_OBSOLETE.readCroSecDataFromComponent, then reads the reinforcement inputs
 * itself from host slots 6 to 9. It converts areas and covers to base units, expands every list to
 * a common DataTreeStructure and builds one CroSec_Shell_ElemData per element from ShellLayer
 * objects.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.Utilities;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
  public class SubComponent_CroSec_Shell_RCStandard_2_OBSOLETE : SubComponent
  {
    /// <summary>
    /// Defaults: the height, four equal reinforcement areas, and four covers. The covers are
    /// ordered from top to bottom; positive values are measured from the upper face and negative
    /// values from the lower face.
    /// </summary>
    static double default_height = 20.0;
    static double default_ecce_z = 0;
    static List<double> default_as_list = new List<double>() { 3.92, 3.92, 3.92, 3.92 };
    static List<double> default_c_list = new List<double>() { 3.5, 4.5, -4.5, -3.5 };
    /// <summary>
    /// Default angle of the top reinforcement layer, in degrees.
    /// </summary>
    static double default_alpha = 0;

    protected bool is_constant_;
    public SubComponent_CroSec_Shell_RCStandard_2_OBSOLETE(
      IGH_Component component, bool is_constant) : base(component)
    {
      is_constant_ = is_constant;
    }


    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      var units = UnitsConversionFactory.Conv();
      UnitConversion cm = units.cm();
      UnitConversion cm2 = units.cm2();
      UnitConversion m = units.m();

      // Areas per length: the factor is the base-to-display factor of m divided by that of cm2,
      // and the label pairs the two unit names. SolveInstance builds the same conversion again, so
      // the two must stay in step.
      UnitConversion kN_m2 = new UnitConversion(m.toUnit(1.0) / cm2.toUnit(1.0), "[" + cm2.unit + "/" + m.unit + "]");
      var kN_cm2 = units.kN_cm2();

      var unit = new EvaluationUnit(name(), display_name(), "Creates standard cross sections for reinforced concrete shells with four orthogonal reinforcement layers.")
      {
        Icon = Resources.ShellCrossSection
      };
      mngr.RegisterUnit(unit);

      // The unit's inputs are Material-Concrete (0), Height (1), Material-Reinforcement (2), Areas
      // (3), Covers (4) and Dir (5). SolveInstance reads inputs 2 to 5 from host slots 6 to 9.
      if (is_constant_)
      {
        unit.RegisterInputParam(
          new Param_GenericObject(),
          "Material-Concrete",
          "Material-Concr",
          "Material to be used for the cross section. " +
          "Overrules the material definition supplied at the Assemble-component. " +
          "If nothing is given the default concrete " +
          "(C30/37 according to EC2) will be used.",
          GH_ParamAccess.item,
          new GH_FemMaterial(Material_Default.Instance().concr));
        unit.Inputs[0].Parameter.Optional = true;

        unit.RegisterInputParam(
          new Param_Number(),
          "Height " + cm.unitB,
          "Height",
          "Height " + cm.unitB + " of the cross section.",
          GH_ParamAccess.item,
          new GH_Number(default_height));
        unit.Inputs[1].Parameter.Optional = true;

        unit.RegisterInputParam(
          new Param_GenericObject(),
          "Material-Reinforcement",
          "Material-Reinf",
          "Material of reinforcement to be used for the cross section. " +
          "Overrules the material definition supplied at the Assemble-component. " +
          "If nothing is given the default reinforcement steel " +
          "(BSt500 according to EC2) will be used.",
          GH_ParamAccess.item,
          new GH_FemMaterial(Material_Default.Instance().reinf_steel)
        );
        unit.Inputs[2].Parameter.Optional = true;

        Param_Number param_asList = new Param_Number();
        // The defaults pass through toBase and then toUnit, so they are stored as display-unit
        // numbers; the toUnit and toBase calls need to stay paired.
        param_asList.SetPersistentData(kN_m2.toUnit(kN_m2.toBase(default_as_list)));
        unit.RegisterInputParam(
          param_asList,
          "Reinforcement Areas " + kN_m2.unitB,
          "Areas",
          "List of reinforcement areas " + kN_m2.unitB + " of the cross section. " +
          "Only the first four values per cross section will be considered.",
          GH_ParamAccess.list);
        unit.Inputs[3].Parameter.Optional = true;

        Param_Number param_cList = new Param_Number();
        param_cList.SetPersistentData(cm.toUnit(cm.toBase(default_c_list)));
        unit.RegisterInputParam(
          param_cList,
          "Reinforcement Concrete Covers " + cm.unitB,
          "Covers",
          "List of concrete covers " + cm.unitB + " of the cross section. " +
          "A positive value counts from the upper cross section boundary downwards, a negative value counts from the lower cross section boundary upwards. " +
          "The layers are assumed to be ordered from top (c>0) to bottom (c<0). " +
          "Only the first four values per cross section will be considered.",
          GH_ParamAccess.list);
        unit.Inputs[4].Parameter.Optional = true;

        unit.RegisterInputParam(
          new Param_Number(),
          "Principal Reinforcement Direction [deg]",
          "Dir",
          "Angle [deg] of the top reinforcement layer relative to the local x-axis. " +
          "A positive rotation angle rotates counter clockwise if the local z-axis points towards the observer. " +
          "The 2nd to 4th layer are assumed to have these angles relative to the 1st layer: 90[deg], 90[deg], 0[deg].",
          GH_ParamAccess.item,
          new GH_Number(default_alpha));
        unit.Inputs[5].Parameter.Optional = true;
      }
      else
      {
        // Variable variant: concrete and reinforcement materials, heights and angles are lists,
        // while areas and covers are trees, so each face can carry its own set of four values.
        unit.RegisterInputParam(
          new Param_GenericObject(),
          "Materials-Concrete",
          "Materials-Concr",
          "Materials to be used for the cross section. " +
          "Overrules the material definition supplied at the Assemble-component. " +
          "If nothing is given the default concrete " +
          "(C30/37 according to EC2) will be used. " +
          "Materials are attached to the faces of the shell according to the longest list principle.",
          GH_ParamAccess.list,
          new GH_FemMaterial(Material_Default.Instance().concr));
        unit.Inputs[0].Parameter.Optional = true;

        unit.RegisterInputParam(
          new Param_Number(),
          "Heights " + cm.unitB,
          "Heights",
          "List of heights" + cm.unitB + " of the cross section. " +
          "The list of heights is mapped on the list of faces according to the longest list principle.",
          GH_ParamAccess.list,
          new GH_Number(default_height));
        unit.Inputs[1].Parameter.Optional = true;

        unit.RegisterInputParam(
          new Param_GenericObject(),
          "Materials-Reinforcement",
          "Materials-Reinf",
          "Materials of reinforcement to be used for the cross section. " +
          "Overrules the material definition supplied at the Assemble-component. " +
          "If nothing is given the default reinforcement steel " +
          "(BSt500 according to EC2) will be used. " +
          "Materials are attached to the faces of the shell according to the longest list principle.",
          GH_ParamAccess.list,
          new GH_FemMaterial(Material_Default.Instance().reinf_steel)
        );
        unit.Inputs[2].Parameter.Optional = true;

        Param_Number param_asList = new Param_Number();
        param_asList.SetPersistentData(kN_m2.toUnit(kN_m2.toBase(default_as_list)));
        unit.RegisterInputParam(
          param_asList,
          "Reinforcement Areas " + kN_m2.unitB,
          "Areas",
          "List of list of reinforcement areas " + kN_m2.unitB + " of the cross section. The list of list of reinforcement areas will be mapped on the list of faces according to the longest list principle. " +
          "Only the first four values per cross section will be considered.",
          GH_ParamAccess.tree);
        unit.Inputs[3].Parameter.Optional = true;

        Param_Number param_cList = new Param_Number();
        param_cList.SetPersistentData(cm.toUnit(cm.toBase(default_c_list)));
        unit.RegisterInputParam(
          param_cList,
          "Reinforcement Concrete Covers " + cm.unitB,
          "Covers",
          "List of list of concrete covers " + cm.unitB + " of the cross section. " +
          "A positive value counts from the upper cross section boundary downwards, a negative value counts from the lower cross section boundary upwards. " +
          "The list of list of cover thicknesses will be mapped on the list of faces according to the longest list principle. " +
          "The layers are assumed to be ordered from top (c>0) to bottom (c<0). " +
          "Only the first four values per cross section will be considered.",
          GH_ParamAccess.tree);
        unit.Inputs[4].Parameter.Optional = true;

        unit.RegisterInputParam(
          new Param_Number(),
          "Principal Reinforcement Directions [deg]",
          "Dirs",
          "List of angles [deg] of the top reinforcement layer relative to the local x-axis. " +
          "A positive rotation angle rotates counter clockwise if the local z-axis points towards the observer. " +
          "The 2nd to 4th layer are assumed to have these angles relative to the 1st layer: 90[deg], 90[deg], 0[deg]. " +
          "The list of angles is mapped on the list of faces according to the longest list principle.",
          GH_ParamAccess.list,
          new GH_Number(default_alpha));
        unit.Inputs[5].Parameter.Optional = true;
      }
    }

    public override string name() => is_constant_ ? "Shell RC Standard - Const." : "Shell RC Standard - Variable";
    public override string display_name() => is_constant_ ? "ShellRC Std Const" : "ShellRC Std Var";


    public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      string cscale, desc;
      List<string> ids;
      Color? color;
      List<FemMaterial> subelementMaterialsList;
      List<double> heights;
      List<double> ecc_zs;

      // The shared reader supplies the concrete material, heights and eccentricities, plus the id
      // list, color, scale, description and messages.
      Component_CroSec_2_OBSOLETE.readCroSecDataFromComponent(DA,
        default_ecce_z,
        default_height,
        is_constant_,
        out msg, out level,
        out cscale, out desc, out ids, out color,
        out subelementMaterialsList, out heights, out ecc_zs);


      UnitsConversionFactory units = UnitsConversionFactory.Conv();
      UnitConversion cm = units.cm();
      UnitConversion cm2 = units.cm2();
      var kN_cm2 = units.kN_cm2();
      UnitConversion m = units.m();

      // Rebuilt here exactly as in registerEvaluationUnits, so that input values in cm2/m are
      // converted back to base units.
      UnitConversion kN_m2 = new UnitConversion(m.toUnit(1.0) / cm2.toUnit(1.0), "[" + cm2.unit + "/" + m.unit + "]");

      GH_Structure<GH_Number> as_tree = new GH_Structure<GH_Number>();
      GH_Structure<GH_Number> c_tree = new GH_Structure<GH_Number>();
      List<List<double>> reinforcementAreasAsTree = new List<List<double>>();
      List<List<double>> reinforcementCoversAsTree = new List<List<double>>();
      List<FemMaterial> reinforcementMaterialsTree = new List<FemMaterial>();
      List<double> alphas = new List<double>();


      // If a reinforcement input is not supplied, the matching default is added. The material
      // falls back to null, which is handed on to ShellLayer as is.
      if (is_constant_)
      {
        GH_FemMaterial reinforcementMaterial = null;
        if (DA.GetData(6, ref reinforcementMaterial))
          reinforcementMaterialsTree.Add(reinforcementMaterial.Value);
        else
          reinforcementMaterialsTree.Add(null);

        List<GH_Number> reinforcementAreas = new List<GH_Number>();
        if (!DA.GetDataList(7, reinforcementAreas))
          reinforcementAreas.AddRange(ToGH.Values(default_as_list));
        as_tree.AppendRange(reinforcementAreas);

        List<GH_Number> reinforcementCovers = new List<GH_Number>();
        if (!DA.GetDataList(8, reinforcementCovers))
          reinforcementCovers.AddRange(ToGH.Values(default_c_list));
        c_tree.AppendRange(reinforcementCovers);

        double alpha = default_alpha;
        // alpha keeps default_alpha if GetData finds nothing.
        DA.GetData(9, ref alpha);
        alphas.Add(alpha);
      }
      else
      {
        List<GH_FemMaterial> reinfMat = new List<GH_FemMaterial>();

        if (DA.GetDataList(6, reinfMat))
          reinforcementMaterialsTree = FromGH.Values(reinfMat);
        else
          reinforcementMaterialsTree.Add(null);

        if (!DA.GetDataTree(7, out as_tree))
          as_tree.AppendRange(ToGH.Values(default_as_list));

        if (!DA.GetDataTree(8, out c_tree))
          c_tree.AppendRange(ToGH.Values(default_c_list));

        if (!DA.GetDataList(9, alphas))
          alphas.Add(default_alpha);
      }


      // Areas and covers are converted to base units before the structure is built; heights and
      // eccentricities arrive from the shared reader already converted.
      as_tree = kN_m2.ToBase(as_tree);
      c_tree = cm.ToBase(c_tree);

      // Every per-face input feeds the structure, and areas and covers supply the branch shape.
      // setItemCount(4) runs before blowUp, matching the limit of four layers stated in the input
      // descriptions.
      DataTreeStructure trStruct = new DataTreeStructure();
      trStruct.update(subelementMaterialsList);
      trStruct.update(reinforcementMaterialsTree);
      trStruct.update(heights);
      trStruct.update(ecc_zs);

      trStruct.Update(as_tree, c_tree);
      trStruct.update(alphas);
      trStruct.setItemCount(4);

      reinforcementAreasAsTree = FromGH.Values(as_tree);
      reinforcementCoversAsTree = FromGH.Values(c_tree);

      // The loop below indexes every list up to trStruct.Count() and every branch up to
      // trStruct.Count(i), so each list is expanded to that shape first.
      Utils.blowUp(subelementMaterialsList, trStruct);
      Utils.blowUp(reinforcementMaterialsTree, trStruct);
      Utils.blowUp(heights, trStruct);
      Utils.blowUp(ecc_zs, trStruct);

      Utils.blowUp(reinforcementAreasAsTree, 0.0, trStruct);
      Utils.blowUp(reinforcementCoversAsTree, 0.0, trStruct);
      Utils.blowUp(alphas, trStruct);

      // Angle offset of each reinforcement layer from the first. For example, alpha 30 gives layer
      // angles of 30, 120, 120 and 30 degrees.
      double[] alpha_deltas = new double[4] { 0, 90, 90, 0 };

      var cross_section_shell_elem_data = new List<CroSec_Shell_ElemData>(trStruct.Count());

      for (int i = 0; i < trStruct.Count(); ++i)
      {
        var shell_layers = new List<ShellLayer>() { };

        // The first layer of each element is the concrete layer. Its angle is 0, and it is the
        // only layer built with the flag set to true.
        var slayer = new ShellLayer(ecc_zs[i], heights[i],
                            subelementMaterialsList[i], 0, true);
        shell_layers.Add(slayer);

        for (int j = 0; j < trStruct.Count(i); ++j)
        {
          double ci = reinforcementCoversAsTree[i][j];
          // Layer position measured from the section data: a positive cover is subtracted from the
          // eccentricity shifted up by half the height, a negative cover from the eccentricity
          // shifted down by half the height. Example: height 20, ecc 0, cover 3.5 gives 6.5; cover -3.5 gives -6.5.
          // (readCroSecDataFromComponent hands the eccentricities out in heights, the heights in ecc_zs.)
          double ecc = heights[i] + (System.Math.Sign(ci) * ecc_zs[i]) / 2 - ci;

          // Reinforcement layer: the area, its position, the shared reinforcement material, and
          // the angle converted to radians. The flag is false, unlike the concrete layer.
          var rlayer = new ShellLayer(
              reinforcementAreasAsTree[i][j],
              ecc,
              reinforcementMaterialsTree[i],
              Utils.ToRad(alphas[i] + alpha_deltas[j]),
              false
          );

          shell_layers.Add(rlayer);
        }

        cross_section_shell_elem_data.Add(new CroSec_Shell_ElemData(shell_layers));
      }

      // This overload takes the per-element layer data instead of separate material and height
      // lists.
      var cross_section = new CroSec_Shell(cscale, desc, string.Empty, color, cross_section_shell_elem_data);
      foreach (string id in ids) cross_section.AddElemId(id);

      DA.SetData(0, new GH_CrossSection(cross_section));
    }
  }
}
