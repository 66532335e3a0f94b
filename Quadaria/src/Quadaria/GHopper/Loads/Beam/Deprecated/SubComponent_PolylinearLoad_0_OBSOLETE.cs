/*
 * Builds distributed force and moment loads for beams and trusses as a Grasshopper sub-component.
 * The inputs are a direction, optional force and moment value lists, and parameter positions along
 * the element. registerEvaluationUnits declares the inputs in the order SolveInstance reads them
 * by a running index, then calls Setup to build the orientation radio menu. The chosen orientation
 * is held in _loadOrientation, read from the radio group when the component loads and whenever a
 * button changes; a change also expires the solution so SolveInstance runs again. Each value list
 * is padded or trimmed to the positions count before its load is built, and all loads go to output
 * 0 as one list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Utilities;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Convert = Quadaria.GHopper.Geometry.ToSynoRo;

namespace Quadaria.GHopper.Loads.Beam.Deprecated
{
    public class SubComponent_PolylinearLoad_0_OBSOLETE : SubComponent
    {
        /// <summary>
        /// Becomes the string "0" as the default value of the LCase input.
        /// </summary>
        private const int DefaultLoadCase = 0;
        private const string DefaultBeamId = "";

        /// <summary>
        /// Orientation given to every load built in SolveInstance; it changes only through
        /// GetValueFrom on the radio group.
        /// </summary>
        private LoadOrientation _loadOrientation;
        /// <summary>
        /// Created in Setup and read in OnComponentLoaded and the change handler, so Setup must
        /// have run before either reads it.
        /// </summary>
        private MenuRadioButtonGroup _loadOrientationButtonGroup;

        private readonly List<double> DefaultParamOnCurve = new List<double> { 0.0, 1.0 };

        public SubComponent_PolylinearLoad_0_OBSOLETE(IGH_Component baseComponent) : base(baseComponent)
        {
        }

        public override string name() => "PolylinearLoad";

        public override string display_name() => "Polylinear Load";

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(name(), display_name(),
                "Create a linearly distributed load on a beam or truss.")
            { Icon = Properties.Resources.PolylineLoad };

            UnitsConversionFactory unitsConversionFactory = UnitsConversionFactory.Conv();
            UnitConversion uForce = unitsConversionFactory.kN();
            UnitConversion uMoment = unitsConversionFactory.kNm();

            // i holds the index of the last registered input so that each Optional flag lands on
            // the right input: BeamIds 0, Dir 1, Force 2, Moment 3, Positions 4, LCase 5. Only Dir
            // and Positions are left required.
            int i = -1;
            i++; unit.RegisterInputParam(new Param_String(),
                "Beam Identifiers", "BeamIds",
                "Identifiers of elements to which the load applies. By default it applies to all beams and trusses.", GH_ParamAccess.list,
                new GH_String(DefaultBeamId));
            unit.Inputs[i].Parameter.Optional = true;
            i++; unit.RegisterInputParam(new Param_Vector(),
                "Load Direction", "Dir",
                "Load direction", GH_ParamAccess.item);
            unit.RegisterInputParam(new Param_Number(),
                "Force values", "Force",
                $"Values of the force at certain points {uForce.unitB}.", GH_ParamAccess.list);
            unit.Inputs[++i].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Number(),
                "Moment values", "Moment",
                $"Values of the moment at certain points {uMoment.unitB}.", GH_ParamAccess.list);
            unit.Inputs[++i].Parameter.Optional = true;
            i++; unit.RegisterInputParam(new Param_Number(),
                "Load positions", "Positions",
                "Input parameters on curve domain where the loads values will be applied. By default the defined positions are 0.0 and 1.0", GH_ParamAccess.list);

            unit.RegisterInputParam(new Param_String(),
                "LCase", "LCase",
                "Name of load-case.", GH_ParamAccess.item,
                new GH_String($"{DefaultLoadCase}"));
            unit.Inputs[++i].Parameter.Optional = true;

            Setup(unit);
            mngr.RegisterUnit(unit);
        }

        public override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
            ExtensionsUtilities.GetValueFrom(ref _loadOrientation, _loadOrientationButtonGroup);
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Warning;

            // Pre-incremented before each read, so the read order below must match the
            // registration order above.
            int numOfIdx = -1;

            //beam Ids
            List<string> beamIds = new List<string>();
            DA.GetDataList(++numOfIdx, beamIds);

            // load direction
            GH_Vector gHDir = null;
            // Without a direction nothing is written to the output.
            if (!DA.GetData(++numOfIdx, ref gHDir))
                return; // no load direction set

            Vector3 dir = Convert.Convert(gHDir.Value);

            // force values
            List<double> forceValues = new List<double>();
            // The returned flag decides whether a force load is built; force and moment are
            // independent, and with neither set the output list is empty.
            bool isForceSet = DA.GetDataList(++numOfIdx, forceValues);

            // moment values
            List<double> momentValues = new List<double>();
            bool isMomentSet = DA.GetDataList(++numOfIdx, momentValues);

            //Positions values
            List<double> positions = new List<double>();
            DA.GetDataList(++numOfIdx, positions);

            //LoadCase Name
            string lcase = string.Empty;
            DA.GetData(++numOfIdx, ref lcase);

            if (lcase == "-1")
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                    "BEWARE: The load case name '-1' does not stand for all load cases anymore!");
            }

            // Fewer than two positions sets an error in msg and level, but the method goes on.
            if (!AreThereMoreValues(positions))
            {
                msg = "t should have at least 2 input values.";
                level = GH_RuntimeMessageLevel.Error;
            }

            // polylinear load list
            List<GH_Load> polyLoads = new List<GH_Load>();
            if (isForceSet)
            {
                // msg is assigned rather than appended, so a later check replaces any earlier
                // message.
                if (!AreThereMoreValues(forceValues))
                {
                    msg = "Force values should have at least 2 input.";
                    level = GH_RuntimeMessageLevel.Warning;
                }

                // Changes forceValues in place so it has exactly one value per position before
                // unit conversion.
                BuildListFollowingLongestPrinciple(forceValues, positions);

                // toBase converts the whole list from kN to base units in one call.
                UnitConversion uForce = UnitsConversionFactory.Conv().kN();
                DistributedForce loadF = new DistributedForce(
                    beamIds, new List<Guid>(), lcase, _loadOrientation,
                    dir, positions, uForce.toBase(forceValues));

                polyLoads.Add(new GH_Load(loadF));
            }

            if (isMomentSet)
            {
                if (!AreThereMoreValues(momentValues))
                {
                    msg = "Moment values should have at least 2 input.";
                    level = GH_RuntimeMessageLevel.Warning;
                }

                BuildListFollowingLongestPrinciple(momentValues, positions);

                UnitConversion uMoment = UnitsConversionFactory.Conv().kNm();
                DistributedMoment loadM = new DistributedMoment(
                    beamIds, new List<Guid>(), lcase, _loadOrientation,
                    dir, positions, uMoment.toBase(momentValues));

                // The moment load is added after the force load, so when both are set the force is
                // first in the output list.
                polyLoads.Add(new GH_Load(loadM));
            }

            DA.SetDataList(0, polyLoads);
        }

        /// <summary>
        /// Builds one expanded menu holding a panel with a vertical radio group. MaxActive and
        /// MinActive of 1 keep exactly one orientation selected, and local is active at the start.
        /// Control ids come from i, which counts up from 0.
        /// </summary>
        protected override void Setup(EvaluationUnit unit)
        {
            int i = 0;
            GH_ExtendableMenu entriesMenu = new GH_ExtendableMenu(i, "Orientation extendable menu") { Name = "Orientation" };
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
            panelOrientation.AddControl(_loadOrientationButtonGroup);

            entriesMenu.AddControl(panelOrientation);
            unit.AddMenu(entriesMenu);
        }

        /// <summary>
        /// True only for a non-null list with at least two entries; an empty or one-item list gives
        /// false.
        /// </summary>
        private static bool AreThereMoreValues(IReadOnlyCollection<double> list)
        {
            return list != null && 1 < list.Count;
        }

        /// <summary>
        /// Makes loadValues the same length as loadPositions in place. With three positions and
        /// values [2], the last value is repeated to give [2, 2, 2]. With two positions and values
        /// [1, 2, 3, 4], diff is -2 and RemoveRange(2, 2) leaves [1, 2].
        /// </summary>
        private static void BuildListFollowingLongestPrinciple(
            List<double> loadValues, IReadOnlyCollection<double> loadPositions)
        {
            int diff = loadPositions.Count - loadValues.Count;

            if (diff > 0)
            {
                IEnumerable<double> diffList = Enumerable.Repeat(loadValues.Last(), diff);
                loadValues.AddRange(diffList);
            }
            else if (diff < 0)
            {
                // Removal starts at the positions count, so the leading values are kept and the
                // surplus tail is dropped.
                int index = loadPositions.Count;
                int count = -1 * diff;
                loadValues.RemoveRange(index, count);
            }
        }

        /// <summary>
        /// Reads the newly selected orientation into _loadOrientation, then expires the solution
        /// with recompute so the loads are rebuilt with it.
        /// </summary>
        private void LoadOrientationButtonGroup_ValueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup radioButtons = (MenuRadioButtonGroup)sender;
            ExtensionsUtilities.GetValueFrom(ref _loadOrientation, radioButtons);

            BaseComponent.ExpireSolution(true);
        }
    }
}
