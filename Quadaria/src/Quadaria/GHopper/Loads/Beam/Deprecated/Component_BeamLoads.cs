/*
 * Builds beam load objects in a Grasshopper switcher component, where the active evaluation unit
 * picks the kind of load. The component creates six sub-components and lets each one register its
 * evaluation unit and orientation menu. In SolveInstance it first checks the license, then passes
 * the data access to the sub-component whose name matches the active unit. The block-load
 * sub-component reads its inputs by index after the two shared inputs, builds Quadaria load
 * objects in base units and writes them as a list to output 0. Each sub-component keeps its own
 * load orientation, which is tied to a radio-button menu whose changes expire the solution.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using System.Linq;
using Quadaria.Licenses;
using Eto.Forms;

namespace Quadaria.GHopper.Loads.Beam.Deprecated
{
    /// <summary>
    /// Hidden switcher component that implements IObsoleteComponent and delegates each solve to one
    /// of its sub-components, chosen by unit name.
    /// </summary>
    public class Component_BeamLoads_1_OBSO:
        GH_SwitcherComponent, 
        IObsoleteComponent
    {
        /// <summary>
        /// Default for the shared load-case text input, so an unconnected LCase input yields "LC0".
        /// </summary>
        private const string DefaultLoadCase = "LC0";
        private const string DefaultBeamId = "";
        /// <summary>
        /// Filled in RegisterEvaluationUnits and used afterwards by OnComponentLoaded and
        /// SolveInstance, so those two see an empty list until units have been registered.
        /// </summary>
        private readonly List<SubComponent> _subComponents = new List<SubComponent>();
        /// <summary>
        /// Returned by ComponentGuid; SetNewGuid can replace it at runtime.
        /// </summary>
        private Guid _guid = new Guid("{3FF3223C-8860-419A-9869-4DE9C0AF52BE}");

        public Component_BeamLoads_1_OBSO() : base(
          Properties.Resources._BeamLoads_Quadaria3D_,
          Properties.Resources._BeamLoads,
          Properties.Resources._CreatesAllTypesOfLoadsForABeamElement,
          CategoryName.name(),
          SubCategoryName.load())
        {
            Hidden = true;
        }

        public override string UnitMenuName => "Type of Load:";
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        /// <summary>
        /// Does nothing, so no settings are carried from the old component to the replacement.
        /// </summary>
        public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent) {}
        /// <summary>
        /// After this call ComponentGuid reports the same Guid as a fresh Component_BeamLoads,
        /// because that component's Guid is copied into the field.
        /// </summary>
        public void SetNewGuid() { _guid = new Component_BeamLoads().ComponentGuid; }

        public override Guid ComponentGuid => _guid;

        protected override Bitmap Icon => Properties.Resources.LoadLineBlock;

        protected override void RegisterEvaluationUnits(
            EvaluationUnitManager mngr)
        {
            // Each sub-component gets this component as its base, which lets its menu handlers
            // expire this component's solution.
            _subComponents.Add(new SubComponent_ConcentratedLoad(this));
            _subComponents.Add(new SubComponent_BlockLoad(this));
            _subComponents.Add(new SubComponent_GapLoad(this));
            _subComponents.Add(new SubComponent_Imperfection(this));
            _subComponents.Add(new SubComponent_PolylinearLoad(this));
            _subComponents.Add(new SubComponent_TrapezoidalLoad(this));
            // Every sub-component adds its own EvaluationUnit, inputs and menu to the manager
            // here.
            foreach (SubComponent subComponent in _subComponents)
                subComponent.registerEvaluationUnits(mngr);
        }

        protected override void RegisterInputParams(
          GH_Component.GH_InputParamManager pManager)
        {
            // Starts at -1 so that each ++count points at the parameter that was just added: 0 for
            // beams or ids, 1 for the load case.
            int count = -1;
            // List access with generic goo, so beams and identifier strings can both be passed;
            // sub-components read this input at index 0.
            pManager.AddGenericParameter(
              Properties.Resources._Beam_or_Identifier,
              Properties.Resources._Beam_or_Id,
              Properties.Resources._BeamOrIdentifierOfTheBeamToWhichTheLoadAppliesByDefaultItAppliesToAllBeamsAndTrussesUseRegularExpres,
              GH_ParamAccess.list);
            Params.Input[++count].Optional = true;

            // Index 1; the block sub-component reads the load case from here before it reaches its
            // own unit inputs.
            pManager.AddTextParameter(
              Properties.Resources._Load_minus_Case,
              Properties.Resources._LCase,
              Properties.Resources._NameOfLoad_minus_Case,
              GH_ParamAccess.item, DefaultLoadCase);
            Params.Input[++count].Optional = true;
        }

        protected override void RegisterOutputParams(
          GH_Component.GH_OutputParamManager pManager)
        {
            // Single output; the sub-components write their list of GH_Load at index 0.
            pManager.RegisterParam(new Param_Load(),
              Properties.Resources._Load,
              Properties.Resources._Load,
              Properties.Resources._LoadForAStructuralModel,
              GH_ParamAccess.list);
        }

        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();

            // Lets each sub-component resync its orientation from its radio group once the
            // component has been loaded.
            foreach (SubComponent subComponent in _subComponents)
                subComponent.OnComponentLoaded();
        }

        protected override void SolveInstance(IGH_DataAccess DA,
          EvaluationUnit unit)
        {
            // This first call only probes whether the License type can be initialised; when it
            // cannot, the user gets a dialog plus an error message and the solve stops with no
            // output.
            try { License.getLicense("", ""); }
            catch (TypeInitializationException)
            {
                Eto.Forms.MessageBox.Show(LicenseUtil.MissingQuadariaDllMsg, MessageBoxType.Information);
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                    LicenseUtil.MissingQuadariaDllMsg);
                return;
            }
            // The license is fetched again for the actual checks: an error flag raises an
            // exception carrying the license message, and an expired support check leads to the
            // upgrade error from LicenseUtil.
            feb.LicenseValidation lic = License.getLicense("", "");
            if (lic.error_flg())
                throw new Exception(lic.error_msg());
            if (lic.supportHasExpired(3))
                LicenseUtil.ThrowLicenseNeedsUpgradeFor("Beam Loads");

            // A null unit ends the solve quietly, with no output and no message.
            if (unit == null)
                return;
            // Only the first sub-component whose name() equals the unit name runs, because of the
            // return inside the loop; names are compared case-sensitively with Equals.
            foreach (SubComponent subComponent in 
                _subComponents.Where(subComponent => unit.Name.Equals(subComponent.name())))
            {
                subComponent.SolveInstance(DA,
                  out string msg, out GH_RuntimeMessageLevel level);
                // Sub-components report through msg and level; an empty msg means there is nothing
                // to show.
                if (msg != string.Empty) AddRuntimeMessage(level, msg);
                return;
            }
            // Reached only when no registered sub-component name matches the active unit.
            throw new Exception("Invalid sub-component");
        }

    }

    /// <summary>
    /// Evaluation unit "Block": a constant distributed force and/or moment between two normalised
    /// positions along the beam, with a choice of local, global or global projected orientation.
    /// </summary>
    internal class SubComponent_BlockLoad : SubComponent
    {
        private const string DefaultLoadCase = "LC0";
        /// <summary>
        /// Positions closer than this are treated as equal, e.g. start 0.5 and end 0.5 + 1e-12
        /// would give a zero-length block.
        /// </summary>
        private const double Tolerance = 1e-10;
        private const double DefaultStartPosition = 0;
        private const double DefaultEndPosition = 1;

        /// <summary>
        /// Passed into every load that SolveInstance creates; it is changed by the radio-group
        /// handler and resynced in OnComponentLoaded.
        /// </summary>
        private Quadaria.Loads.LoadOrientation _loadOrientation;
        /// <summary>
        /// Created in Setup, so OnComponentLoaded relies on registerEvaluationUnits having run
        /// first.
        /// </summary>
        private MenuRadioButtonGroup _loadOrientationButtonGroup;

        public SubComponent_BlockLoad(IGH_Component baseComponent) :
          base(baseComponent)
        { }

        public override string name()
        {
            return "Block";
        }

        public override string display_name()
        {
            return Properties.Resources._Block;
        }

        public override void registerEvaluationUnits(
          EvaluationUnitManager manager)
        {
            EvaluationUnit unit = new EvaluationUnit(
              name(),
              display_name(),
              Properties.Resources._CreateAConstantBlock_minus_LoadOnABeamOrTrussElement,
              Properties.Resources.LoadLineBlock);
            UnitsConversionFactory factory = UnitsConversionFactory.Conv();
            UnitConversion forceUnitConv = factory.kN_m();
            UnitConversion momentUnitConv = factory.kNm_m();
            // Starts at -1 so that each ++paramIdx marks the input just registered as optional;
            // unit inputs are 0 force, 1 moment, 2 T0, 3 T1.
            int paramIdx = -1;

            unit.RegisterInputParam(new Param_Vector(),
              Properties.Resources._ForceVector,
              Properties.Resources._Force,
              string.Format(
                Properties.Resources._VectorOfTheForceLoad0, 
                forceUnitConv.unitB),
              GH_ParamAccess.item);
            unit.Inputs[++paramIdx].Parameter.Optional = true;

            unit.RegisterInputParam(new Param_Vector(),
              Properties.Resources._MomentVector,
              Properties.Resources._Moment,
              string.Format(
                 Properties.Resources._VectorOfTheMomentLoad0, 
                momentUnitConv.unitB),
              GH_ParamAccess.item);
            unit.Inputs[++paramIdx].Parameter.Optional = true;

            // T0 defaults to 0 and T1 to 1, so with both left unconnected the block covers the
            // whole beam.
            unit.RegisterInputParam(new Param_Number(),
              Properties.Resources._T_minus_Start,
              Properties.Resources._T0,
              Properties.Resources._T_minus_ValueOfTheStartingPositionOfTheConstantBlockLoad_0T1_,
              GH_ParamAccess.item,
              new GH_Number(DefaultStartPosition));
            unit.Inputs[++paramIdx].Parameter.Optional = true;

            unit.RegisterInputParam(new Param_Number(),
              Properties.Resources._T_minus_End,
              Properties.Resources._T1,
              Properties.Resources._T_minus_ValueOfTheEndPositionOfTheBlockLoad_0T1_,
              GH_ParamAccess.item,
              new GH_Number(DefaultEndPosition));
            unit.Inputs[++paramIdx].Parameter.Optional = true;

            // Setup has to run before RegisterUnit so that the orientation menu is attached to the
            // unit when it gets registered.
            Setup(unit);

            manager.RegisterUnit(unit);
        }

        public override void OnComponentLoaded()
        {
            base.OnComponentLoaded();

            _loadOrientation.GetValueFrom(_loadOrientationButtonGroup);
        }

        /// <summary>
        /// Data indices cover both the component inputs and the unit inputs: 0 ids, 1 load case, 2
        /// force, 3 moment, 4 start, 5 end.
        /// </summary>
        public override void SolveInstance(
          IGH_DataAccess da, out string msg,
          out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Warning;
            int idx = -1;

            // The goo list is filled by GetDataList and then split into string identifiers and
            // Guids, with DefaultID passed as the fallback identifier.
            List<IGH_Goo> goos = new List<IGH_Goo>();
            (List<string> ids, List<Guid> guids)
                = ComponentUtilities.GetElementIds(
                    da.GetDataList(++idx, goos), DefaultID, goos);
            string lc = DefaultLoadCase;
            da.GetData(++idx, ref lc);
            string warning = null;
            MessageLevel messLevel = default;
            // The load case is validated here; a warning is shown and the solve continues, while
            // an error is shown and the solve stops before any load is built.
            lc = Utils.CheckedLCInput(lc, out warning, out messLevel);
            switch (messLevel)
            {
                case MessageLevel.Warning:
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, warning); break;
                case MessageLevel.Error:
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, warning);
                    return;
            }

            // Unset defaults together with the GetData return values tell apart absent inputs, so
            // force and moment are each optional on their own.
            Rhino.Geometry.Vector3d force = Rhino.Geometry.Vector3d.Unset;
            bool forceProvided = da.GetData(++idx, ref force);
            Rhino.Geometry.Vector3d moment = Rhino.Geometry.Vector3d.Unset;
            bool momentProvided = da.GetData(++idx, ref moment);
            double start = double.NaN;
            da.GetData(++idx, ref start);
            double end = double.NaN;
            da.GetData(++idx, ref end);

            // Every failed check adds its own message before the single early return, so several
            // problems can be reported in one solve; in that case no output list is set.
            bool invalidMessageProvided = false;
            if (start < 0 || start > 1)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, 
                    "Load positions should be between 0 and 1.");
                invalidMessageProvided = true;
            }
            if (end < 0 || end > 1)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                    "Load positions should be between 0 and 1.");
                invalidMessageProvided = true;
            }

            // Equal positions give a zero-length block and are reported as a warning rather than
            // an error, yet they still stop the solve.
            if (Math.Abs(start - end) < Tolerance)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, 
                    "Start and end positions are equal. Please enter distinct values");
                invalidMessageProvided = true;
            }

            if (invalidMessageProvided)
                return;

            List<GH_Load> loads = new List<GH_Load>();

            if (forceProvided)
            {
                // The vector length becomes the intensity, converted from the kN_m input unit to
                // base units; the direction is passed separately as the unitized vector.
                double loadValue = UnitsConversionFactory.Conv().kN_m().toBase(force.Length);
                // The same value is given at start and at end, which makes the load constant.
                // Example: force (0,0,-3) with start 0.2 and end 0.8 gives direction (0,0,-1),
                // positions [0.2, 0.8] and values [toBase(3), toBase(3)].
                Quadaria.Loads.Beam.DistributedForce distributedForce =
                    new Quadaria.Loads.Beam.DistributedForce(ids, guids, lc, _loadOrientation,
                            ToSynoRo.Convert(force).Unitized,
                            new List<double> { start, end }, new List<double> { loadValue, loadValue });
                loads.Add(new GH_Load(distributedForce));
            }

            if (momentProvided)
            {
                // Same scheme as the force, using the kNm_m conversion for the moment magnitude.
                double loadValue = UnitsConversionFactory.Conv().kNm_m().toBase(moment.Length);
                Quadaria.Loads.Beam.DistributedMoment distributedMoment =
                    new Quadaria.Loads.Beam.DistributedMoment(ids, guids, lc, _loadOrientation,
                            ToSynoRo.Convert(moment).Unitized,
                            new List<double> { start, end }, new List<double> { loadValue, loadValue });
                loads.Add(new GH_Load(distributedMoment));
            }
            // If neither force nor moment was given, an empty list is written.
            da.SetDataList(0, loads);
        }

        /// <summary>
        /// The menu indices are 0 for the menu, 2 for the group and 3 to 5 for the buttons; the
        /// panel uses a literal 1, which is also the value idx holds at that point.
        /// </summary>
        protected override void Setup(
          EvaluationUnit unit)
        {
            int idx = 0;

            GH_ExtendableMenu orientationMenu = new GH_ExtendableMenu(idx, "Orientation expendable menu")
            { Name = "Orientation" };
            orientationMenu.Expand();
            idx++;

            MenuPanel buttonPanel = new MenuPanel(1, "Orientation menu panel");

            idx++;
            // MinActive and MaxActive of 1 keep exactly one orientation selected at any time.
            _loadOrientationButtonGroup = new MenuRadioButtonGroup(idx, "Orientation menu radio button group")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
                MaxActive = 1,
                MinActive = 1
            };
            _loadOrientationButtonGroup.ValueChanged
                += LoadOrientationButtonGroup_ValueChanged;

            // The button order local, global, global projected is the order in which the group
            // reports its active index to the orientation value.
            MenuRadioButton local = new MenuRadioButton(++idx, "RadioOrientLocal", "Local to element",
                MenuRadioButton.Alignment.Horizontal);
            MenuRadioButton global = new MenuRadioButton(++idx, "RadioOrientGlobal", "Global", 
                MenuRadioButton.Alignment.Horizontal);
            MenuRadioButton globalProj = new MenuRadioButton(++idx, "RadioOrientGlobalProj", "Global proj.",
                MenuRadioButton.Alignment.Horizontal);

            local.Name =  "Load acts in local coordinates.";
            global.Name = "Load acts in global coordinates.";
            globalProj.Name = "Load acts in global projected coordinates.";
            local.Active = true;

            _loadOrientationButtonGroup.AddButton(local);
            _loadOrientationButtonGroup.AddButton(global);
            _loadOrientationButtonGroup.AddButton(globalProj);
            // Selects the button that matches the current field value after local has been set
            // active by default.
            _loadOrientationButtonGroup.SetActive((int)_loadOrientation);

            buttonPanel.AddControl(_loadOrientationButtonGroup);
            orientationMenu.AddControl(buttonPanel);

            unit.AddMenu(orientationMenu);
        }

        /// <summary>
        /// Any change of selection updates the orientation and recomputes the base component, so
        /// the loads on the canvas follow the menu.
        /// </summary>
        private void LoadOrientationButtonGroup_ValueChanged(
          object sender, EventArgs e)
        {
            MenuRadioButtonGroup buttonGroup = (MenuRadioButtonGroup)sender;
            _loadOrientation.GetValueFrom(buttonGroup);
            BaseComponent.ExpireSolution(true);
        }

        // ReSharper disable once InconsistentNaming
        private static readonly string DefaultID = string.Empty;
    }

    /// <summary>
    /// Older concentrated-load unit, used by name "ConcentratedLoad"; it registers its own
    /// identifier and load-case inputs and builds point forces and moments at a curve parameter t.
    /// </summary>
    public class SubComponent_ConcentratedLoad_0_OBSOLETE : SubComponent
    {
        private const int DefaultLoadCase = 0;

        private const bool DefaultLocal = false;

        private const string DefaultBeamId = "";

        private MenuRadioButtonGroup _loadOrientationButtonGroup;
        /// <summary>
        /// Starts as global, while Setup marks the local button active.
        /// </summary>
        private Quadaria.Loads.LoadOrientation _loadOrientation = Quadaria.Loads.LoadOrientation.global;

        public SubComponent_ConcentratedLoad_0_OBSOLETE(
          IGH_Component baseComponent) :
          base(baseComponent)
        {
        }

        public override string name()
        {
            return "ConcentratedLoad";
        }

        public override string display_name()
        {
            return "Concentrated Load";
        }

        /// <summary>
        /// Unit inputs in order: 0 beam ids, 1 force, 2 moment, 3 t, 4 load case; SolveInstance
        /// reads them with the same indices.
        /// </summary>
        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(name(), 
                display_name(), "Creates point loads at points of given position.", null)
            {
                Icon = Properties.Resources.ConcentratedLineLoad
            };
            UnitsConversionFactory factory = UnitsConversionFactory.Conv();
            UnitConversion forceUnitConv = factory.kN();
            UnitConversion momentUnitConv = factory.kNm();
            int counter = -1;

            unit.RegisterInputParam(new Param_String(),
              "Beam Identifiers",
              "BeamIds",
              "Identifier of element to which the point load applies. By default it applies to all beams and trusses.",
              GH_ParamAccess.list,
              new GH_String(DefaultBeamId));
            unit.Inputs[++counter].Parameter.Optional = true;

            unit.RegisterInputParam(new Param_Vector(),
              "Force Vector",
              "Force",
              "Input force vector " + forceUnitConv.unitB + ".",
              GH_ParamAccess.item);
            unit.Inputs[++counter].Parameter.Optional = true;

            unit.RegisterInputParam(new Param_Vector(),
              "Moment Vector",
              "Moment",
              "Input moment vector " + momentUnitConv.unitB + ".",
              GH_ParamAccess.item);
            unit.Inputs[++counter].Parameter.Optional = true;

            // t is the only required input: it is not made optional, and ++counter just moves past
            // it.
            unit.RegisterInputParam(new Param_GenericObject(),
              "t",
              "t",
              "Input parameter on curve domain.",
              GH_ParamAccess.item);
            ++counter;

            // The integer default is turned into the text "0" for this string input.
            unit.RegisterInputParam(new Param_String(),
              "LCase",
              "LCase",
              "Name of load-case.",
              GH_ParamAccess.item,
              new GH_String(DefaultLoadCase.ToString()));
            unit.Inputs[++counter].Parameter.Optional = true;

            Setup(unit);

            mngr.RegisterUnit(unit);
        }

        public override void OnComponentLoaded()
        {
            base.OnComponentLoaded();

            _loadOrientation.GetValueFrom(_loadOrientationButtonGroup);
        }

        public override void SolveInstance(IGH_DataAccess DA,
          out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Warning;
            // Converters for kN and kNm are applied to the whole vectors, not to their lengths.
            UnitsConversionFactory factory = UnitsConversionFactory.Conv();
            UnitConversion forceUnitConv = factory.kN();
            UnitConversion momentUnitConv = factory.kNm();
            int counter = -1;

            List<string> ids = new List<string>();
            DA.GetDataList(++counter, ids);

            GH_Vector f = null;
            bool f_provided = DA.GetData(++counter, ref f);

            GH_Vector m = null;
            bool m_provided = DA.GetData(++counter, ref m);

            double t = Double.NaN;
            // Without a value for t the solve returns before building loads, and no output is set.
            if (!DA.GetData(++counter, ref t))
              return;

            string lc = string.Empty;
            DA.GetData(++counter, ref lc);
            // The text "-1" produces a warning only; it is still used as an ordinary load-case
            // name.
            if (lc == "-1")
            {
              AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                "BEWARE: The load case name '-1' does not stand for all load cases anymore!");
            }

            List<GH_Load> loads = new List<GH_Load>();

            if (f_provided)
            {
                // Guids are passed as an empty list, so the target elements come only from the
                // string identifiers.
                Quadaria.Geometry.Vector3 F = ToSynoRo.Convert(f.Value);
                F = forceUnitConv.toBase(F);
                Quadaria.Loads.Beam.ConcentratedForce force =
                    new Quadaria.Loads.Beam.ConcentratedForce(ids, new List<Guid>(), lc,
                                  t, F, _loadOrientation);
                loads.Add(new GH_Load(force));
            }

            if (m_provided)
            {
                Quadaria.Geometry.Vector3 M = ToSynoRo.Convert(m.Value);
                M = momentUnitConv.toBase(M);
                Quadaria.Loads.Beam.ConcentratedMoment moment =
                    new Quadaria.Loads.Beam.ConcentratedMoment(ids, new List<Guid>(), lc,
                                  t, M, _loadOrientation);
                loads.Add(new GH_Load(moment));
            }
            DA.SetDataList(0, loads);
        }

        /// <summary>
        /// Same menu layout as the block unit, but with only the local and global buttons.
        /// </summary>
        protected override void Setup(
          EvaluationUnit unit)
        {
            int idx = 0;

            GH_ExtendableMenu orientationMenu = new GH_ExtendableMenu(idx, "Orientation extendable menu")
            { Name = "Orientation" };
            orientationMenu.Expand();
            ++idx;

            MenuPanel buttonPanel = new MenuPanel(1, "Orientation menu panel");

            ++idx;
            _loadOrientationButtonGroup = new MenuRadioButtonGroup(idx, "Orientation menu radio button group")
            {
                Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
                MaxActive = 1,
                MinActive = 1
            };
            _loadOrientationButtonGroup.ValueChanged +=
              LoadOrientationButtonGroup_ValueChanged;

            MenuRadioButton local = new MenuRadioButton(++idx, "RadioOrientLocal", "Local to element",
                MenuRadioButton.Alignment.Horizontal);
            MenuRadioButton global = new MenuRadioButton(++idx, "RadioOrientGlobal", "Global", 
                MenuRadioButton.Alignment.Horizontal);
            local.Name = "Load acts in local coordinates.";
            global.Name = "Load acts in global coordinates.";
           
            // Only the button state is set here; unlike the block unit, the group is not synced to
            // the field, so the field stays global until the handler or OnComponentLoaded reads
            // the group.
            local.Active = true;

            _loadOrientationButtonGroup.AddButton(local);
            _loadOrientationButtonGroup.AddButton(global);

            buttonPanel.AddControl(_loadOrientationButtonGroup);
            orientationMenu.AddControl(buttonPanel);

            unit.AddMenu(orientationMenu);
        }

        private void LoadOrientationButtonGroup_ValueChanged(
          object sender, EventArgs e)
        {
            MenuRadioButtonGroup buttonGroup = (MenuRadioButtonGroup)sender;
            _loadOrientation.GetValueFrom(buttonGroup);
            BaseComponent.ExpireSolution(true);
        }
    }
}
