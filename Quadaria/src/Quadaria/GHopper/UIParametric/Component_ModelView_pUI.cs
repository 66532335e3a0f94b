/*
 * Provides a Grasshopper component that displays a structural model, optionally deformed, and
 * outputs its deformed geometry. Five fixed inputs are registered in RegisterInputParams and
 * thirty-one optional settings in a single evaluation unit grouped into four collapsible menus.
 * SolveInstance_ reads all of them by one running index, so the registration order and the read
 * order must stay identical. The settings go into a long-lived preferences object, which is
 * applied to a clone of the input model. The clone is then filtered, deformed and turned into
 * output models, meshes and curves, and a bounding box is stored in a field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Licenses;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using Rhino.Geometry;
using Brep = Rhino.Geometry.Brep;
using Plane = Rhino.Geometry.Plane;

namespace Quadaria.GHopper.UIParametric
{
    /// <summary>
    /// The switcher base class calls SolveInstance with the active evaluation unit. This class
    /// registers exactly one unit, so its input list is the five fixed inputs followed by the
    /// unit's settings, thirty-one inputs in all.
    /// </summary>
    public class Component_ModelView_pUI : GH_SwitcherComponent
    {
        /// <summary>
        /// The same value is used when registering the component in the toolbar list and as the
        /// visible exposure in Exposure, so both places stay consistent.
        /// </summary>
        private const GH_Exposure DefaultExposure = GH_Exposure.secondary;
        /// <summary>
        /// One preferences instance is kept for the component's lifetime rather than being rebuilt
        /// per solve. Most fields are overwritten on every solve, but the threshold mode and the
        /// structure colour type only change on valid input. An invalid or missing value therefore
        /// keeps whatever the previous solve set.
        /// </summary>
        private readonly Component_ModelViewPreferences _preferences = new Component_ModelViewPreferences();
        /// <summary>
        /// Replaced only when a solve reaches the output stage. Early returns, such as no model, a
        /// bad Ids|Breps item or a ModelException, leave the box from the last successful solve.
        /// </summary>
        private BoundingBox _boundingBox = BoundingBox.Empty;

        public Component_ModelView_pUI() : base(
            Properties.Resources._ModelView_Quadaria3D_PUI_,
            Properties.Resources._ModelView_pUI,
            Properties.Resources._LetsYouInspectTheCurrentStateOfTheModelNPlugItIntoTheDataPipelineInFrontOfBeamViewOrShellViewToContr,
            CategoryName.name(), SubCategoryName.uiparametric())
        {
            // Each constructed instance adds itself with its default exposure to the shared
            // ParametricUiComponents list.
            ToolbarTab.ParametricUiComponents.Add((this, DefaultExposure));
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // The ini flag defaults to false when absent, so the component is hidden unless
                // the parametric UI option is explicitly switched on.
                if (IniConfigData.IniConfig["with_parametric_user_interface"]
                    .As<bool>(false))
                    return DefaultExposure;
                return GH_Exposure.hidden;
            }
        }

        /// <summary>
        ///     Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid => new Guid("7F4FE792-5FDD-4A8E-AB49-06C93BF349D5");

        protected override Bitmap Icon => Properties.Resources.ModelViewer_pUI;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The model is input 0 and the only required input, because the optional flags below
            // start from index 1.
            pManager.AddParameter(new Param_Model(), Properties.Resources._Model, Properties.Resources._Model, Properties.Resources._ModelToBeViewed, GH_ParamAccess.item);
            // Because index is pre-incremented right after each add, it always points at the
            // parameter just registered. For example, after adding the displacement direction,
            // ++index gives 1, which is that parameter's slot.
            var index = 0;
            pManager.AddGenericParameter(
                Properties.Resources._DisplacementDirection,
                Properties.Resources._DispDir,
                Properties.Resources._InputAVectorForSpecifyingTheDirectionOfTheDisplacementComponentToBeDisplayedAlternativelySupplyAPlan,   GH_ParamAccess.item);
            // Making these four inputs optional lets the component solve with only a model.
            // SolveInstance_ then falls back to a default projector, keeps the model's colours and
            // clears the visibility filter.
            Params.Input[++index].Optional = true;
            pManager.AddTextParameter(
                Properties.Resources._ResultsSelection,
                Properties.Resources._Results,
                Properties.Resources._SelectResultsToBeDisplayedByProvidingAStringOfTheFollowingFormSelectionCriterion1_or_SelectionCriter, GH_ParamAccess.item);
            Params.Input[++index].Optional = true;
            pManager.AddColourParameter(
                Properties.Resources._Colors,
                Properties.Resources._Colors,
                Properties.Resources._ThisListOfColorsIsUsedForRenderingColoredMeshesNTheFirstColorIsUsedForValuesBelowTheCurrentlyVisible, GH_ParamAccess.list);
            Params.Input[++index].Optional = true;
            pManager.AddGenericParameter(
                Properties.Resources._ElementIdentifiers_or_Breps,
                Properties.Resources._Ids_or_Breps,
                Properties.Resources._ListOfIdentifiersOfElementsWhichShallBeDisplayedAnd_or_OrBrepsWhichDefineVisibilityViaTheElementNode,  GH_ParamAccess.list);
            Params.Input[++index].Optional = true;
        }

        /// <summary>
        /// Builds the single evaluation unit and its four menus. Each menu's inputs must be
        /// registered before the loop that attaches them, and index is reset to
        /// settings.Inputs.Count before each group, so each loop only covers the inputs just added.
        /// The resulting order (12 display, 4 render, 9 annotation, 1 colour) is what the running
        /// index in SolveInstance_ and the value-list positions 20 and 30 depend on.
        /// </summary>
        protected override void RegisterEvaluationUnits(EvaluationUnitManager unitManager)
        {
            var unitFactory = UnitsConversionFactory.Conv();
            var pointLoadUnit = unitFactory.PointLoad();
            var weightUnit = unitFactory.kg();

            // SolveInstance only runs the real solve when this unit is active; a null unit
            // produces the outdated-component error.
            var settings = new EvaluationUnit(" Model View (Quadaria3D_PUI)", "ModelView_pUI", "Lets you inspect the current state of the model.\nPlug it into the data pipeline in front of 'Beam View' or 'Shell View' to control the overall model display.");
            unitManager.RegisterUnit(settings);

            // index is a position within settings.Inputs, not within the component's full input
            // list. The first unit input here is component input 5, after the five fixed inputs.
            var index = 0;
            var menuIndex = 0;

            // The menu index is incremented for each later menu, so the four menus get indices 0
            // to 3 in creation order.
            var displayMenu = new GH_ExtendableMenu(menuIndex, "menuDisplayScales") {Name = "Display Scales"};
            settings.RegisterInputParam(new Param_Boolean(),
                Properties.Resources._Deformation,
                Properties.Resources._Deformation,
                Properties.Resources._Activates_or_DeactivatesTheDisplayOfDeformedState, GH_ParamAccess.item, new GH_Boolean(true));
            settings.RegisterInputParam(new Param_Number(),
                Properties.Resources._DeformationScale,
                Properties.Resources._DeformationScale,
                Properties.Resources._ScalesTheDeformation1CorrespondsToTheRealDisplacements, GH_ParamAccess.item, new GH_Number(50));
            settings.RegisterInputParam(new Param_Boolean(),
                Properties.Resources._Reaction,
                Properties.Resources._Reaction,
                Properties.Resources._Activates_or_DeactivatesTheDisplayOfReactionForcesAndMomentsAtSupportsNGreenArrowsStandForForcesInTh, GH_ParamAccess.item, new GH_Boolean(false));
            settings.RegisterInputParam(new Param_Number(),
                Properties.Resources._ReactionScale,
                Properties.Resources._ReactionScale,
                Properties.Resources._ScalesTheSymbolsForReactionForces_or_MomentsAtSupportsNGreenArrowsStandForForcesInTheDirectionOfTheA, GH_ParamAccess.item, new GH_Number(1));
            settings.RegisterInputParam(new Param_Boolean(),
                Properties.Resources._Loads,
                Properties.Resources._Loads,
                Properties.Resources._Activates_or_DeactivatesTheDisplayOfLoads, GH_ParamAccess.item, new GH_Boolean(true));
            settings.RegisterInputParam(new Param_Number(),
                Properties.Resources._LoadsScale,
                Properties.Resources._LoadsScale,
                Properties.Resources._ScalesLoadSymbols, GH_ParamAccess.item, new GH_Number(0.2));
            settings.RegisterInputParam(new Param_Boolean(),
                Properties.Resources._Supports,
                Properties.Resources._Supports,
                Properties.Resources._Activates_or_DeactivatesTheDisplayOfSupportConditions, GH_ParamAccess.item, new GH_Boolean(true));
            settings.RegisterInputParam(new Param_Number(),
                Properties.Resources._SupportsScale,
                Properties.Resources._SupportsScale,
                Properties.Resources._ScalesSupportConditionSymbols, GH_ParamAccess.item, new GH_Number(0.2));
            settings.RegisterInputParam(new Param_Boolean(),
                Properties.Resources._LocalAxes,
                Properties.Resources._LocalAxes,
                Properties.Resources._Activates_or_DeactivatesTheDisplayOfLocalElementCoordinateSystemsNRed_or_Green_or_BlueCorrespondsToL, GH_ParamAccess.item, new GH_Boolean(false));
            settings.RegisterInputParam(new Param_Number(),
                Properties.Resources._LocalAxesScale,
                Properties.Resources._LocalAxesScale,
                Properties.Resources._ScalesTheLocalElementCoordinateSystemSymbolsNRed_or_Green_or_BlueCorrespondsToLocalX_minus_Y_minus_A, GH_ParamAccess.item, new GH_Number(1));
            settings.RegisterInputParam(new Param_Boolean(),
                Properties.Resources._Joints,
                Properties.Resources._Joints,
                Properties.Resources._Activates_or_DeactivatesTheDisplayOfJointSymbolsNPinkCircleStandForReleasedRotationsLightYellowArrow, GH_ParamAccess.item, new GH_Boolean(true));
            settings.RegisterInputParam(new Param_Number(),
                Properties.Resources._JointsScale,
                Properties.Resources._JointsScale,
                Properties.Resources._ScalesTheJointSymbolsNPinkCircleStandForReleasedRotationsLightYellowArrowsForReleasedTranslations, GH_ParamAccess.item, new GH_Number(1));
            // Collapsed menus keep the settings out of view until expanded; the parameters keep
            // their defaults meanwhile.
            displayMenu.Collapse();
            settings.AddMenu(displayMenu);
            // The loop starts at 0 here and covers the twelve display-scale inputs. Unit inputs
            // 0–11 become component inputs 5–16.
            for (var i = index; i < settings.Inputs.Count; i++)
            {
                settings.Inputs[i].Parameter.Optional = true;
                displayMenu.RegisterInputPlug(settings.Inputs[i]);
            }

            // Count is now 12, so the render loop below only touches the four inputs added next
            // (unit 12–15, component 17–20).
            index = settings.Inputs.Count;
            var renderMenu = new GH_ExtendableMenu(++menuIndex, "menuRenderSettings") {Name = "Render Settings"};
            settings.RegisterInputParam(new Param_Number(),
                Properties.Resources._Length_or_Segment,
                Properties.Resources._Length_or_Segment,
                Properties.Resources._ScalesTheLengthMOfSegmentsOfDeformedBeamsNReduceThisValueToMakeTheDeformedShapeOfBeamsAppearSmoother, GH_ParamAccess.item,
                new GH_Number(1));
            settings.RegisterInputParam(new Param_Number(),
                Properties.Resources._UpperResultThreshold,
                Properties.Resources._UpperResultThreshold,
                Properties.Resources._ScalesTheNumericalRangeOfDisplayedResults,
                GH_ParamAccess.item, new GH_Number(Component_ModelViewPreferences.DefaultResultsRenderLimits.UpperLimit));
            settings.RegisterInputParam(new Param_Number(),
                Properties.Resources._LowerResultThreshold,
                Properties.Resources._LowerResultThreshold,
                Properties.Resources._ScalesTheNumericalRangeOfDisplayedResults,
                GH_ParamAccess.item, new GH_Number(Component_ModelViewPreferences.DefaultResultsRenderLimits.LowerLimit));
            // The default follows the preferences default: AsPercentage true gives 0, false gives
            // 1. This matches the mapping SolveInstance_ applies back to
            // ResultsRange.AsPercentage. This input sits at component index 20, the slot given the
            // "% of Range"/"absolute value" list in BeforeSolveInstance.
            settings.RegisterInputParam(new Param_Integer(),
                Properties.Resources._ResultThresholdAs,
                Properties.Resources._ResultThresholdAs,
                Properties.Resources._SetsInterpretationOfResultsThresholdsN + "'0' - % of Range; '1' - absolute value", GH_ParamAccess.item,
                new GH_Integer(Component_ModelViewPreferences.DefaultResultsRenderLimits.AsPercentage ? 0 : 1));
            renderMenu.Collapse();
            settings.AddMenu(renderMenu);
            for (var i = index; i < settings.Inputs.Count; i++)
            {
                settings.Inputs[i].Parameter.Optional = true;
                renderMenu.RegisterInputPlug(settings.Inputs[i]);
            }

            // Count is now 16, so the annotation loop covers the nine toggles that follow
            // (component inputs 21–29).
            index = settings.Inputs.Count;
            var annotateMenu = new GH_ExtendableMenu(++menuIndex, "menuAnnotations" ){Name = "Annotations"};
            settings.RegisterInputParam(new Param_Boolean(),
                Properties.Resources._NodeTags,
                Properties.Resources._NodeTags,
                Properties.Resources._Enables_or_DisablesTheDisplayOfNodeNumbersNNodesAreNumberedConsecutivelyStartingFrom0, GH_ParamAccess.item, new GH_Boolean(false));
            settings.RegisterInputParam(new Param_Boolean(),
                Properties.Resources._ElementTags,
                Properties.Resources._ElementTags,
                Properties.Resources._Enables_or_DisablesTheDisplayOfElementNumbersNElementsAreNumberedConsecutivelyStartingFrom0MeshesCou, GH_ParamAccess.item, new GH_Boolean(false));
            settings.RegisterInputParam(new Param_Boolean(),
                Properties.Resources._ElementIDs,
                Properties.Resources._ElementIDs,
                Properties.Resources._Enables_or_DisablesTheDisplayOfElementIDsNElementsCanBeGivenNon_minus_UniqueNamesOnCreationTheseCanB, GH_ParamAccess.item, new GH_Boolean(false));
            settings.RegisterInputParam(new Param_Boolean(),
                Properties.Resources._CroSecNames,
                Properties.Resources._CroSecNames,
                Properties.Resources._Enables_or_DisablesTheDisplayOfCrossSectionNames, GH_ParamAccess.item, new GH_Boolean(false));
            settings.RegisterInputParam(new Param_Boolean(),
                Properties.Resources._MaterialNames,
                Properties.Resources._MaterialNames,
                Properties.Resources._Enables_or_DisablesTheDisplayOfMaterialNames, GH_ParamAccess.item, new GH_Boolean(false));
            settings.RegisterInputParam(new Param_Boolean(),
                Properties.Resources._Eccentricities,
                Properties.Resources._Eccentricities,
                Properties.Resources._Enables_or_DisablesTheDisplayOfEccentricitySymbols, GH_ParamAccess.item, new GH_Boolean(true));
            // The current point-load and mass unit labels are inserted into the description, so
            // the tooltip names the units in use.
            settings.RegisterInputParam(new Param_Boolean(),
                Properties.Resources._LoadValues,
                Properties.Resources._LoadValues,
                string.Format(Properties.Resources._Enables_or_DisablesTheNumericalDisplayOfLoadMagnitudesKNAndPointMassesKg, pointLoadUnit.unitB, weightUnit.unitB),
                GH_ParamAccess.item, new GH_Boolean(false));
            // This toggle is copied to DisplayElements. It decides whether mesh and curve outputs
            // 1 and 2 are filled, and whether shell meshes may be welded.
            settings.RegisterInputParam(new Param_Boolean(),
                Properties.Resources._Elements,
                Properties.Resources._Elements,
                Properties.Resources._Enables_or_DisablesTheOutput_or_DisplayOfDeformedElementAxesAtTheDefCurvesOutput_minus_Plug, GH_ParamAccess.item, new GH_Boolean(true));
            settings.RegisterInputParam(new Param_Boolean(),
                Properties.Resources._NII,
                Properties.Resources._NII,
                string.Format(Properties.Resources._Enables_or_DisablesTheNumericalDisplayOfNIIKNWhichIsTheNormalForcesUsedToCalculateThIIEffects, pointLoadUnit.unitB),
                GH_ParamAccess.item, new GH_Boolean(false));
            annotateMenu.Collapse();
            settings.AddMenu(annotateMenu);
            for (var i = index; i < settings.Inputs.Count; i++)
            {
                settings.Inputs[i].Parameter.Optional = true;
                annotateMenu.RegisterInputPlug(settings.Inputs[i]);
            }

            index = settings.Inputs.Count;
            // The single colour-style input ends up at component index 30; SolveInstance_ accepts
            // only 0–3 for it.
            var colorMenu = new GH_ExtendableMenu(++menuIndex, "menuCroSecColor") {Name = "Cross Section Color"};
            settings.RegisterInputParam(new Param_Integer(),
                Properties.Resources._CrossSectionColor,
                Properties.Resources._CrossSectionColor,
                Properties.Resources._SetHereTheDisplayOfCrossSectionColorsN0_minus_None1_minus_Elements2_minus_CrossSections3_minus_Mater, GH_ParamAccess.item, new GH_Integer(0));
            colorMenu.Collapse();
            settings.AddMenu(colorMenu);
            for (var i = index; i < settings.Inputs.Count; i++)
            {
                settings.Inputs[i].Parameter.Optional = true;
                colorMenu.RegisterInputPlug(settings.Inputs[i]);
            }
        }

        /// <summary>
        /// Outputs 0 and 3 are always set on a completed solve; 1 and 2 are set only when the
        /// Elements toggle is on.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Model(), Properties.Resources._Model, Properties.Resources._Model,
                Properties.Resources._ViewedModel);
            pManager.Register_MeshParam(Properties.Resources._DeformedMesh, Properties.Resources._DefMesh, Properties.Resources._MeshOfDeformedStructure);
            pManager.Register_CurveParam(Properties.Resources._DeformedAxes, Properties.Resources._DefAxes, Properties.Resources._AxesOfDeformedStructure_IfEnabled_minus_SeeElementsCheck_minus_Box_);
            pManager.RegisterParam(new Param_Model(), Properties.Resources._DeformedModel, Properties.Resources._DefModel, Properties.Resources._DeformedModelWithNodalDisplacementsAsDisplayed);
        }

        /// <summary>
        /// Runs before each solve and passes option lists for input positions 20 and 30. The list
        /// order matches the integer codes those inputs expect: 0 = % of Range, 1 = absolute value;
        /// 0–3 = None, Elements, Cross Section, Materials.
        /// </summary>
        protected override void BeforeSolveInstance()
        {
            // The labels' order must match the integers SolveInstance_ interprets: the first entry
            // stands for 0 (percentage), the second for 1 (absolute).
            ValueListUtils.updateValueLists(this,
                20,
                new List<string>
                {
                    "% of Range",
                    "absolute value"
                },
                null,
                GH_ValueListMode.DropDown);
            // The entries follow SetCroSecColor's mapping 0–3, so reordering them would change
            // which colour mode each choice selects.
            ValueListUtils.updateValueLists(this,
                30,
                new List<string>
                {
                    "None",
                    "Elements",
                    "Cross Section",
                    "Materials"
                },
                null,
                GH_ValueListMode.DropDown);
        }

        protected override void AppendAdditionalComponentMenuItems(
            ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);
            // Adds a context-menu entry wired to ExpandValueLists, after the base class items.
            Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
        }

        protected override void SolveInstance(
            IGH_DataAccess DA,
            EvaluationUnit unit)
        {
            // A null unit means no evaluation unit is active. Nothing is read or output then; only
            // the error is shown.
            if (unit != null)
                SolveInstance_(DA);
            else
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                    "For this component a newer version is available. Please use that. Outdated Quadaria3D-components may show strange behavior.");
        }


        /// <summary>
        /// Reads every input, updates the shared preferences, and works on a clone of the model. It
        /// applies the view, direction, colour and visibility settings, collects deformed geometry,
        /// and writes the outputs. Any early return leaves all outputs unset for this iteration.
        /// </summary>
        private void SolveInstance_(IGH_DataAccess da)
        {
            #region access parameter data

            GH_Model ghModel = null;
            // Without a model there is nothing to show, so the solve stops silently with no
            // outputs and no message.
            if (!da.GetData(0, ref ghModel) || ghModel == null) return;

            #region I. model view

            IGH_Goo dispDirGoo = null;
            string resConfiguration = null;

            var colors = new List<Color>();

            // element filters: either Ids or Breps

            var debugRes = new List<IGH_Goo>();

            #endregion

            #region II. display scales

            // displacements display settings

            var displayDisplacements = false;
            var scaleDisplacements = 0.0;

            // reactions display settings

            var displayReactions = false;
            var scaleReactions = 0d;

            // loads display settings

            var displayLoads = false;
            var scaleLoads = 0d;

            // support conditions display settings

            var displaySupports = false;
            var scaleSupports = 0d;

            // local element axes display settings

            var displayLocalAxes = false;
            var scaleLocalAxes = 0d;

            // joint symbol settings

            var displayJoints = false;
            var scaleJoints = 0d;

            #endregion

            #region III. render settings

            // deformedCurveDivisionDistance

            var deformedCurveDivisionDistance = 0.0;

            // upper and lower study result thresholds

            double upperThreshold = 0,
                lowerThreshold = 0;

            // the threshold value will be interpreted as percentage of result range if
            // resultThresholds == 0, as absolute value, if resultThresholds == 1

            var asPercentage = 0;

            #endregion

            #region IV. annotation settings

            // node tags

            var displayNodeTags = false;

            // element tags

            var displayElementTags = false;

            // element ids

            var displayElementIds = false;

            // cross section names

            var displayCroSecNames = false;

            // material names

            var displayMaterialNames = false;

            // eccentricity symbols

            var displayEccenSymbols = false;

            // load values

            var displayLoadValues = false;

            // deformed element axes

            var displayDefElemAxes = false;

            // normal force magnitudes

            var displayNII = false;

            #endregion

            #region V. rendering of cross section color of elements

            // geometry output style of beams

            var croSecColorStyleInt = 0;

            #endregion

            #region access gh_input parameters independently

            // Input 0 was read above, so the running index starts at 1. Each GetData below
            // advances it by one, and the order must mirror the registration order exactly. If one
            // is skipped or reordered, every following value is read from the wrong input.
            var index = 1;

            // model view

            da.GetData(index++, ref dispDirGoo);
            da.GetData(index++, ref resConfiguration);
            // gotRes is true only when the Colors input supplied data; otherwise the model's
            // existing plot colours are kept.
            var gotRes = da.GetDataList(index++, colors);
            // The Ids|Breps items are read as generic goo, because each item may be either a text
            // id or a Brep. They are sorted out later.
            var gotIds = da.GetDataList(index++, debugRes);

            // display scales

            da.GetData(index++, ref displayDisplacements);
            da.GetData(index++, ref scaleDisplacements);

            da.GetData(index++, ref displayReactions);
            da.GetData(index++, ref scaleReactions);

            da.GetData(index++, ref displayLoads);
            da.GetData(index++, ref scaleLoads);

            da.GetData(index++, ref displaySupports);
            da.GetData(index++, ref scaleSupports);

            da.GetData(index++, ref displayLocalAxes);
            da.GetData(index++, ref scaleLocalAxes);

            da.GetData(index++, ref displayJoints);
            da.GetData(index++, ref scaleJoints);

            // render scales

            da.GetData(index++, ref deformedCurveDivisionDistance);
            da.GetData(index++, ref upperThreshold);
            da.GetData(index++, ref lowerThreshold);

            // a flag for the interpretation of the result thresholds

            var gotRt = da.GetData(index++, ref asPercentage);

            // annotation settings

            da.GetData(index++, ref displayNodeTags);
            da.GetData(index++, ref displayElementTags);
            da.GetData(index++, ref displayElementIds);
            da.GetData(index++, ref displayCroSecNames);
            da.GetData(index++, ref displayMaterialNames);
            da.GetData(index++, ref displayEccenSymbols);
            da.GetData(index++, ref displayLoadValues);
            da.GetData(index++, ref displayDefElemAxes);
            da.GetData(index++, ref displayNII);

            // color rendering of cross sections

            var gotCcs = da.GetData(index, ref croSecColorStyleInt);

            #endregion

            #endregion

            #region set draw methods in the model

            // These copies run on every solve, so the preferences always reflect the current
            // inputs. This differs from the threshold mode and colour style handled further down.
            _preferences.DisplayDisplacements = displayDisplacements;
            _preferences.ScalingFactorDisplacements = scaleDisplacements;

            _preferences.DisplayReactions = displayReactions;
            _preferences.ScalingFactorReactions = scaleReactions;

            _preferences.DisplayLoads = displayLoads;
            _preferences.ScalingFactorLoads = scaleLoads;

            _preferences.DisplaySupports = displaySupports;
            _preferences.ScalingFactorSupports = scaleSupports;

            _preferences.DisplayLocalAxes = displayLocalAxes;
            _preferences.ScalingFactorLocalAxes = scaleLocalAxes;

            _preferences.DisplayJoints = displayJoints;
            _preferences.ScalingFactorJoints = scaleJoints;

            // render settings

            _preferences.MaxEvaluationPointsDistance = deformedCurveDivisionDistance;
            // The limits are stored as given. Whether they mean a percentage of the range or
            // absolute values depends on AsPercentage, set just below.
            _preferences.ResultsRange.UpperLimit = upperThreshold;
            _preferences.ResultsRange.LowerLimit = lowerThreshold;

            // annotation settings

            _preferences.DisplayNodeTags = displayNodeTags;
            _preferences.DisplayElementsTags = displayElementTags;
            _preferences.DisplayElementsIDs = displayElementIds;
            _preferences.DisplayCrossSectionsNames = displayCroSecNames;
            _preferences.DisplayMaterialsNames = displayMaterialNames;
            _preferences.DisplayEccentricities = displayEccenSymbols;

            _preferences.DisplayLoadsValues = displayLoadValues;

            // The Elements toggle maps to DisplayElements, which later gates mesh welding and the
            // mesh/curve outputs.
            _preferences.DisplayElements = displayDefElemAxes;

            _preferences.DisplayNIIValues = displayNII;

            // interpretation of the result thresholds

            if (gotRt)
                if (asPercentage == 0)
                    _preferences.ResultsRange.AsPercentage = true;
                else if (asPercentage == 1)
                    _preferences.ResultsRange.AsPercentage = false;
                else
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                        "Input for 'Result Threshold as...' must have a value between 0 or 1");

            // set cross section color mode

            if (gotCcs)
                if (croSecColorStyleInt >= 0 && croSecColorStyleInt <= 3)
                    SetCroSecColor(croSecColorStyleInt);
                else
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                        "Input for 'Cross Section Color' must have a value between 0 - 3");

            #endregion

            #region process model & result

            // make a deep copy of the Quadaria model

            var model = ghModel.Value;
            // All later changes, such as the projector, colours, visibility and FE build, go to
            // the object returned by Clone rather than to the input wrapper's Value.
            model = model.Clone();

            // The finite element model is only built here when febmodel is still null after this
            // call, so an existing one is reused.
            model.fe2model();

            // build the finite element model if it is missing

            if (model.febmodel == null) model.buildFEModel(true);

            // apply the preview options to the model
            _preferences.SetPreviewOptions(model);

            #endregion

            // drawing and displaying preferences

            #region the model view

            // set the load case to be displayed

            model.dp.SetDisplayLoadCase(model, resConfiguration);


            // dispDirGoo: Plane: project along planeXaxis/planeYaxis, vec: project to x=1, empty data: project to [1,0,0] vec

            Plane3 resultPlane = null;
            // The plane conversion is tried first, then the vector. Input convertible to a plane
            // gets the plane projector, and empty or unconvertible input falls back to the default
            // projector.
            Vector3 projectionVector = default;
            if (GHUtils.convert(dispDirGoo, ref resultPlane))
                model.dp.basic.dispProjector = new Vector3ProjectorOnPlane3(resultPlane);
            else if (GHUtils.convert(dispDirGoo, ref projectionVector))
                model.dp.basic.dispProjector = new Vector3ProjectorOnVector3(projectionVector);
            else
                model.dp.basic.dispProjector = new Vector3Projector();

            // set colors

            if (gotRes)
            {
                // input as List<Color>
                model.dp.basic.plotColors = new List<Color>();
                // The list is replaced, not appended to. Supplying one colour leaves exactly one
                // entry in plotColors.
                foreach (var col in colors) model.dp.basic.plotColors.Add(col);
            }

            // process element filters

            model.dp.basic.visible_elem_ids.Clear();
            // visible_elem_ids was just cleared, so without Ids|Breps data the id filter is empty.
            // GeometrySelections is then left as it was on the clone.
            if (gotIds)
            {
                var wantBreps = new List<Brep>();

                // Both holders are declared outside the loop and reused for every item; each
                // conversion overwrites them.
                string element_id = string.Empty;
                Brep brep = null;
                foreach (var goo in debugRes)
                    if (goo != null)
                    {
                        // access the content of goo either as id or a brep
                        if (GHUtils.convert(goo, ref element_id))
                        {
                            // Invisible characters are stripped before the emptiness check. An id
                            // made only of such characters is therefore dropped rather than added
                            // as a filter entry.
                            element_id = StringUtil.RemoveInvisibleChars(element_id);
                            if (!string.IsNullOrEmpty(element_id))
                                model.dp.basic.visible_elem_ids.Add(element_id);
                        }
                        else if (GHUtils.convert(goo, ref brep))
                        {
                            wantBreps.Add(brep);
                        }
                        else
                        {
                            // String conversion is tried before Brep conversion, so any item
                            // convertible to text counts as an id. A single item that is neither
                            // aborts the whole solve, including ids already collected. Null items
                            // are skipped earlier and do not trigger this.
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                                $"ModelView {da.Iteration}: Input plug 'Ids|Breps': could not convert values to strings or breps.");

                            // Returning here leaves all four outputs empty and _boundingBox
                            // unchanged.
                            return;
                        }
                    }

                // A fresh selection list is assigned whenever Ids|Breps data was given. It
                // replaces any selections on the clone, even when no Breps were found.
                var geometrySelections = new List<IGeometrySelection>();
                model.dp.basic.GeometrySelections = geometrySelections;

                // All collected Breps are passed together as one InsideBrep selection rather than
                // one selection per Brep.
                if (wantBreps.Count != 0) 
                    geometrySelections.Add(
                        new Quadaria.GHopper.Geometry.InsideBrep(wantBreps, model)
                    );
            }

            // write model view settings to the Quadaria model - this influences deformation curve output

            try
            {
                // Visibility must be set before geometry is collected, because it decides which
                // elements contribute deformation curves and meshes. A ModelException stops the
                // solve with its message shown as an error.
                model.dp.setVisibility(model);
            }
            catch (ModelException exc)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, exc.Message);
                return;
            }
            
            // Both lists start empty and are filled by CollectDeformedGeometry, which also returns
            // the two deformed models used for outputs 0 and 3.
            var curves = new List<PolyLine3>();
            var meshes = new List<IMesh>();

            Model deformedModel, deformedModelAsModelOut;
            ModelResult.CollectDeformedGeometry(model, curves, meshes, out deformedModel, out deformedModelAsModelOut);

            // Welding requires the Elements toggle, at least one mesh, and the ini option. If any
            // is missing, the meshes are output separately.
            if (_preferences.DisplayElements && meshes.Any() && IniConfigData.IniConfig["weld_shell_meshes_for_output"].Like(true))
            {
                var colorKey = "shell_cross_section";
                Color? defaultColor = null;
                // The weld colour comes from the "shell_cross_section" ini key with a null
                // default. After this the mesh list holds a single Mesh3 built from all collected
                // meshes.
                var weldedMesh = new Mesh3(meshes, IniConfigData.IniConfig.Color(ref colorKey, ref defaultColor));
                meshes = new List<IMesh> { weldedMesh };
            }

            // Preview is switched on for this wrapper only; the output-3 wrapper is created
            // without setting it.
            var ghDeformedModelAsModelOut = new GH_Model(deformedModelAsModelOut) { previewEnabled = true };

            var ghMeshes = ToGH.Values(meshes);
            var ghCurves = ToGH.Values(curves);

            // The box spans the output-0 model and the mesh and curve outputs. It is computed
            // before the Elements check, so it includes the geometry even when outputs 1 and 2 are
            // not set.
            _boundingBox = GHUtils.GetBoundingBox(ghDeformedModelAsModelOut, ghMeshes, ghCurves);

            // output values

            da.SetData(0, ghDeformedModelAsModelOut);
            da.SetData(3, new GH_Model(deformedModel));
            // With Elements off, the solve ends after the two model outputs, and the mesh and
            // curve outputs stay empty.
            if (!_preferences.DisplayElements) return;
            da.SetDataList(1, ghMeshes);
            da.SetDataList(2, ghCurves);

            #endregion
        }

        /// <summary>
        /// Handler for the "Expand ValueLists" menu item. It calls ExpandValueList for positions 21
        /// and 31 in drop-down mode, then forces a recompute.
        /// </summary>
        private void ExpandValueLists(object sender, EventArgs e)
        {
            ValueListUtils.ExpandValueList(this,
                21,
                GH_ValueListMode.DropDown);
            ValueListUtils.ExpandValueList(this,
                31,
                GH_ValueListMode.DropDown);
            // Passing true expires the solution and schedules a new solve, so the component
            // re-reads inputs after the lists change.
            ExpireSolution(true);
        }

        /// <summary>
        /// Maps the validated code 0–3 to a StructureColorType on the shared preferences. The
        /// caller checks the range, so any other value leaves the previous colour type unchanged.
        /// </summary>
        private void SetCroSecColor(int style)
        {
            // The order is 0 None, 1 element geometry, 2 cross-section colours, 3 material
            // colours. It matches the drop-down labels passed in BeforeSolveInstance.
            if (style == 0)
                _preferences.StructureColorType = StructureColorType.NoStructure;
            else if (style == 1)
                _preferences.StructureColorType = StructureColorType.StandardGeometry;
            else if (style == 2)
                _preferences.StructureColorType = StructureColorType.CrossSectionsColors;
            else if (style == 3) _preferences.StructureColorType = StructureColorType.MaterialsColors;
        }
    }
}
