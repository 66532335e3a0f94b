/*
 * Builds polylinear distributed force and moment loads for beams and trusses as a Grasshopper
 * sub-component. SolveInstance reads, in order, element ids, load case, direction, force values,
 * moment values and positions on [0, 1], all by one running index. It rejects a bad load case or
 * bad positions before building any load. Each given value list is aligned to the positions count;
 * the result is a DistributedForce and/or DistributedMoment sent to output 0. The orientation
 * comes from a radio group built in Setup; changing it updates _loadOrientation and recomputes the
 * solution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Utilities;
using Convert = Quadaria.GHopper.Geometry.ToSynoRo;

namespace Quadaria.GHopper.Loads.Beam
{
    public class SubComponent_PolylinearLoad : SubComponent
    {
        /// <summary>
        /// Default passed to GetElementIds when element ids are turned into identifiers.
        /// </summary>
        private static readonly string DefaultID = string.Empty;
        private const string DefaultLoadCase = "LC0";

        /// <summary>
        /// Orientation given to every load built in SolveInstance; it is set only from the radio
        /// group.
        /// </summary>
        private LoadOrientation _loadOrientation;
        private MenuRadioButtonGroup _loadOrientationButtonGroup;

        public SubComponent_PolylinearLoad(IGH_Component baseComponent) : base(baseComponent)
        {
        }

        public override string name() => "Polylinear";

        public override string display_name() => Properties.Resources._Polylinear;

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(name(), display_name(),
                Properties.Resources._CreateALinearlyDistributedLoadOnABeamOrTruss,
                Properties.Resources.LoadLinePoly);

            UnitsConversionFactory unitsConversionFactory = UnitsConversionFactory.Conv();
            UnitConversion uForce = unitsConversionFactory.kN();
            UnitConversion uMoment = unitsConversionFactory.kNm();

            // i tracks the last registered input so that Optional reaches the right one: Dir 0,
            // Force 1 and Moment 2 optional, Ts required. The final i++ leaves i at 3.
            int i = -1;
            i++; unit.RegisterInputParam(new Param_Vector(),
                Properties.Resources._LoadDirection, Properties.Resources._Dir,
                Properties.Resources._LoadDirectionWithRespectToTheChosenOrientation, 
                GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Number(),
                Properties.Resources._ForcesValues, Properties.Resources._Force,
                string.Format(Properties.Resources._ListOfValuesForLinearlyInterpolationOfTheForceLoad0, uForce.unitB), 
                GH_ParamAccess.list);
            unit.Inputs[++i].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Number(),
                Properties.Resources._MomentsValues, Properties.Resources._Moment,
                string.Format(Properties.Resources._ListOfValuesLinearlyInterpolationOfTheForceLoad0, uMoment.unitB), 
                GH_ParamAccess.list);
            unit.Inputs[++i].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Number(),
                Properties.Resources._Ts, Properties.Resources._Ts,
                Properties.Resources._ListOfParameterValuesT_0T1_OfPositionsOnTheElementSX_minus_AxisWhereTheLoadInterpolationValuesAreSpe,
                GH_ParamAccess.list);
            i++;

            Setup(unit);
            mngr.RegisterUnit(unit);
        }

        public override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
            ExtensionsUtilities.GetValueFrom(ref _loadOrientation, _loadOrientationButtonGroup);
        }

        public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Blank;

            // Pre-incremented before each read, so each input is fetched by its position in this
            // sequence.
            int numOfIdx = -1;

            // beam/truss ids
            List<IGH_Goo> idsGoo = new List<IGH_Goo>();
            da.GetDataList(++numOfIdx, idsGoo);
            // Both collections from GetElementIds are passed unchanged to each load that is built.
            var (ids, ghIds) = idsGoo.GetElementIds(DefaultID);

            // load case
            string lcase = DefaultLoadCase;
            da.GetData(++numOfIdx, ref lcase);
            lcase = Utils.CheckedLCInput(lcase, out string msgLC, out MessageLevel msgLevel);
            // A level of Error marks a load case that is rejected, so this stops with an error;
            // hint continues with a warning.
            if (msgLevel == MessageLevel.Error)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msgLC);
                return;
            }
            else if (msgLevel == MessageLevel.hint)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msgLC);

            // load direction
            GH_Vector gHDir = null;
            if (!da.GetData(++numOfIdx, ref gHDir))
                return; // no load direction set

            // Unitized so the vector gives only the direction; the size of the load comes from the
            // value lists.
            Vector3 dir = Convert.Convert(gHDir.Value).Unitized;

            // force values
            List<double> forceValues = new List<double>();
            bool isForceSet = da.GetDataList(++numOfIdx, forceValues);

            // moment values
            List<double> momentValues = new List<double>();
            bool isMomentSet = da.GetDataList(++numOfIdx, momentValues);

            //Positions values
            List<double> positions = new List<double>();
            da.GetDataList(++numOfIdx, positions);

            // Both position checks run before returning, so the user sees every position error at
            // once.
            bool anyWrongValue = false;
            
            // Any parameter outside the closed range fails; for example 1.2 or -0.1 is rejected,
            // while 0 and 1 pass.
            if (positions.Any(t => t < 0 || t > 1))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Load positions should be between 0 and 1.");
                anyWrongValue = true;
            }

            if (!ThereAreMoreValues(positions))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Given positions should be at least 2.");
                anyWrongValue = true;
            }

            if (anyWrongValue) 
                return;

            // polylinear load list
            List<GH_Load> polyLoads = new List<GH_Load>();
            if (isForceSet)
            {
                // Aligns forceValues in place to the positions count; any note about a mismatch is
                // added to msg with a prefix while level stays Blank.
                BuildListsFollowingNumberOfPositions(forceValues, positions, out string msgF);

                if (!string.IsNullOrEmpty(msgF))
                    msg += "Force load: " + msgF;

                // Per-length conversion, applied to the whole aligned list.
                UnitConversion uForce = UnitsConversionFactory.Conv().kN_m();
                DistributedForce loadF = new DistributedForce(
                    ids, ghIds, lcase, _loadOrientation,
                    dir, positions, uForce.toBase(forceValues));

                polyLoads.Add(new GH_Load(loadF));
            }
                
            if (isMomentSet)
            {
                BuildListsFollowingNumberOfPositions(momentValues, positions, out string msgM);
                
                if (!string.IsNullOrEmpty(msgM))
                    msg += "Moment load: " + msgM;

                // Per-length moment conversion, applied after the list has been aligned to the
                // positions.
                UnitConversion uMoment = UnitsConversionFactory.Conv().kNm_m();
                DistributedMoment loadM = new DistributedMoment(
                    ids, ghIds, lcase, _loadOrientation,
                    dir, positions, uMoment.toBase(momentValues));

                polyLoads.Add(new GH_Load(loadM));
            }

            // When both are set, the force load comes before the moment load in the output list.
            da.SetDataList(0, polyLoads);
        }

        /// <summary>
        /// Builds one expanded menu holding a panel with a vertical radio group. The group allows
        /// exactly one active button, and SetActive(0) selects the first one added, the local
        /// orientation. Control ids come from i, counting up from 0.
        /// </summary>
        protected override void Setup(EvaluationUnit unit)
        {
            int i = 0;
            GH_ExtendableMenu entriesMenu = new GH_ExtendableMenu(i, "Orientation expendable menu") { Name = "Orientation" };
            entriesMenu.Expand();

            MenuPanel panelOrientation = new MenuPanel(++i, "Orientation menu panel");

            _loadOrientationButtonGroup = new MenuRadioButtonGroup(++i, "Orientation menu radio button group") 
            { Direction = MenuRadioButtonGroup.LayoutDirection.Vertical, MaxActive = 1, MinActive = 1 };
            _loadOrientationButtonGroup.ValueChanged += LoadOrientationButtonGroup_ValueChanged;

            MenuRadioButton rbOrientLocal = new MenuRadioButton(++i, "RadioOrientLocal", "Local to element", MenuRadioButton.Alignment.Horizontal);
            MenuRadioButton rbOrientGlobal = new MenuRadioButton(++i, "RadioOrientGlobal", "Global", MenuRadioButton.Alignment.Horizontal);
            MenuRadioButton rbOrientGlobalProj = new MenuRadioButton(++i, "RadioOrientGlobalProj", "Global proj.", MenuRadioButton.Alignment.Horizontal);

            rbOrientLocal.Name = "Load acts in local coordinates.";
            rbOrientGlobal.Name = "Load acts in global coordinates.";
            rbOrientGlobalProj.Name = "Load acts in global projected coordinates.";

            rbOrientLocal.Active = true;

            _loadOrientationButtonGroup.AddButton(rbOrientLocal);
            _loadOrientationButtonGroup.AddButton(rbOrientGlobal);
            _loadOrientationButtonGroup.AddButton(rbOrientGlobalProj);
            _loadOrientationButtonGroup.SetActive(0);

            panelOrientation.AddControl(_loadOrientationButtonGroup);

            entriesMenu.AddControl(panelOrientation);
            unit.AddMenu(entriesMenu);
        }

        /// <summary>
        /// True only for a non-null list with at least two entries.
        /// </summary>
        private static bool ThereAreMoreValues(IReadOnlyCollection<double> list)
        {
            return list != null && 1 < list.Count;
        }

        /// <summary>
        /// Pads values by repeating the last value, or cuts its tail, until it has one value per
        /// position. For example, with four positions and [5, 7] it becomes [5, 7, 7, 7]; with two
        /// positions and [1, 2, 3] it becomes [1, 2]. The message is empty when the counts already
        /// match. Each message ends in a newline, so force and moment notes joined in msg stay on
        /// separate lines.
        /// </summary>
        private static void BuildListsFollowingNumberOfPositions(
            List<double> values, IReadOnlyCollection<double> positions, out string message)
        {
            message = string.Empty;

            int diff = positions.Count - values.Count;

            if (diff > 0)
            {
                IEnumerable<double> diffList = Enumerable.Repeat(values.Last(), diff);

                values.AddRange(diffList);
                message = "There are more positions than load values. " + 
                          "The longest list principle applies.\n";
            }
            else if (diff < 0)
            {
                // RemoveRange starts at the positions count and removes the surplus count, which
                // is -diff.
                values.RemoveRange(positions.Count, -diff);
                message = "There are more load values than positions. " +
                          "The longest list principle applies.\n";
            }
        }

        /// <summary>
        /// Updates _loadOrientation from the group that raised the event, then expires the solution
        /// with recompute so the loads are rebuilt.
        /// </summary>
        private void LoadOrientationButtonGroup_ValueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup radioButtons = (MenuRadioButtonGroup)sender;
            ExtensionsUtilities.GetValueFrom(ref _loadOrientation, radioButtons);

            BaseComponent.ExpireSolution(true);
        }
    }
}
