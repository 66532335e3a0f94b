/*
 * Adds an "IsoLines" mode to an async switcher component. It registers inputs for layer position,
 * sources or values, segment length and smoothing, plus a radio menu that picks one result
 * property. The menu handler stores the chosen property in bool flags and expires the solution.
 * The worker reads those flags through the public properties in DoWork, maps the first set flag to
 * a result tag and a unit conversion, and calls IsoLines.Solve. SetData writes the curves and
 * values into data trees. One load-case list is shared by the subcomponent, its worker and every
 * duplicate. BeforeSolveInstance pushes a copy of that list into the drop-down on input 1.
 */
namespace Quadaria.GHopper.Results
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Geometry;
    using GHopper.Utilities.UIWidgets;
    using Grasshopper;
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Data;
    using Grasshopper.Kernel.Parameters;
    using Grasshopper.Kernel.Special;
    using Grasshopper.Kernel.Types;
    using Quadaria.Elements.States.Selectors;
    using Models;
    using Properties;
    using Rhino.Geometry;
    using Utilities;

    /// <summary>
    ///     Grahopper subcomponent IsoLines
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public class SubComponent_IsoLines : SubComponent
    {

        #region fields

        /// <summary>
        /// Defaults for the optional inputs; each is wrapped in a GH_Number or GH_Boolean when the
        /// inputs are registered.
        /// </summary>
        private const int DefaultLayerPosition = 0;
        /// <summary>
        /// The segment length is in metres on the input and goes through um.toBase before reaching
        /// the solver, so 0.0 stays 0.0 in any unit.
        /// </summary>
        private const double DefaultSegmentLength = 0.0;
        private const bool DefaultSmooth = false;

        /// <summary>
        /// These are created in Setup, so OnComponentLoaded dereferences them only after Setup has
        /// run.
        /// </summary>
        private MenuRadioButton _sig1Check, _sig2Check, _utilCheck, _dispCheck, _thickCheck,
            _m1Check, _m2Check;

        /// <summary>
        /// One flag per radio button. _disp starts true, so displacement is the active button when
        /// Setup builds the menu, and the group always starts with exactly one button active.
        /// </summary>
        private bool _sig1, _sig2, _util, _disp = true, _thick, _m1, _m2;

        /// <summary>
        /// This one list instance is handed to the worker and its duplicates, so they all read and
        /// write the same options.
        /// </summary>
        private readonly List<string> _loadCaseOptions = new List<string>();

        #endregion

        #region properties

        /// <summary>
        /// Read by IsoLinesWorker.DoWork, which checks them in the order sig1, sig2, util, disp,
        /// thick, m1, m2 and uses the first that is true.
        /// </summary>
        public bool sig1 => _sig1;
        public bool sig2 => _sig2;
        public bool util => _util;
        public bool disp => _disp;
        public bool thick => _thick;
        public bool m1 => _m1;
        public bool m2 => _m2;

        #endregion

        #region constructors

        public SubComponent_IsoLines(IGH_Component component) : base(component)
        {
            // Stored so registerEvaluationUnits can cast it to GH_AsyncSwitcherComponent and the
            // radio handler can expire its solution.
            BaseComponent = component;
        }

        #endregion

        /// <summary>
        /// Does no computation; the result is produced asynchronously by IsoLinesWorker, so this
        /// only reports a blank message.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg   = string.Empty;
            level = GH_RuntimeMessageLevel.Blank;
        }
        public override string name()
        {
            return "IsoLines";
        }

        public override string display_name()
        {
            return Resources._IsoLines;
        }

        public override void registerEvaluationUnits(EvaluationUnitManager manager)
        {
            // The unit is keyed by name(), and the same key indexes the worker in BaseWorkers.
            var ut = new EvaluationUnit(name(),
                display_name(),
                Resources._ReturnsIso_minus_LinesOfScalarValues_EGPrincipalStressDisplacementUtilization_OnTheShellsOfTheModelT,
                null)
            { Icon = Resources.ShellIsoLines };
            // After registration, a worker is stored under ut.Name. It gets the shared load-case
            // list and this instance so that DoWork can read the selected property.
            manager.RegisterUnit(ut);

            ((GH_AsyncSwitcherComponent)BaseComponent)
                .BaseWorkers[ut.Name] = new IsoLinesWorker((GH_AsyncSwitcherComponent)BaseComponent, _loadCaseOptions, this);
            
            //  adding parameters according to it's evaluation unit inputs
            Quadaria.Utilities.UnitsConversionFactory conv = Quadaria.Utilities.UnitsConversionFactory.Conv();
            // These conversions are used here only for the unit labels shown in input names and
            // descriptions.
            Quadaria.Utilities.UnitConversion um   = conv.m();
            Quadaria.Utilities.UnitConversion ucm  = conv.cm();
            Quadaria.Utilities.UnitConversion uN_m2 = conv.MaterialStress();
            Quadaria.Utilities.UnitConversion uN_m = conv.LineMoment();
            Quadaria.Utilities.UnitConversion upercent = conv.percent();

            // The worker reads these four inputs at component indices 2 to 5, so the registration
            // order must stay layer position, sources, segment length, smoothing.
            ut.RegisterInputParam(new Param_Number(),
                Resources._LayerPosition,
                Resources._LayerPos,
                Resources._PositionOnLayer0ForWhichStresses_or_StrainsShallBeCalculated_minus_1DesignatesTheLower_plus_1TheUppe,
                GH_ParamAccess.item, new GH_Number(DefaultLayerPosition));

            // Optional, so an unwired input leaves the worker's layerPosition at the 0.0 it sets
            // before reading.
            ut.Inputs[0].Parameter.Optional = true;

            // Required list input; if it yields no data, the worker's GetData raises an error and
            // skips the remaining reads.
            ut.RegisterInputParam(new Param_GenericObject(),
                Resources._ListOfIso_minus_Values_Values_OrSourcesOfForceFlowLines_Lines_or_Points_,
                Resources._Values_or_Pts_or_Lines,
                string.Format(Resources
                    ._ListOfIso_minus_ValuesLinesThatIntersectTheShellOrPointsCloseToItThatDefineTheSourceOfAForceFlowLine,
                    uN_m2.unitB,
                    uN_m.unitB,
                    upercent.unitB,
                    ucm.unitB),
                GH_ParamAccess.list);

            // The label carries the metre unit, which matches the um.toBase conversion applied in
            // DoWork.
            ut.RegisterInputParam(new Param_Number(),
                string.Format(Resources._SegmentLength0, um.unitB),
                Resources._Seg_minus_L,
                string.Format(Resources._ApproximateLengthOfTheSegmentsOfTheIso_minus_Lines0ANegativeValueMeansThatOnlyINT__minus_Seg_minus_L,
                    um.unitB),
                GH_ParamAccess.item, new GH_Number(DefaultSegmentLength));

            ut.RegisterInputParam(new Param_Boolean(),
                Resources._Smoothing,
                Resources._Smooth,
                Resources._IfTrueForceFlowLinesOutputAreSplinesOtherwiseListsOfStraightLines,
                GH_ParamAccess.item, new GH_Boolean(DefaultSmooth));

            // Output 0 of the component carries the model. These two unit outputs are filled by
            // SetData at indices 1 (curves) and 2 (values).
            ut.RegisterOutputParam(new Param_Curve(),
                Resources._L,
                Resources._Lines,
                Resources._Iso_minus_LinesThereAreTwoHalvesPerLineWhichMeetAtTheIntersectionPoint);
            ut.RegisterOutputParam(new Param_Number(),
                Resources._V,
                Resources._Value,
                Resources._ValueOfTheSelectedPropertyAtTheCorrespondingIso_minus_LineThereAreTwoValuesPerIso_minus_LineInOrderT);

            // done parameters

            Setup(ut);
        }

        /// <summary>
        /// Copies each button's Active state back into its flag. DoWork also calls this on every
        /// run, so the flags always reflect the menu before a solve.
        /// </summary>
        public override void OnComponentLoaded()
        {
            base.OnComponentLoaded();

            _sig1 = _sig1Check.Active;
            _sig2 = _sig2Check.Active;
            _util = _utilCheck.Active;
            _disp = _dispCheck.Active;
            _thick = _thickCheck.Active;
            _m1 = _m1Check.Active;
            _m2 = _m2Check.Active;
        }

        public override void BeforeSolveInstance(GH_Component component)
        {
            // Refreshes the drop-down on input 1 from a snapshot (ToList) of the shared load-case
            // options before the base solve runs.
            ValueListUtils.updateValueLists(component,
                                      1,
                                      _loadCaseOptions.ToList(),
                                      null,
                                      GH_ValueListMode.DropDown);

            base.BeforeSolveInstance(component);
        }

        #region helpers

        /// <summary>
        /// Builds the menu: seven radio buttons go into a group, the group into a panel, the panel
        /// into an extendable menu, and the menu onto the unit.
        /// </summary>
        protected override void Setup(EvaluationUnit unit)
        {
            Quadaria.Utilities.UnitsConversionFactory conv = Quadaria.Utilities.UnitsConversionFactory.Conv();
            Quadaria.Utilities.UnitConversion uN_m2 = conv.MaterialStress();
            Quadaria.Utilities.UnitConversion uN_m = conv.LineMoment();
            Quadaria.Utilities.UnitConversion ucm = conv.cm();

            // panel to change the values to plot
            MenuPanel mprop = new MenuPanel(0, "panel_propselection")
            {
                Name = "property selection",
                Header = "Widgets to select property for iso-plots"
            };
            GH_ExtendableMenu propMenu = new GH_ExtendableMenu(0, "menu_propselection")
            {
                Name = "Properties",
                Header = "Widgets to select property for iso-plots"
            };
            
            // The button indices 0 to 6 follow the same order as the flags in the change handler:
            // sig1, sig2, util, disp, thick, m1, m2.
            _sig1Check = new MenuRadioButton(0,
                "radio_sig1",
                "Sig1",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "first principal stress",
                Header = "display first principal stress as iso-line " + uN_m2.unitB + ".",
                Active = _sig1
            };
            _sig2Check = new MenuRadioButton(1,
                "radio_sig2",
                "Sig2",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "second principal stress",
                Header = "display second principal stress as iso-line " + uN_m2.unitB + ".",
                Active = _sig2
            };
            _m1Check = new MenuRadioButton(5,
                "radio_m1",
                "m1",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "first principal stress",
                Header = "display first principal moment as iso-line " + uN_m.unitB + ".",
                Active = _m1
            };
            _m2Check = new MenuRadioButton(6,
                "radio_m2",
                "m2",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "second principal stress",
                Header = "display second principal moment as iso-line " + uN_m.unitB + ".",
                Active = _m2
            };
            _utilCheck = new MenuRadioButton(2,
                "radio_util",
                "Util",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "utilization",
                Header = "display of utilization as iso-line.",
                Active = _util
            };
            _dispCheck = new MenuRadioButton(3,
                "radio_disp",
                "Disp",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "resultant displacements",
                Header = "display first resultant displacements as iso-line " + ucm.unitB + ".",
                Active = _disp
            };
            _thickCheck = new MenuRadioButton(4,
                "radio_thick",
                "Thick",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "thickness",
                Header = "display of shell thicknesses as iso-line " + ucm.unitB + ".",
                Active = _thick
            };

            // Setting MaxActive and MinActive to 1 makes the choice exclusive, so exactly one
            // property flag is true after any change.
            MenuRadioButtonGroup pPlotRadioGrp = new MenuRadioButtonGroup(1, "radiogrp_plot")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical
            };
            // Each change of the selected button rewrites the flags and triggers a new solve.
            pPlotRadioGrp.ValueChanged += _propertyPlotGrp__valueChanged;

            pPlotRadioGrp.MaxActive = 1;
            pPlotRadioGrp.MinActive = 1;
            // The change handler reads the pattern positions in this AddButton order, so
            // reordering these calls would map buttons to the wrong flags.
            pPlotRadioGrp.AddButton(_sig1Check);
            pPlotRadioGrp.AddButton(_sig2Check);
            pPlotRadioGrp.AddButton(_utilCheck);
            pPlotRadioGrp.AddButton(_dispCheck);
            pPlotRadioGrp.AddButton(_thickCheck);
            pPlotRadioGrp.AddButton(_m1Check);
            pPlotRadioGrp.AddButton(_m2Check);

            mprop.AddControl(pPlotRadioGrp);
            propMenu.AddControl(mprop);
            unit.AddMenu(propMenu);
        }

        /// <summary>
        /// Copies the group's seven-entry pattern into the flags in button order. For example,
        /// pattern [F,F,T,F,F,F,F] selects utilization.
        /// </summary>
        private void _propertyPlotGrp__valueChanged(object sender, EventArgs e)
        {
            List<bool> pattern = ((MenuRadioButtonGroup)sender).GetPattern();
            _sig1 = pattern[0];
            _sig2 = pattern[1];
            _util = pattern[2];
            _disp = pattern[3];
            _thick = pattern[4];
            _m1 = pattern[5];
            _m2 = pattern[6];

            // Expiring the solution reruns the worker so the iso-lines are recomputed for the
            // newly selected property.
            BaseComponent.ExpireSolution(true);
            return;
        }

        #endregion

        #region nested classes

        /// <summary>
        /// Holds one solve's inputs and outputs. GetData fills the inputs, DoWork computes the
        /// results, and SetData writes the trees.
        /// </summary>
        private class IsoLinesWorker : WorkerInstance
        {
            private readonly List<string> _loadCaseOptions;
            /// <summary>
            /// Kept so DoWork can refresh and read the selected property from the UI.
            /// </summary>
            private SubComponent_IsoLines _isolinesUI;

            #region input variables

            private Quadaria.Models.Model model;
            private string loadCaseName;
            private double layerPosition;
            private List<IGH_Goo> inGHSources;
            private double dLTolerance;
            private bool isSmooth;
            /// <summary>
            /// Chosen in DoWork to match the selected property. SetData uses it to turn solver
            /// values back into display units.
            /// </summary>
            Quadaria.Utilities.UnitConversion conv;

            #endregion

            #region output variables

            //(per loadcase) list (pos shell / per shell: list (face top, bot) of list (per line)) 
            private List<List<List<List<Quadaria.Geometry.PolyLine3>>>> isoLinesResults;
            //(per loadcase) list (pos shell / per shell: list (face top, bot) of list (per line))
            private List<List<List<double>>> isoValuesResults;

            #endregion

            public IsoLinesWorker(GH_Component parent, List<string> loadCaseOptions, SubComponent_IsoLines isolinesUI) : base(parent)
            {
                _loadCaseOptions = loadCaseOptions;
                _isolinesUI = isolinesUI;
            }

            /// <summary>
            /// The duplicate shares the load-case list and UI reference but starts with none of
            /// this instance's input or result fields.
            /// </summary>
            public override WorkerInstance Duplicate()
            {
                return new IsoLinesWorker(Parent, _loadCaseOptions, _isolinesUI);
            }

            public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
            {
                // Fills model and loadCaseName from the first inputs. The static semaphore is
                // passed in with the shared options list.
                Component_ShellLineResults.GetDataUtil(DA, LoadCaseOptionsBlock, _loadCaseOptions,
                    this, out model, out loadCaseName);

                // the position on shell layer for which values are calculated
                layerPosition = 0.0;
                // The preset 0.0 remains when the optional input has no data.
                DA.GetData(2, ref layerPosition);

                // the points / lines on the model mid plane defining the sources of the iso lines
                inGHSources = new List<IGH_Goo>();
                // Without sources there is nothing to trace, so an error is added and the
                // tolerance and smoothing reads are skipped.
                if (!DA.GetDataList(3, inGHSources))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There are no source points defined.");
                    return;
                }

                DA.GetData(4, ref dLTolerance);
                DA.GetData(5, ref isSmooth);
            } // getdata

            public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
            {
                // Done must be called on every exit path so the component is not left waiting for
                // this worker.
                if (Error)
                {
                    Done(this);
                    return;
                }

                ReportProgress(Id, 0.0);

                // Refreshes the flags from the radio buttons before they are read below.
                _isolinesUI.OnComponentLoaded();

                IStateElement2DSelector stateSelector;
                List<Quadaria.Geometry.Line3> sourceLines;
                List<double> sourceValsV;

                // Turns the raw sources into lines and values and returns the load-case selector;
                // on failure the worker finishes without results.
                if (!Component_ShellLineResults.DoWorkUtil(ref model, this, loadCaseName, inGHSources, true,
                    out stateSelector, out sourceLines, out sourceValsV))
                {
                    Done(this);
                    return;
                }

                Quadaria.Utilities.UnitsConversionFactory conv = Quadaria.Utilities.UnitsConversionFactory.Conv();
                Quadaria.Utilities.UnitConversion um = conv.m();
                Quadaria.Utilities.UnitConversion ucm = conv.cm();
                Quadaria.Utilities.UnitConversion uN_m2 = conv.MaterialStress();
                Quadaria.Utilities.UnitConversion uN_m = conv.LineMoment();
                Quadaria.Utilities.UnitConversion upercent = conv.percent();
                // The identity-unit conversion is the fallback. If no flag is set, plotOptions
                // stays empty and values pass through in this unit.
                Quadaria.Utilities.UnitConversion conv_unit = conv.unit();
                
                // user input

                this.conv = conv_unit;
                // The first true flag wins. For example, with util set, the tag is
                // resistance_verification and conv becomes the percent conversion.
                List<feb.SurfaceResultTag> plotOptions = new List<feb.SurfaceResultTag>();
                if (_isolinesUI.sig1)
                {
                    plotOptions.Add(feb.SurfaceResultTag.stress_cauchy_max);
                    this.conv = uN_m2;
                }
                else if (_isolinesUI.sig2)
                {
                    plotOptions.Add(feb.SurfaceResultTag.stress_cauchy_min_abs);
                    this.conv = uN_m2;
                }
                else if (_isolinesUI.util)
                {
                    plotOptions.Add(feb.SurfaceResultTag.resistance_verification);
                    this.conv = upercent;
                }
                else if (_isolinesUI.disp)
                {
                    plotOptions.Add(feb.SurfaceResultTag.displacement_abs);
                    this.conv = ucm;
                }
                else if (_isolinesUI.thick)
                {
                    plotOptions.Add(feb.SurfaceResultTag.thickness);
                    this.conv = ucm;
                } else if (_isolinesUI.m1)
                {
                    plotOptions.Add(feb.SurfaceResultTag.stress_moment_max);
                    this.conv = uN_m;
                } else if (_isolinesUI.m2)
                {
                    plotOptions.Add(feb.SurfaceResultTag.stress_moment_min);
                    this.conv = uN_m;
                }

                // convert from base
                sourceValsV = this.conv.toBase(sourceValsV);

                try
                {
                    // The segment length goes from metres to base units. The solver's progress is
                    // forwarded under this worker's Id, and the cancellation token lets it stop
                    // early.
                    Quadaria.Results.IsoLines.Solve(model,
                        layerPosition,
                        plotOptions,
                        sourceLines,
                        sourceValsV,
                        um.toBase(dLTolerance),
                        isSmooth,
                        stateSelector.LoadCase, // specified loadcase
                        (progress) =>
                        {
                            ReportProgress(Id, progress);
                        }, CancellationToken,
                        out isoLinesResults,
                        out isoValuesResults);
                }
                catch (Exception ex)
                {
                    // Any solver exception becomes an error message on the component; Done is
                    // still called afterwards.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
                }

                Done(this);
                return;
            }

            /// <summary>
            /// Only load case index 0 is read. The branch path is the target path of output 1
            /// extended by i and j, so i=2, j=1 under {0} gives {0;2;1}.
            /// </summary>
            public override void SetData(IGH_DataAccess DA)
            {
                if (Error)
                {
                    return;
                }
                DataTree<GH_Curve>
                    outValsCurves = new DataTree<GH_Curve>();
                DataTree<double>
                    outV = new DataTree<double>();

                GH_Path path = DA.ParameterTargetPath(1); // loadCases
                int indxLC = 0;                           // loadcase dependent data access
                for (int i = 0; i < isoLinesResults[indxLC].Count; i++)
                {
                    GH_Path p1 = path.AppendElement(i);
                    for (int j = 0; j < isoLinesResults[indxLC][i].Count; j++)
                    {
                        GH_Path p2 = p1.AppendElement(j);
                        for (int k = 0; k < isoLinesResults[indxLC][i][j].Count; k++)
                        {
                            // All polylines k for one (i, j) pair go into the same branch as Rhino
                            // curves.
                            outValsCurves.Add(new GH_Curve(ToRhino.Convert(isoLinesResults[indxLC][i][j][k])), p2);
                        }
                        // One value per (i, j) branch, converted back to display units with the
                        // conversion chosen in DoWork.
                        outV.Add(conv.toUnit(isoValuesResults[indxLC][i][j]), p2);
                    }
                }
                // The model is passed through unchanged on output 0.
                DA.SetData(0, new GH_Model(model));
                DA.SetDataTree(1, outValsCurves);
                DA.SetDataTree(2, outV);
            }
        }

        #endregion

        private static System.Threading.SemaphoreSlim LoadCaseOptionsBlock = new System.Threading.SemaphoreSlim(1, 1);
    }
}
