/*
 * Turns an optional force vector and an optional moment vector into concentrated loads, each
 * placed at a position t between 0 and 1 along an element's x-axis. registerEvaluationUnits
 * declares the force, moment and position inputs, then calls Setup. Setup builds an orientation
 * radio group, and its handler stores the choice in _loadOrientation and re-solves the parent
 * component. OnComponentLoaded reads that field back from the group after deserialization.
 * SolveInstance reads element ids and the load case, checks t, converts the vectors to base units
 * and outputs one load for each vector supplied.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.VisualStyles;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;


namespace Quadaria.GHopper.Loads.Beam.Deprecated
{
   public class SubComponent_ConcentratedLoad : SubComponent
   {      
      public SubComponent_ConcentratedLoad(IGH_Component baseComponent) : base(baseComponent)
      {
      }

      /// <summary>
      /// Handed to ComponentUtilities.GetElementIds as the default element id.
      /// </summary>
      private static readonly string DefaultID = string.Empty;

      /// <summary>
      /// Used when no load case is supplied; it still goes through Utils.CheckedLCInput like any
      /// given name.
      /// </summary>
      private const string DefaultLoadCase = "LC0";

      /// <summary>
      /// Default for the T input, so an unconnected input places the load half way along the
      /// element.
      /// </summary>
      private const double DefaultT = 0.5;

      /// <summary>
      /// Written by the radio-group handler and by OnComponentLoaded; passed to every load that
      /// SolveInstance builds.
      /// </summary>
      private LoadOrientation _loadOrientation;
      private MenuRadioButtonGroup _loadOrientationButtonGroup;

      public override string name()
      {
         return "Concentrated";
      }

      public override string display_name()
      {
         return Resources._Concentrated;
      }

      public override void registerEvaluationUnits(EvaluationUnitManager mngr)
      {
         EvaluationUnit unit = new EvaluationUnit(name(), display_name(),
            Resources._CreateAPointLoadAtAGivenPositionOnTheElementSX_minus_Axis, Resources.LoadLineConcentrated);

         UnitsConversionFactory conv = UnitsConversionFactory.Conv();
         UnitConversion force = conv.kN();
         UnitConversion moment = conv.kNm();

         // Starting at -1 lets each ++i index the input just registered: 0 force, 1 moment, 2 T.
         int i = -1;
         unit.RegisterInputParam(new Param_Vector(), Resources._ForceVector, Resources._Force,
            String.Format(Resources._InputForceVector0, force.unitB));
         // Force and moment are both optional, so a solve can produce only a force, only a moment,
         // or both.
         unit.Inputs[++i].Parameter.Optional = true;

         unit.RegisterInputParam(new Param_Vector(), Resources._MomentVector, Resources._Moment,
            String.Format(Resources._InputMomentVector0, moment.unitB));
         unit.Inputs[++i].Parameter.Optional = true;

         unit.RegisterInputParam(new Param_Number(), Resources._TPosition, Resources._T_2, Resources._T_minus_Value_0T1_OfThePositionOfTheConcentratedLoadAlongTheElementSX_minus_Axis, GH_ParamAccess.item, new GH_Number(DefaultT));
         unit.Inputs[++i].Parameter.Optional = true;

         Setup(unit);
         mngr.RegisterUnit(unit);
      }

      /// <summary>
      /// Sets default values of member variables. This method will be called after
      /// reading the serialized xml of a parent component
      /// </summary>
      public override void OnComponentLoaded()
      {
         base.OnComponentLoaded();
         // Copies the restored radio-group state into the field; until this runs, the field holds
         // the enum's default value.
         ExtensionsUtilities.GetValueFrom(ref _loadOrientation, _loadOrientationButtonGroup);
      }

      /// <summary>
      /// Gets the instance of the SubComponent. This method is called by Grasshopper
      /// when a new solution needs to be calculated.
      /// </summary>
      public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
      {
         msg = string.Empty;
         level = GH_RuntimeMessageLevel.Blank;

         UnitsConversionFactory conv = UnitsConversionFactory.Conv();
         UnitConversion kN = conv.kN();
         UnitConversion kNm = conv.kNm();

         // SolveInstance reads inputs by position: 0 element ids, 1 load case, 2 force, 3 moment,
         // 4 t.
         int i = -1;

         // GetElementIds splits the generic goo into string ids and GUIDs and falls back to
         // DefaultID when needed.
         var idGoos = new List<IGH_Goo>();
         //get element ids from input strings, if any
         var (elemIdStrings, elemIdGuids) = ComponentUtilities.GetElementIds(da.GetDataList(++i, idGoos), DefaultID, idGoos);

         string LC; // load-case name

         // Get load-case name from data access. Default to load-case 0
         LC = DefaultLoadCase;
         // If input 1 has no data, GetData leaves LC at DefaultLoadCase.
         da.GetData(++i, ref LC);
         // Fix load-case name
         LC = Utils.CheckedLCInput(LC, out var lcMsg, out var msgLevel);

         // Set up component to handle non-critical errors
         switch (msgLevel)
         {
            // A remark lets the solve continue with the corrected name; any other level is shown
            // as an error and ends the solve before any load is output.
            case Quadaria.Utilities.MessageLevel.noErr:
               break;
            case Quadaria.Utilities.MessageLevel.msg:
               AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, lcMsg);
               break;
            default:
               AddRuntimeMessage(GH_RuntimeMessageLevel.Error, lcMsg);
               return;
         }

         GH_Vector forceVectorGoo = null;
         // The bool returned by GetData, not a null check, decides whether a force load is built.
         var isForceSet = da.GetData(++i, ref forceVectorGoo);

         // Get torque vector from data access.        
         GH_Vector torqueVectorGoo = null;
         var isTorqueSet = da.GetData(++i, ref torqueVectorGoo);

         // NaN is only a placeholder; if input 4 gives no value the method returns without setting
         // any output.
         double t = double.NaN;
         // get curve parameter from data access, return otherwise
         if (!da.GetData(++i, ref t)) return;

         // The range is inclusive: t = 0 and t = 1 put the load at the element ends, while t = 1.2
         // stops the solve with an error and no output.
         if (t < 0 || t > 1)
         {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Load positions should be between 0 and 1.");
            return;
         }


         var loadGoos = new List<GH_Load>();
         
         if (isForceSet)
         {
            // The Rhino vector is converted to the library's Vector3 and then scaled by the kN
            // conversion into base units.
            Vector3 forceVector = ToSynoRo.Convert(forceVectorGoo.Value);
            forceVector = kN.toBase(forceVector);

            // Force and moment share the same ids, load case, t and orientation, so supplying both
            // gives two loads at one point.
            var forceLoad = new ConcentratedForce(elemIdStrings, elemIdGuids, LC, t, forceVector, _loadOrientation);

            loadGoos.Add(new GH_Load(forceLoad));
         }

         if (isTorqueSet)
         {
            Vector3 torqueVector = ToSynoRo.Convert(torqueVectorGoo.Value);
            torqueVector = kNm.toBase(torqueVector);

            var torqueLoad = new ConcentratedMoment(elemIdStrings, elemIdGuids, LC, t, torqueVector, _loadOrientation);

            loadGoos.Add(new GH_Load(torqueLoad));
         }

         // Output 0 receives an empty list when neither vector is set.
         da.SetDataList(0, loadGoos);
      }

      /// <summary>
      /// MaxActive and MinActive of 1 keep exactly one orientation selected in the Local/Global
      /// group inside an expanded menu panel.
      /// </summary>
      protected override void Setup(EvaluationUnit unit)
      {
         int i = 0;

         // orientation
         // extendable menu
         var extMenu = new GH_ExtendableMenu(i, "Orientation expendable menu")
         {
            Name = "Orientation"
         };
         extMenu.Expand();
         ++i;
         // menu panel
         MenuPanel orientationPanel = new MenuPanel(1, "Orientation menu panel");
         ++i;

         // radio buttons group
         _loadOrientationButtonGroup = new MenuRadioButtonGroup(i, "Orientation menu radio button group")
         {
            Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
            MaxActive = 1,
            MinActive = 1
         };
         // The handler is subscribed before any button exists, so later clicks always reach
         // _loadOrientation.
         _loadOrientationButtonGroup.ValueChanged += LoadOrientationButtonGroup_ValueChanged;

         // radio buttons
         MenuRadioButton radioOrientLocal = new MenuRadioButton(++i, "RadioOrientLocal", "Local to element");
         MenuRadioButton radioOrientGlobal =
            new MenuRadioButton(++i, "RadioOrientGlobal", "Global");

         radioOrientLocal.Name = "Load acts in local coordinates.";
         radioOrientGlobal.Name = "Load acts in global coordinates.";

         radioOrientLocal.Active = true;

         _loadOrientationButtonGroup.AddButton(radioOrientLocal);
         _loadOrientationButtonGroup.AddButton(radioOrientGlobal);

         // Makes the first button, Local, the selected one.
         _loadOrientationButtonGroup.SetActive(0);

         orientationPanel.AddControl(_loadOrientationButtonGroup);
         extMenu.AddControl(orientationPanel);

         unit.AddMenu(extMenu);
      }

      /// <summary>
      /// Handle both LC orientation, change orientation attribute to load orientation
      /// </summary>
      private void LoadOrientationButtonGroup_ValueChanged(object sender, EventArgs e)
      {
         // The cast holds because this handler is attached only to the orientation group.
         var box = (MenuRadioButtonGroup)sender;
         ExtensionsUtilities.GetValueFrom(ref _loadOrientation, box);
         // Re-running the solve makes the outputs pick up the new orientation.
         BaseComponent.ExpireSolution(true);
      }
   }
}
