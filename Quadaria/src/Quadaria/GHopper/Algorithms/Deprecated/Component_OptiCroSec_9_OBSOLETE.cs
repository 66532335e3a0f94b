/*
 * Runs the cross-section optimizer as a Grasshopper switcher component that is hidden from the
 * toolbar. RegisterInputParams sets up eight inputs at indices 0 to 7. RegisterEvaluationUnits
 * appends seven settings inputs, which SolveInstance_ reads at indices 8 to 14 in the order they
 * are registered. Each solve first checks the license and whether the model can be used for
 * displacement calculation. It then gathers inputs with fallbacks, converts displacement limits
 * from centimetres to base units and calls OptiCroSec.solve once. Finally it writes the optimized
 * model, mass, displacements, energy changes and insufficient-element lists to the outputs,
 * converted back to display units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Linq.Enumerable;

using Quadaria.Algorithms;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Licenses;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Results;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Param_String = Grasshopper.Kernel.Parameters.Param_String;
using Rhino.Geometry;
using FromGH = Quadaria.GHopper.Utilities.FromGH;
using ToGH = Quadaria.GHopper.Utilities.ToGH;
using Param_GenericObject = Grasshopper.Kernel.Parameters.Param_GenericObject;


namespace Quadaria.GHopper.Algorithms.Deprecated
{
    /// <summary>
    /// Keeps no state of its own between solves. Every value travels from DA through locals in
    /// SolveInstance_ into a single OptiCroSec.solve call and back out through DA.
    /// </summary>
    public class Component_OptiCroSec_9_OBSOLETE : GH_SwitcherComponent
        
    {
        /// <summary>
        /// Default values for the settings inputs. default_max_iter seeds both iteration inputs and
        /// their fallbacks in SolveInstance_. default_n_samples, default_elast_design and
        /// default_frameSway seed the matching settings inputs.
        /// </summary>
        private const string default_elemId = "";
        private const int default_max_iter = 5;
        private const int default_n_samples = 3;
        private const bool default_elast_design = true;
        private const bool default_frameSway = true;
        /// <summary>
        /// Matches the -1 that SolveInstance_ uses when no scalar displacement limit is given.
        /// </summary>
        private const double default_max_deform = -1;
        private const double default_target_util = 1;



        /// <summary>
        /// Passes the localized name with a leading space, then nickname, description, category and
        /// subcategory, to the switcher base.
        /// </summary>
        public Component_OptiCroSec_9_OBSOLETE()
        : base(" " + Properties
                        .Resources
                        ._OptimizeCrossSection_Quadaria3D_,
                        Properties.Resources._OptiCroSec,
                        Properties
                        .Resources
                        ._SelectsOptimumCrossSectionsForBeamsAndShellsInTheModel,
                        CategoryName.name(),
                        SubCategoryName.algorithms())
        {
            // Turns off the viewport preview of this component's geometry.
            Hidden = true;
        }

        public override Guid ComponentGuid
        {
            // Grasshopper matches saved definitions to this class by this GUID, so it must stay
            // fixed for existing files to load the component.
            get { return new Guid("D3CD0EC7-3D0F-4A46-BCB3-8D8676F48CE2"); }
        }

        /// <summary>
        /// Hidden exposure keeps the component off the ribbon, while definitions that already
        /// contain it still load it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties
                                                         .Resources
                                                         .OptimizeCrossSection;

        /// <summary>
        /// SolveInstance_ reads these eight inputs by position, so their order here must stay in
        /// step with the indices used there.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Used only for the centimetre unit label in the displacement input's name and
            // description.
            var conv = UnitsConversionFactory.Conv();

            pManager.AddParameter(new Param_Model(),
                                  Properties.Resources._Model,
                                  Properties.Resources._Model,
                                  Properties.Resources._ModelForWhichToOptimizeTheCrossSections,
                                  GH_ParamAccess.item);

            // Generic so that any identifier objects can reach ComponentUtilities.GetElementIds.
            // If nothing is supplied, SolveInstance_ replaces the empty list with one empty
            // identifier.
            int idx = pManager.AddGenericParameter(Properties.Resources._ElemIdentifiers,
                                                    Properties.Resources._ElemIds, 
                                                    Properties.Resources._ListOfIdentifiersOfSingleElementsThatTakePartInCrossSectionDesignByDefaultTheWholeStructureIsInclude,
                                                    GH_ParamAccess.list);
            Params.Input[idx].Optional = true;

            // Registered as text but read as generic goo in SolveInstance_, where the same
            // GetElementIds helper as for elements converts it.
            idx = pManager.AddTextParameter(Properties.Resources._GroupIdentifiers,
                                            Properties.Resources._GroupIds,
                                            Properties.Resources._ListOfIdentifiersOfGroupsOfElementsThatTakePartInCrossSectionDesignAndShallHaveUniformCrossSectionYo,
                                            GH_ParamAccess.list);
            Params.Input[idx].Optional = true;

            // Not optional. Without cross sections, GetDataList fails and SolveInstance_ returns
            // without solving.
            pManager.AddParameter(new Param_CrossSection(),
                                  Properties.Resources._CrossSections,
                                  Properties.Resources._CroSecs,
                                  Properties.Resources._ListOfCrossSectionsForTheOptimizationNMakeSureThatTheMorePreferable_Lighter_ProfilesComeFirstInTheLi, 
                                  GH_ParamAccess.list);

            // Default 1 means full utilization. SolveInstance_ starts from the same value.
            idx = pManager.AddNumberParameter(Properties.Resources._MaximumUtilization,
                                              Properties.Resources._MaxUtil,
                                              Properties.Resources._TargetValueOfTheElementUtilization10MeansFullUtilization,
                                              GH_ParamAccess.item,
                                              1);
            Params.Input[idx].Optional = true;

            // When left empty, SolveInstance_ checks utilization against every load case id of the
            // model's combination collection.
            idx = pManager.AddTextParameter(Properties.Resources._LoadCasesUtil,
                                            Properties.Resources._LCasesUtil,
                                            Properties.Resources._NamesOfLoadCaseCombinationsUsedForCheckingTheMaximumUtilization,
                                            GH_ParamAccess.list);
            Params.Input[idx].Optional = true;
            
            // Takes a number or a vector in centimetres. SolveInstance_ tries a number first and
            // then a vector, whose positive components each become a separate limit.
            idx = pManager.AddGenericParameter(string.Format(Properties.Resources._MaximumDisplacement0, conv.cm().unitB),
                                               Properties.Resources._MaxDisp,
                                               string.Format(Properties.Resources._MaximumAdmissibleDisplacement0ForAllLoadCasesIfNegativeNoLimitExistsIfGivenAsAVectorTheDisplacementC, conv.cm().unitB),
                                               GH_ParamAccess.item); 
            Params.Input[idx].Optional = true;
            
            // When left empty, the utilization load cases are reused, but only if a scalar limit
            // of zero or more was given.
            idx = pManager.AddTextParameter(Properties.Resources._LoadCasesDisp,
                                            Properties.Resources._LCasesDisp,
                                            Properties.Resources._NamesOfLoadCaseCombinationsUsedForCheckingTheMaximumDisplacement,
                                            GH_ParamAccess.list);
            Params.Input[idx].Optional = true;
        }

        /// <summary>
        /// Output indices 0 to 6 here are the indices that SolveInstance_ writes to with SetData
        /// and SetDataList.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            var conv = UnitsConversionFactory.Conv();

            pManager.RegisterParam(new Param_Model(),
                                   Properties.Resources._OptimizedModel,
                                   Properties.Resources._Model,
                                   Properties.Resources._ModelWithOptimizedCrossSections);
 
            pManager.Register_StringParam(Properties.Resources._Info,
                                          Properties.Resources._Info,
                                          Properties.Resources._InformationRegardingTheCrossSectionDesignProcess);

            // Filled with the optimized model's mass, converted from base units to kilograms.
            pManager.Register_DoubleParam(string.Format(Properties.Resources._Mass0, conv.kg().unitB), 
                                          Properties.Resources._Mass, 
                                          string.Format(Properties.Resources._MassOfStructureIn0, conv.kg().unitB));
     
            // Filled from the forceEs list returned by OptiCroSec.solve, converted to centimetres.
            pManager.Register_DoubleParam(string.Format(Properties.Resources._MaximumDisplacement0, conv.cm().unitB),
                                          Properties.Resources._MaxDisp,
                                          string.Format(Properties.Resources._MaximumDisplacement0OfEachLoad_minus_CaseOfTheModelAtEnd_minus_PointsAndMid_minus_PointsOfElements, conv.cm().unitB));

            // Filled from the dEs list returned by OptiCroSec.solve, converted to kNm.
            pManager.Register_DoubleParam(string.Format(Properties.Resources._ElasticEnergyChange0, conv.kNm().unitB),
                                          Properties.Resources._DEnergy,
                                          string.Format(Properties.Resources._ChangeOfTheInternalElasticEnergy0OfEachLoad_minus_CasesOfTheModelComputedAsTheScalarProductOfExterna, conv.kNm().unitB));

            // The serviceability and ultimate limit state identifiers are passed on as strings
            // from the two index lists returned by the solver.
            pManager.Register_StringParam(Properties.Resources._InsufficientSLS,
                                          Properties.Resources._InsSLS,
                                          Properties.Resources._ListOfIndexesOfElementsWithInsufficientCrossSectionForServiceabilityLimitState_SLS_InCaseOfShellsThe);
            
            pManager.Register_StringParam(Properties.Resources._InsufficientULS,
                                          Properties.Resources._InsULS,
                                          Properties.Resources._ListOfIndexesOfElementsWithInsufficientCrossSectionForUltimateLimitState_ULS_InCaseOfShellsTheNotati);
        }


        /// <summary>
        /// Adds one evaluation unit with seven settings inputs. Position k in unit.Inputs
        /// corresponds to DA index 8 + k in SolveInstance_.
        /// </summary>
        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            var iniConf = IniConfigData.IniConfig;

            var unit = new EvaluationUnit("Optimize Cross Section",
                                          Properties
                                          .Resources
                                          ._OptiCroSec,
                                          Properties
                                          .Resources
                                          ._SelectsOptimumCrossSectionsForBeamsAndShellsInTheModelUsingEC3,
                                          Properties.Resources.OptimizeCrossSection);
            mngr.RegisterUnit(unit);

            unit.RegisterInputParam(new Param_Integer(),
                                    Properties
                                    .Resources
                                    ._UltimateLimitStateIterations,
                                    Properties.Resources._ULSIter,
                                    Properties
                                    .Resources
                                    ._MaximumNumberOfIterationsToBeUsedForTheUltimateLimitState_ULS_CrossSectionOptimizationCrossSectionOp, 
                                    GH_ParamAccess.item, 
                                    new GH_Integer(default_max_iter));

            // Each settings input is optional, so its default value applies when nothing is
            // connected.
            unit.Inputs[0].Parameter.Optional = true;

            unit.RegisterInputParam(new Param_Integer(),
                                    Properties
                                    .Resources
                                    ._DisplacementIterations, 
                                    Properties.Resources._DispIter,
                                    Properties
                                    .Resources
                                    ._MaximumNumberOfIterationsToBeUsedForTheCrossSectionOptimizationWithRespectToTheMaximumAdmissibleDisp,
                                    GH_ParamAccess.item, 
                                    new GH_Integer(default_max_iter));

            unit.Inputs[1].Parameter.Optional = true;


            unit.RegisterInputParam(new Param_Integer(),
                                    Properties
                                    .Resources
                                    ._NumberOfSamplePoints, 
                                    Properties.Resources._NSamples,
                                    Properties
                                    .Resources
                                    ._NumberOfSamplePointsWhereCrossSectionForcesAndResistanceAreComparedForCrossSectionDesign,
                                    GH_ParamAccess.item, 
                                    new GH_Integer(default_n_samples));

            unit.Inputs[2].Parameter.Optional = true;

            unit.RegisterInputParam(new Param_Boolean(),
                                    Properties
                                    .Resources
                                    ._ElasticDesign,
                                    Properties.Resources._Elast,
                                    Properties
                                    .Resources
                                    ._IfTrueElasticCrossSectionDesignFalsePlasticCrossSectionDesignDefaultTrue,
                                    GH_ParamAccess.item, 
                                    new GH_Boolean(default_elast_design));

            unit.Inputs[3].Parameter.Optional = true;

            // The safety factor defaults are read from the ini configuration under the EN 1993
            // keys M0 and M1. SolveInstance_ uses the same keys for its fallbacks.
            unit.RegisterInputParam(new Param_Number(),
                                    Properties.Resources._GammaM0,
                                    Properties.Resources._GammaM0,
                                    Properties
                                    .Resources
                                    ._MaterialSafetyFactorInCaseThatBucklingDoesNotLeadToFailure,
                                    GH_ParamAccess.item, 
                                    new GH_Number(iniConf.Gamma_EN1993("M0")));

            unit.Inputs[4].Parameter.Optional = true;

            unit.RegisterInputParam(new Param_Number(),
                                    Properties.Resources._GammaM1,
                                    Properties.Resources._GammaM1,
                                    Properties
                                    .Resources
                                    ._MaterialSafetyFactorInCaseThatBucklingLeadsToFailure,
                                    GH_ParamAccess.item, 
                                    new GH_Number(iniConf.Gamma_EN1993("M1")));

            unit.Inputs[5].Parameter.Optional = true;

            unit.RegisterInputParam(new Param_Boolean(),
                                    Properties.Resources._SwayFrame,
                                    Properties.Resources._SwayFrame,
                                    Properties
                                    .Resources
                                    ._TrueIfBucklingInvolvesSidewaysSwayOfTheStructure,
                                    GH_ParamAccess.item, 
                                    new GH_Boolean(default_frameSway));

            unit.Inputs[6].Parameter.Optional = true;


            // Collapsed menu that holds all seven settings plugs, so they stay folded away until
            // the user expands it.
            GH_ExtendableMenu menuSettings = new GH_ExtendableMenu(0, "menu_settings") { Name = "Settings" };
            menuSettings.Collapse();
            unit.AddMenu(menuSettings);

            menuSettings.RegisterInputPlug(unit.Inputs[0]);
            menuSettings.RegisterInputPlug(unit.Inputs[1]);
            menuSettings.RegisterInputPlug(unit.Inputs[2]);
            menuSettings.RegisterInputPlug(unit.Inputs[3]);
            menuSettings.RegisterInputPlug(unit.Inputs[4]);
            menuSettings.RegisterInputPlug(unit.Inputs[5]);
            menuSettings.RegisterInputPlug(unit.Inputs[6]);
        }


        protected override void SolveInstance(IGH_DataAccess DA,
                                              EvaluationUnit unit)
        {
            // Nothing is computed or output unless an evaluation unit is active.
            if (unit != null)
                SolveInstance_(DA);
        }

        
        protected void SolveInstance_(IGH_DataAccess DA)
        {
            // Checked before any input is read.
            GHUtils.TestSupportExpiration(Name);

            GH_Model gh_mdl = null;
            if (!DA.GetData(0, ref gh_mdl)) 
                return;

            Model mdl = gh_mdl.Value;

            // An invalid license stops the solve with an error and leaves all outputs unset.
            string msg;
            if (!License.license_is_valid(mdl, out msg))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
                return;
            }

            // Stops with a warning, before any further input is read, when the model is not fit
            // for displacement calculation.
            if (!mdl.fitForDisplacementCalculation())
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                                  gh_mdl.Value.fitForDisplacementsCalculationMsg());
                return;
            }

            List<GH_CrossSection> ghCroSecs = new List<GH_CrossSection>();
            // A failed read of the required cross-section list ends the solve silently.
            if (!DA.GetDataList(3, ghCroSecs)) 
                return;


            double maxUtil = 1;
            // If nothing arrives, the value stays at 1.
            DA.GetData(4, ref maxUtil);

            List<GH_String> ghUtilLCs = new List<GH_String>();
            DA.GetDataList(5, ghUtilLCs);
            List<string> utilLCs = FromGH.Values(ghUtilLCs);
            // Falls back to all load case ids of the model's combination collection.
            if (utilLCs.Count == 0)
                utilLCs = mdl.lcCombinationCollection.LoadCaseIds.ToList();

            GH_Boolean elast_design = new GH_Boolean(true);
            // Indices 8 to 14 are the evaluation unit's settings inputs. Each local is pre-set to
            // its default, so a failed GetData leaves that default in place.
            DA.GetData(11, ref elast_design);

            GH_Integer uls_max_iter = new GH_Integer(default_max_iter);
            DA.GetData(8, ref uls_max_iter);

            GH_Integer ms_max_iter = new GH_Integer(default_max_iter);
            DA.GetData(9, ref ms_max_iter);

            UnitsConversionFactory conv = UnitsConversionFactory.Conv();

            IGH_Goo maxDispGoo = null;

            // maxDisplBeamStrainEnergyConstraints holds one vector per limited axis.
            // maxDisplBeamConstraints holds the scalar limit, where -1 stands for none.
            List<Vector3> maxDisplBeamStrainEnergyConstraints = new List<Vector3>();
            double maxDisplBeamConstraints = -1;

            if (DA.GetData(6, ref maxDispGoo))
            {
                if (maxDispGoo != null)
                {
                    // A numeric input is taken as a scalar limit in centimetres and converted to
                    // base units. The vector branch is then skipped.
                    if (GHUtils.convert(maxDispGoo, ref maxDisplBeamConstraints))
                        maxDisplBeamConstraints = conv.cm().toBase(maxDisplBeamConstraints);
                    else
                    {
                        // Otherwise a vector is tried. If that conversion also fails, both limits
                        // stay at their defaults.
                        Vector3 v = Vector3.Zero;
                        if (GHUtils.convert(maxDispGoo, ref v))
                        {
                            v = conv.cm().toBase(v);
                            // Splits the vector into one constraint per positive axis. For
                            // example, (2, 0, -1) cm yields one entry, (2 cm in base units, 0, 0).
                            // Zero and negative components add nothing.
                            for (int d = 0; d < 3; d++)
                                if (v[d] > 0)
                                {
                                    Vector3 compV = Vector3.Zero;
                                    compV[d] = v[d];
                                    maxDisplBeamStrainEnergyConstraints.Add(compV);
                                }
                        }
                    }
                }
            }

            var maxDispLcs = new List<GH_String>();
            DA.GetDataList(7, maxDispLcs);
            List<string> dispLcs = FromGH.Values(maxDispLcs);
            // Load cases for the displacement check are copied from the utilization load cases
            // only when a non-negative scalar limit exists. A vector-only limit keeps the list
            // empty.
            if (dispLcs.Count == 0 && maxDisplBeamConstraints >= 0)
                dispLcs = utilLCs;

            // Falls back to three sample points when the input yields nothing.
            GH_Integer n_samples = new GH_Integer(3);
            DA.GetData(10, ref n_samples);

            List<IGH_Goo> ugs = new List<IGH_Goo>();
            DA.GetDataList(1, ugs);

            // GetElementIds reports problems through msgErr. Any non-empty message aborts the
            // solve with an error.
            ComponentUtilities.GetElementIds(ugs,
                                             out List<string> eids,
                                             out string msgErr);
            if (msgErr != string.Empty)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                                  msgErr);
                return;
            }

            // An empty selection is passed to the solver as a list with a single empty identifier.
            if (eids.Count == 0)
                eids.Add("");
            
            List<IGH_Goo> ggs = new List<IGH_Goo>();
            DA.GetDataList(2, ggs);
            ComponentUtilities.GetElementIds(ggs,
                                             out List<string> gids, 
                                             out msgErr);
            if (msgErr != string.Empty)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msgErr);
                return;
            }

            // Safety factors start from the ini configuration and are overridden only when the
            // inputs deliver a value.
            double gamma_M0 = IniConfigData.IniConfig.Gamma_EN1993("M0");
            DA.GetData(12, ref gamma_M0);
            double gamma_M1 = IniConfigData.IniConfig.Gamma_EN1993("M1");
            DA.GetData(13, ref gamma_M1);

            bool frameSway = true;
            DA.GetData(14, ref frameSway);

            // Unwraps the Grasshopper cross-section goo into CroSec values in input order.
            List<CroSec> croSecs = FromGH.Values(ghCroSecs);

            // Results filled by OptiCroSec.solve through out parameters. They are only assigned
            // once the call succeeds.
            IReadOnlyList<double> forceEs;
            IReadOnlyList<double> dEs;
            IEnumerable<string> insSLSIdxs;
            IEnumerable<string> insULSIdxs;
            IEnumerable<string> otherIdxs;
            Model optMdl;

            try
            {
                // Argument order must match OptiCroSec.solve exactly. ms_max_iter is passed twice,
                // for the displacement iterations and their increments, as the shortest overload
                // of OptiCroSec.solve does. The literals 0.02 and 1 and the two empty lists are
                // fixed here and cannot be changed from the component.
                OptiCroSec.solve(mdl,
                                 n_samples.Value,
                                 elast_design.Value,
                                 utilLCs,
                                 dispLcs,
                                 new List<string>(),
                                 uls_max_iter.Value,
                                 ms_max_iter.Value,
                                 ms_max_iter.Value,
                                 maxDisplBeamConstraints,
                                 0.02,
                                 maxDisplBeamStrainEnergyConstraints,
                                 new List<Vector3>(),
                                 maxUtil,
                                 1,
                                 eids,
                                 gids,
                                 croSecs,
                                 gamma_M0, 
                                 gamma_M1,
                                 frameSway,
                                 out forceEs,
                                 out dEs,
                                 out msg,
                                 out insSLSIdxs,
                                 out insULSIdxs,
                                 out otherIdxs,
                                 out optMdl);
            }
            catch (Exception e)
            {
                // Any exception from the solver becomes an error message, and the solve ends with
                // no outputs written.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                                  e.Message);
                return;
            }

            // A non-empty solver message is shown as a warning and is also written to the Info
            // output.
            if (msg != string.Empty)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msg);

            // Writes outputs 0 to 6, converting mass to kilograms, displacements to centimetres
            // and energy changes to kNm for display.
            DA.SetData(0, new GH_Model(optMdl));
            DA.SetData(1, msg);
            DA.SetData(2, conv.kg().toUnit(optMdl.mass()));
            DA.SetDataList(3, conv.cm().toUnit(forceEs));
            DA.SetDataList(4, conv.kNm().toUnit(dEs));
            // The index enumerables are materialized into lists before they are wrapped as
            // Grasshopper strings.
            DA.SetDataList(5, ToGH.Values(insSLSIdxs.ToList()));
            DA.SetDataList(6, ToGH.Values(insULSIdxs.ToList()));
        }
    }
}
