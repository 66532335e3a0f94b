/*
 * Turns optional translational and rotational gap vectors, applied at curve parameter t on the
 * listed beams, into TranslationalGap and RotationalGap loads. registerEvaluationUnits declares
 * beam ids, the two gap vectors, t and the load case. Setup delegates to SetUpOrientationPanel,
 * which builds a Local/Global radio group whose handler stores _loadOrientation and re-solves.
 * SolveInstance reads the inputs in the same order, converts the vectors with the metre and radian
 * conversions and outputs one load for each vector supplied.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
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
   public class SubComponent_GapLoad_0_OBSOLETE : SubComponent
   {
      public SubComponent_GapLoad_0_OBSOLETE(IGH_Component baseComponent) : base(baseComponent) { }

      /// <summary>
      /// Registered as the load-case default through ToString, giving the name "0".
      /// </summary>
      private const int DefaultLoadCase = 0;

      private const string DefaultBeamId = "";

      /// <summary>
      /// Only quoted in the t description; the t input registers no default value.
      /// </summary>
      private const double DefaultParamOnCurve = 0;

      private LoadOrientation _loadOrientation;

      private List<bool> _activeGaps;

      private MenuRadioButtonGroup _loadOrientationButtonGroup;

      public override string name()
      {
         return "GapLoad";
      }
      public override string display_name()
      {
         return "Gap Load";
      }

      public override void registerEvaluationUnits(EvaluationUnitManager mngr)
      {
         EvaluationUnit unit =
            new EvaluationUnit(name(), display_name(), "Creates gap load on beams at points of given parameter or coordinates.", Resources.GapLoad2);

         UnitsConversionFactory conv = UnitsConversionFactory.Conv();
         // Their unitB labels are added to the gap input names and descriptions.
         UnitConversion m = conv.m();
         UnitConversion rad = conv.rad();

         int pos = -1;
         unit.RegisterInputParam(new Param_String(),
            "Beam Identifiers",
            "BeamIds",
            "Identifiers of elements to which the gap load applies. By default it applies to all beams and trusses.",
            GH_ParamAccess.list,
            new GH_String(DefaultBeamId));
         // Optional with an empty-string default, so GetDataList in SolveInstance normally returns
         // data.
         unit.Inputs[++pos].Parameter.Optional = true;
         unit.RegisterInputParam(new Param_Vector(), "Translation gaps" + m.unitB, "TransGap",
            "Prescribes translational gaps of points " + m.unitB + ". Gaps are defined respect to the selected orientation.");
         unit.Inputs[++pos].Parameter.Optional = true;
         unit.RegisterInputParam(new Param_Vector(), "Rotational gaps " + rad.unitB, "RotGap",
            "Prescribes rotational gaps of points respect to specified axis " + rad.unitB + ". Gaps are defined respect to the selected orientation.");
         unit.Inputs[++pos].Parameter.Optional = true;
         // t is a generic object with no Optional flag, so pos is only advanced.
         unit.RegisterInputParam(new Param_GenericObject(), "t",
            "t", $"Input parameters on curve domain where the loads values will be applied. By default is {DefaultParamOnCurve}");
         ++pos;
         unit.RegisterInputParam(new Param_String(), "Load-case", "LCase",
            "Name of load-case on which the gap loads applies. '-1' means for all load cases ",
            GH_ParamAccess.item,
            new GH_String(DefaultLoadCase.ToString()));
         unit.Inputs[++pos].Parameter.Optional = true;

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
         ExtensionsUtilities.GetValueFrom(ref _loadOrientation, _loadOrientationButtonGroup);
      }

      /// <summary>
      /// Gets the instance of the Load for each load-point. This method is called by Grasshopper
      /// when a new solution needs to be calculated.
      /// </summary>
      public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
      {
         msg = string.Empty;
         level = GH_RuntimeMessageLevel.Warning;

         UnitsConversionFactory conv = UnitsConversionFactory.Conv();
         UnitConversion lengthUnit = conv.m();
         UnitConversion angleUnit = conv.rad();

         int i = -1;
         List<string> beamIds = new List<string>();
         // If the beam-id read fails, the method returns and no output is set.
         if (!DA.GetDataList(++i, beamIds))
            return;
         //get vector from data access
         Vector3d translationVector = Vector3d.Unset;
         // Each flag controls its own gap load, so either gap can be given alone.
         bool tGapSet = DA.GetData(++i, ref translationVector);
         Vector3d rotationVector = Vector3d.Unset;
         bool rotGapSet = DA.GetData(++i, ref rotationVector);
         double t = double.NaN;
         // The generic input is read into a double; with no value, NaN is passed on as the gap
         // position.
         DA.GetData(++i, ref t);
         string lc = string.Empty;
         DA.GetData(++i, ref lc);
         // '-1' only raises a warning; the string is kept unchanged as the load-case name.
         if (lc == "-1")
         {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "BEWARE: The load case name '-1' does not stand for all load cases anymore!");
         }

         var gapLoads = new List<GH_Load>();
         if (tGapSet)
         {
            // The whole translation vector is scaled by the metre conversion; for example,
            // TransGap (0,0,0.01) at t = 0.5 gives one translational gap of 0.01 m in base units.
            TranslationalGap beamLoad = new TranslationalGap(
               beamIds,
               new List<Guid>(),
               lc,
               t,
               lengthUnit.toBase(ToSynoRo.Convert(translationVector)),
               _loadOrientation);
            gapLoads.Add(new GH_Load(beamLoad));
         }
         if (rotGapSet)
         {
            // The rotation vector is scaled by the radian conversion and placed at the same t and
            // orientation as any translational gap.
            RotationalGap beamLoad = new RotationalGap(
               beamIds,
               new List<Guid>(),
               lc,
               t,
               angleUnit.toBase(ToSynoRo.Convert(rotationVector)),
               _loadOrientation);
            gapLoads.Add(new GH_Load(beamLoad));
         }

         // Output 0 receives an empty list when neither gap vector is set.
         DA.SetDataList(0, gapLoads);
      }

      /// <summary>
      /// Builds only the orientation menu.
      /// </summary>
      protected override void Setup(EvaluationUnit unit)
      {
         SetUpOrientationPanel(unit);
      }

      private void GapLoadButtonGroup_ValueChanged(object sender, EventArgs e)
      {
         var box = (MenuRadioButtonGroup)sender;
         _activeGaps = box.GetPattern();
         BaseComponent.ExpireSolution(true);
      }

      /// <summary>
      /// Builds an expanded extendable menu with a panel holding a Local/Global radio group limited
      /// to one active button.
      /// </summary>
      private void SetUpOrientationPanel(EvaluationUnit unit)
      {
         int i = 0;

         // orientation
         // extendable menue
         var extMenu = new GH_ExtendableMenu(i, "Orientation extendable menu")
         {
            Name = "Orientation"
         };
         extMenu.Expand();
         ++i;
         // menue panel
         MenuPanel orientationPanel = new MenuPanel(1, "Orientation menu panel");
         ++i;

         // radio buttons group for loads
         _loadOrientationButtonGroup = new MenuRadioButtonGroup(i, "Orientation menu radio button group")
         {
            Direction = MenuRadioButtonGroup.LayoutDirection.Vertical,
            MaxActive = 1,
            MinActive = 1
         };
         // The handler is attached before the buttons are added, so every change updates
         // _loadOrientation.
         _loadOrientationButtonGroup.ValueChanged += LoadOrientationButtonGroup_ValueChanged;

         // radio buttons
         MenuRadioButton radioOrientLocal = new MenuRadioButton(++i, "RadioOrientLocal", "Local to element");
         MenuRadioButton radioOrientGlobal =
            new MenuRadioButton(++i, "RadioOrientGlobal", "Global");
         radioOrientLocal.Name = "Load acts in local coordinates.";
         radioOrientGlobal.Name = "Load acts in global coordinates.";

         // Local is marked as the starting choice on the button itself.
         radioOrientLocal.Active = true;

         _loadOrientationButtonGroup.AddButton(radioOrientLocal);
         _loadOrientationButtonGroup.AddButton(radioOrientGlobal);
         
         orientationPanel.AddControl(_loadOrientationButtonGroup);
         extMenu.AddControl(orientationPanel);

         unit.AddMenu(extMenu);
      }

      /// <summary>
      /// Handle both LC orientation, change orientation attribute to load orientation
      /// </summary>
      private void LoadOrientationButtonGroup_ValueChanged(object sender, EventArgs e)
      {
         // The cast holds because this handler is subscribed only to the orientation group.
         var box = (MenuRadioButtonGroup)sender;
         ExtensionsUtilities.GetValueFrom(ref _loadOrientation, box);
         // Expiring the solution re-runs SolveInstance so the loads use the new orientation.
         BaseComponent.ExpireSolution(true);
      }
   }
}
