/*
 * Builds a reinforced concrete shell cross section from one concrete layer and up to four
 * reinforcement layers. It has a constant form, with one value per input, and a variable form,
 * where lists and trees are mapped onto several faces. registerEvaluationUnits declares the inputs
 * and their defaults. SolveInstance reads them back, fills gaps with the static defaults, converts
 * areas and covers to base units, aligns every input to a shared DataTreeStructure, and builds one
 * CroSec_Shell_ElemData per entry of that structure. The is_constant_ flag, fixed in the
 * constructor, selects both the access kinds at registration and the reading path in
 * SolveInstance, so the two must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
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

namespace Quadaria.GHopper.CrossSections
{
    /// <summary>
    /// Standard cross sections of reinforced concrete shells.
    /// </summary>
    public class SubComponent_CroSec_Shell_RCStandard : SubComponent
    {
        /// <summary>
        /// Chosen at construction and never changed. It switches item and list access in the
        /// constant form to list and tree access in the variable form, and picks the names returned
        /// by name() and display_name().
        /// </summary>
        protected bool is_constant_;
        public SubComponent_CroSec_Shell_RCStandard(IGH_Component component, bool is_constant)
          : base(component)
        {
            is_constant_ = is_constant;
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            UnitConversion uLength = UnitsConversionFactory.Conv().cm();
            UnitConversion uArea = UnitsConversionFactory.Conv().cm2();
            UnitConversion uLength2 = UnitsConversionFactory.Conv().m();
            // Conversion for reinforcement area per unit length, built from the area unit over the
            // metre unit. SolveInstance rebuilds the same conversion to bring area inputs back to
            // base units, so both places must stay identical.
            UnitConversion longitudinal_reinforcement_per_length = new UnitConversion(uLength2.toUnit(1) / uArea.toUnit(1), $"[{uArea.unit}/{uLength2.unit}]");
            UnitConversion uStress = UnitsConversionFactory.Conv().MaterialStress();
            var unit = new EvaluationUnit(name(), display_name(), Resources._CreatesStandardCrossSectionsForReinforcedConcreteShellsWithFourOrthogonalReinforcementLayers, null)
            {
                Icon = Resources.OptimizeReinforcement
            };
            mngr.RegisterUnit(unit);

            // Constant form: single items for the materials, height and direction, plain lists for
            // areas and covers. This registration order fixes the indices SolveInstance reads:
            // reinforcement material, areas, covers and direction at 6 to 9.
            if (is_constant_)
            {
                unit.RegisterInputParam(new Param_FemMaterial(), Resources._Material_minus_Concrete, Resources._MatConcr,
                    Resources._MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIfN_3, GH_ParamAccess.item);
                unit.Inputs[0].Parameter.Optional = true;
                unit.RegisterInputParam(new Param_Number(), string.Format(Resources._Height0, uLength.unitB), Resources._Height,
                    string.Format(Resources._Height0OfTheCrossSection, uLength.unitB), GH_ParamAccess.item, new GH_Number(default_height));
                unit.Inputs[1].Parameter.Optional = true;
                unit.RegisterInputParam(new Param_FemMaterial(), Resources._Material_minus_Reinforcement, Resources._Mat_minus_Reinf,
                    Resources._MaterialOfReinforcementUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_, GH_ParamAccess.item);
                unit.Inputs[2].Parameter.Optional = true;
                Param_Number reinforcement_areas = new Param_Number();
                // The default areas are stored as persistent data so the input shows them. They
                // pass through toBase and then toUnit of the same conversion, because
                // SolveInstance treats whatever arrives here as display-unit values.
                reinforcement_areas.SetPersistentData(longitudinal_reinforcement_per_length.toUnit(longitudinal_reinforcement_per_length.toBase(default_as_list)).Select(i => new GH_Number(i)));
                unit.RegisterInputParam(reinforcement_areas, string.Format(Resources._ReinforcementAreas0, longitudinal_reinforcement_per_length.unitB), Resources._Areas,
                    string.Format(Resources._ListOfReinforcementAreas0OfTheCrossSectionOnlyTheFirstFourValuesPerCrossSectionWillBeConsidered, longitudinal_reinforcement_per_length.unitB), GH_ParamAccess.list);
                unit.Inputs[3].Parameter.Optional = true;
                Param_Number reinforcement_covers = new Param_Number();
                reinforcement_covers.SetPersistentData(uLength.toUnit(uLength.toBase(default_c_list)).Select(i => new GH_Number(i)));
                unit.RegisterInputParam(reinforcement_covers,
                    string.Format(Resources._ReinforcementConcreteCovers0, uLength.unitB), Resources._Covers,
                    string.Format(Resources._ListOfConcreteCovers0OfTheCrossSectionAPositiveValueCountsFromTheUpperCrossSectionBoundaryDownwardsA, uLength.unitB),
                    GH_ParamAccess.list);
                unit.Inputs[4].Parameter.Optional = true;
                unit.RegisterInputParam(new Param_Number(), Resources._PrincipalReinforcementDirectionDeg, Resources._Dir,
                    Resources._AngleDegOfTheTopReinforcementLayerRelativeToTheLocalX_minus_AxisAPositiveRotationAngleRotatesCounter, GH_ParamAccess.item, new GH_Number(default_alpha));
                unit.Inputs[5].Parameter.Optional = true;
            }
            else
            {
                // Variable form: lists for materials, heights and directions, and trees for areas
                // and covers, so each face can receive its own branch of reinforcement values.
                unit.RegisterInputParam(new Param_FemMaterial(), Resources._Materials_minus_Concrete, Resources._MatConcr,
                    Resources._MaterialsUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIf, GH_ParamAccess.list);
                unit.Inputs[0].Parameter.Optional = true;
                unit.RegisterInputParam(new Param_Number(), string.Format(Resources._Heights0, uLength.unitB), Resources._Heights,
                    string.Format(Resources._ListOfHeights0OfTheCrossSectionTheListOfHeightsIsMappedOnTheListOfFacesAccordingToTheLongestListPrin, uLength.unitB), GH_ParamAccess.list, new GH_Number(default_height));
                unit.Inputs[1].Parameter.Optional = true;
                unit.RegisterInputParam(new Param_FemMaterial(), Resources._Materials_minus_Reinforcement, Resources._MatsReinf,
                    Resources._MaterialsOfReinforcementUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_, GH_ParamAccess.list);
                unit.Inputs[2].Parameter.Optional = true;
                Param_Number reinforcement_areas = new Param_Number();
                reinforcement_areas.SetPersistentData(longitudinal_reinforcement_per_length.toUnit(longitudinal_reinforcement_per_length.toBase(default_as_list)).Select(i => new GH_Number(i)));
                unit.RegisterInputParam(reinforcement_areas,
                    string.Format(Resources._ReinforcementAreas0, longitudinal_reinforcement_per_length.unitB), Resources._Areas,
                    string.Format(Resources._ListOfListOfReinforcementAreas0OfTheCrossSectionTheListOfListOfReinforcementAreasWillBeMappedOnTheLi, longitudinal_reinforcement_per_length.unitB), GH_ParamAccess.tree);
                unit.Inputs[3].Parameter.Optional = true;
                Param_Number reinforcement_covers = new Param_Number();
                reinforcement_covers.SetPersistentData(uLength.toUnit(uLength.toBase(default_c_list)).Select(i => new GH_Number(i)));
                unit.RegisterInputParam(reinforcement_covers,
                    string.Format(Resources._ReinforcementConcreteCovers0, uLength.unitB), Resources._Covers,
                    string.Format(Resources._ListOfListOfConcreteCovers0OfTheCrossSectionAPositiveValueCountsFromTheUpperCrossSectionBoundaryDown_2, uLength.unitB),
                    GH_ParamAccess.tree);
                unit.Inputs[4].Parameter.Optional = true;
                unit.RegisterInputParam(new Param_Number(), Resources._PrincipalReinforcementDirectionsDeg, Resources._Dirs,
                    Resources._ListOfAnglesDegOfTheTopReinforcementLayerRelativeToTheLocalX_minus_AxisAPositiveRotationAngleRotates, GH_ParamAccess.list, new GH_Number(default_alpha));
                unit.Inputs[5].Parameter.Optional = true;
            }
        }

        public override string name()
        {
            // Each mode returns its own fixed name.
            if (!is_constant_)
                return "Shell RC Standard - Variable";
            return "Shell RC Standard - Const.";
        }

        public override string display_name()
        {
            if (!is_constant_)
                return Resources._ShellRCStdVar;
            return Resources._ShellRCStdConst;
        }

        /// <summary>
        /// Reads the shared and unit inputs, warns on zero-strength materials, aligns all per-face
        /// data and writes the assembled shell section to output 0. Warnings are appended to msg
        /// and never lower an existing Error level.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            // Reads family, name, element ids, colour, concrete materials, eccentricities and heights
            // from the shared inputs, with the default height and eccentricity filled in when
            // absent.
            Component_CroSec.ReadCroSecDataFromComponent(DA, default_ecce_z, default_height,
                Material_Default.Instance().concr, is_constant_, out msg, out level,
                out string cs_family, out string cs_name, out IList<string> elem_ids, out Color? color,
                out List<FemMaterial> mats, out List<double> transl, out List<double> heights);

            foreach(FemMaterial mat in mats)
            {
                // A concrete whose fc(0) is within 1e-8 of zero only raises a warning, and the
                // section is still built. Messages are appended to msg with no separator.
                if (Math.Abs(mat.fc(0)) < 1e-8)
                {
                    msg += "Material '" + mat.name + "' has no compressive strength.";
                    if (level != GH_RuntimeMessageLevel.Error)
                        level = GH_RuntimeMessageLevel.Warning;
                }
            }

            UnitConversion uLength = UnitsConversionFactory.Conv().cm();
            UnitConversion uArea = UnitsConversionFactory.Conv().cm2();
            UnitConversion uLength2 = UnitsConversionFactory.Conv().m();
            UnitConversion longitudinal_reinforcement_per_length = new UnitConversion(uLength2.toUnit(1)/uArea.toUnit(1), $"[{uArea.unit}/{uLength2.unit}]");
            
            GH_Structure<GH_Number> as_tree = new GH_Structure<GH_Number>();
            GH_Structure<GH_Number> c_tree = new GH_Structure<GH_Number>();
            List<FemMaterial> reinf_mats = new List<FemMaterial>();
            List<double> alpha = new List<double>();
            if (is_constant_)
            {
                GH_FemMaterial rmat_gh = null;
                // A missing reinforcement material falls back to the default reinforcing steel.
                reinf_mats.Add((DA.GetData(6, ref rmat_gh) ? rmat_gh.Value : Material_Default.Instance().reinf_steel));
                var as_list = new List<GH_Number>();
                DA.GetDataList(7, as_list);
                // An empty list is replaced by the four default areas. These are display-unit
                // values like user input, and they are converted together with user values further
                // below.
                if (as_list.Count == 0)
                    as_list.AddRange(ToGH.Values(default_as_list));
                // The constant form fills a single branch, so every face gets the same areas and
                // covers.
                as_tree.AppendRange(as_list);
                var c_list = new List<GH_Number>();
                DA.GetDataList(8, c_list);
                if (c_list.Count == 0)
                    c_list.AddRange(ToGH.Values(default_c_list));
                c_tree.AppendRange(c_list);
                double temp_alpha = default_alpha;
                DA.GetData(9, ref temp_alpha);
                alpha.Add(temp_alpha);
            }
            else
            {
                List<GH_FemMaterial> rmats_gh = new List<GH_FemMaterial>();
                // Null entries are replaced one by one with default steel. An input with no data
                // yields a single default steel entry.
                if(DA.GetDataList(6, rmats_gh))
                    reinf_mats.AddRange(from mat in FromGH.Values(rmats_gh) select (mat ?? Material_Default.Instance().reinf_steel));
                else
                    reinf_mats.Add(Material_Default.Instance().reinf_steel);
                
                DA.GetDataTree(7, out as_tree);
                // An empty tree gets one branch holding the four defaults, which is then shared by
                // every face.
                if(as_tree.IsEmpty)
                    as_tree.AppendRange(ToGH.Values(default_as_list));
                DA.GetDataTree(8, out c_tree);
                if (c_tree.IsEmpty)
                    c_tree.AppendRange(ToGH.Values(default_c_list));
                if (!DA.GetDataList(9, alpha))
                    alpha.Add(default_alpha);
            }
            
            foreach (FemMaterial mat in reinf_mats)
            {
                // Reinforcement whose ft(0) is effectively zero produces the same kind of warning
                // as concrete without compressive strength.
                if (Math.Abs(mat.ft(0)) < 1e-8)
                {
                    msg += "Material '" + mat.name + "' has no tensile strength.";
                    if (level != GH_RuntimeMessageLevel.Error)
                        level = GH_RuntimeMessageLevel.Warning;
                }
            }
            
            // Areas and covers move from display units to base units only after the defaults were
            // inserted, so defaults and user values are treated alike.
            as_tree = ExtensionsUtilities.ToBase(longitudinal_reinforcement_per_length, as_tree);
            c_tree = ExtensionsUtilities.ToBase(uLength, c_tree);

            // Every input's shape is registered with one DataTreeStructure. Its Count() and
            // Count(i) then drive the expansion and the face loop below.
            DataTreeStructure tree = new DataTreeStructure();
            tree.update(mats);
            tree.update(reinf_mats);
            tree.update(transl);
            tree.update(heights);
            ExtensionsUtilities.Update(tree, as_tree, c_tree);
            tree.update(alpha);
            tree.setItemCount(4); // 4 reinforcement layers
            
            List<List<double>> areas = FromGH.Values(as_tree);
            List<List<double>> c = FromGH.Values(c_tree);
            // blowUp brings each list to the tree's shape so that index i is valid for every face.
            // Areas and covers use 0.0 as their fill value.
            Utils.blowUp(mats, tree);
            Utils.blowUp(reinf_mats, tree);
            Utils.blowUp(transl, tree);
            Utils.blowUp(heights, tree);
            Utils.blowUp(areas, 0.0, tree);
            Utils.blowUp(c, 0.0, tree);
            Utils.blowUp(alpha, tree);
            
            // Angle offsets in degrees, added to alpha per layer: layers 0 and 3 follow alpha, and
            // layers 1 and 2 run at alpha + 90. The array has four entries, so Count(i) must not
            // exceed four.
            double[] angle_layer = new[] {0.0, 90.0, 90.0, 0.0};
            
            List<CroSec_Shell_ElemData> elem_data = new List<CroSec_Shell_ElemData>(tree.Count());
            for (int i = 0; i < tree.Count(); i++)
            {
                List<ShellLayer> layers = new List<ShellLayer>();
                // main material layer
                ShellLayer main_layer = new ShellLayer(heights[i], transl[i], mats[i], 0.0, true);
                layers.Add(main_layer);
                // reinforcement layers
                for (int j = 0; j < tree.Count(i); j++)
                {
                    // the reinforcement concrete cover defines the axes of inertia of the reinforcement area
                    double eccent = c[i][j];
                    // Turns a cover into an eccentricity from the mid-surface: a positive cover is
                    // measured down from the upper face, a negative one up from the lower face.
                    // Example with height 20 and offset 0: cover 3.5 gives 10 - 3.5 = 6.5, and
                    // cover -4.5 gives -10 + 4.5 = -5.5. A zero cover has Math.Sign 0 and places
                    // the layer on the mid-surface.
                    double cover = transl[i] + Math.Sign(eccent) * heights[i] * 0.5 - eccent;

                    // The area goes into the thickness slot of ShellLayer, and the angle is
                    // converted to radians. Each reinforcement layer of face i uses that face's
                    // reinforcement material and alpha.
                    ShellLayer layer = new ShellLayer(areas[i][j], cover, reinf_mats[i], Utils.ToRad(alpha[i] + angle_layer[j]), false);
                    layers.Add(layer);
                }
                // check if the lower reinforcement layer lies below the upper reinforcement layer to avoid crushed concrete zones
                if (layers.Count > 4 && layers[1].eccent < layers[4].eccent | layers[2].eccent < layers[3].eccent )
                {
                    // layers[1] to layers[4] hold reinforcement j = 0 to 3, so the check compares
                    // the outer pair and the inner pair. Since && binds looser than |, the Count >
                    // 4 guard covers both comparisons. Example with height 6 and the default
                    // covers in the same unit: the inner layers land at 3 - 4.5 = -1.5 and -3 +
                    // 4.5 = 1.5, so layers[2] < layers[3] and this warning is added.
                    msg += "Face #" + i + ": Lower reinforcement lies above upper reinforcement. This will lead to crushed concrete zones when calculating reinforcement areas. \n";
                    if (level != GH_RuntimeMessageLevel.Error)
                        level = GH_RuntimeMessageLevel.Warning;
                }

                elem_data.Add(new CroSec_Shell_ElemData(layers));
            }

            // The third argument is an empty string. Every element id from the shared inputs is
            // attached before output 0 is set.
            CroSec cro_sec = new CroSec_Shell(cs_family, cs_name, string.Empty, color, elem_data);
            foreach (var elem_id in elem_ids)
                cro_sec.AddElemId(elem_id);
            DA.SetData(0, new GH_CrossSection(cro_sec));
        }
        /// <summary>
        /// Fallback height passed to the shared reader when no height is supplied.
        /// </summary>
        private static double default_height = 20.0;
        private static double default_ecce_z = 0;
        /// <summary>
        /// Four zero areas, one per layer, in the display unit of the area-per-length conversion.
        /// </summary>
        private static List<double> default_as_list = new List<double>{ 0.0, 0.0, 0.0, 0.0 };
        /// <summary>
        /// Default covers in the display length unit, ordered to match angle_layer. With height 20
        /// and offset 0 they place the layers at 6.5, 5.5, -5.5 and -6.5, from top outer to bottom
        /// outer.
        /// </summary>
        private static List<double> default_c_list = new List<double> { 3.5, 4.5, -4.5, -3.5 };
        private static double default_alpha = 0.0;
    }
}
