/*
 * Turns a direction vector and optional force and moment magnitudes into constant distributed
 * loads that run between curve parameters t0 and t1 on the listed beams. registerEvaluationUnits
 * declares beam ids, direction, force, moment, t0, t1 and load case, in that order. Setup adds a
 * radio group offering local, global and global projected orientation, and its handler stores the
 * choice in _loadOrientation and re-solves. SolveInstance reads the inputs in the same order,
 * converts the magnitudes to base units and emits a DistributedForce and/or a DistributedMoment
 * with equal start and end values.
 */
using System;
using System.Collections.Generic;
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
   internal class SubComponent_ConstantLoad_0_OBSOLETE : SubComponent
   {      
      public SubComponent_ConstantLoad_0_OBSOLETE(IGH_Component baseComponent) : base(baseComponent) { }
      /// <summary>
      /// Registered as the load-case default through ToString, giving the name "0".
      /// </summary>
      private const int DefaultLoadCase = 0;

      /// <summary>
      /// Default for the beam ids input; its description says the load then applies to all beams
      /// and trusses.
      /// </summary>
      private const string DefaultBeamId = "";

      /// <summary>
      /// Together with DefaultEndPosition, this spans the curve parameter range from 0 to 1.
      /// </summary>
      private const double DefaultStartPosition = 0;

      private const double DefaultEndPosition = 1;

      private LoadOrientation _loadOrientation;
      private MenuRadioButtonGroup _loadOrientationButtonGroup;

      public override string name()
      {
         return "UniformLoad"; ;
      }

      public override string display_name()
      {
         return "Uniform Load";
      }

      public override void registerEvaluationUnits(EvaluationUnitManager mngr)
      {
         // The constructor receives null for the icon, and the object initializer sets it
         // afterwards.
         EvaluationUnit unit_CLoad = new EvaluationUnit(
            name(), 
            display_name(),      
            "Create a uniformly distributed load on a beam or truss",
            null)
         {
            Icon = Resources.UniformLineLoad
         };

         UnitsConversionFactory conv = UnitsConversionFactory.Conv();
         // Per-length conversions: their unitB labels appear in the force and moment descriptions,
         // and SolveInstance converts with the same kinds.
         UnitConversion force = conv.kN_m();
         UnitConversion moment = conv.kNm_m();

         int i = -1;
         unit_CLoad.RegisterInputParam(new Param_String(),
            "Beam Identifiers",
            "BeamIds",
            "Identifiers of elements to which the load applies. By default it applies to all beams and trusses.",
            GH_ParamAccess.list,
            new GH_String(DefaultBeamId));
         unit_CLoad.Inputs[++i].Parameter.Optional = true;

         unit_CLoad.RegisterInputParam(new Param_Vector(),
            "Load Direction",
            "Dir",
            "Load direction");
         // Direction is the one input not marked optional, so i is only advanced.
         ++i;
         unit_CLoad.RegisterInputParam(new Param_Number(),
            "Force Value",
            "Force",
            "Value of the uniformly distributed force load " + force.unitB + ".");
         // The description shows unitB of kN_m, and SolveInstance converts with kN_m.
         unit_CLoad.Inputs[++i].Parameter.Optional = true;
         unit_CLoad.RegisterInputParam(new Param_Number(),
            "Moment Value",
            "Moment",
            "Value of the uniformly distributed moment load " + moment.unitB + ".");
         unit_CLoad.Inputs[++i].Parameter.Optional = true;
         unit_CLoad.RegisterInputParam(new Param_Number(),
            "Starting position",
            "t0",
            "Value of curve's parameter where the load begins.",
            GH_ParamAccess.item,
            new GH_Number(DefaultStartPosition));
         unit_CLoad.Inputs[++i].Parameter.Optional = true;
         unit_CLoad.RegisterInputParam(new Param_Number(),
            "Ending position",
            "t1",
            "Value of curve's parameter where the load ends.",
            GH_ParamAccess.item,
            new GH_Number(DefaultEndPosition));
         unit_CLoad.Inputs[++i].Parameter.Optional = true;
         // The load case is a free string here; it is not passed through Utils.CheckedLCInput.
         unit_CLoad.RegisterInputParam(new Param_String(),
            "LCase",
            "LCase",
            "Name of load-case.",
            GH_ParamAccess.item,
            new GH_String(DefaultLoadCase.ToString()));
         unit_CLoad.Inputs[++i].Parameter.Optional = true;

         Setup(unit_CLoad);
         mngr.RegisterUnit(unit_CLoad);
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
      /// Gets the instance of the SubComponent. This method is called by Grasshopper
      /// when a new solution needs to be calculated.
      /// </summary>
      public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
      {
         msg = string.Empty;
         level = GH_RuntimeMessageLevel.Warning;

         // Inputs are read by position: 0 beam ids, 1 direction, 2 force, 3 moment, 4 t0, 5 t1, 6
         // load case.
         int ii = -1;
         List<string> beamIds = new List<string>();
         DA.GetDataList(++ii, beamIds);
         //get vector from data access
         Vector3d dirVector = Vector3d.Unset;
         // Without a direction the method returns and no output is set.
         if (!DA.GetData(++ii, ref dirVector))
            return;
         //get double from data access
         double forceValue = double.NaN;
         // Each flag controls its own load, so force and moment can be supplied independently.
         bool isForceSet = DA.GetData(++ii, ref forceValue);
         double momentValue = double.NaN;
         bool isMomentSet = DA.GetData(++ii, ref momentValue);
         double t0 = double.NaN;
         // The registered defaults usually fill t0 and t1; NaN remains only if GetData returns
         // nothing.
         DA.GetData(++ii, ref t0);
         double t1 = double.NaN;
         DA.GetData(++ii, ref t1);

         string lc = string.Empty;
         DA.GetData(++ii, ref lc);
         // '-1' only raises a warning; the string is still passed on unchanged as the load-case
         // name.
         if (lc == "-1")
         {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "BEWARE: The load case name '-1' does not stand for all load cases anymore!");
         }

         //set data to output
         var lcs = new List<GH_Load>();
         if (isForceSet)
         {
            UnitConversion factN = UnitsConversionFactory.Conv().kN_m();

            // Only the scalar magnitude goes through the unit conversion; the direction vector is
            // converted to Vector3 without scaling.
            Vector3 forceVector = ToSynoRo.Convert(dirVector);
            double forceMag = factN.toBase( forceValue);

            // No GUIDs are passed. Positions {t0, t1} pair with equal magnitudes, so t0 = 0.2, t1
            // = 0.8 and Force = 3 give a constant 3 kN/m (in base units) over parameters 0.2 to
            // 0.8.
            var beamForce = new DistributedForce(beamIds, new List<Guid>(), lc, 
               _loadOrientation,forceVector, new List<double>{t0, t1}, new List<double>{forceMag, forceMag});
            lcs.Add(new GH_Load(beamForce));
         }
         if (isMomentSet)
         {
            UnitConversion factNm = UnitsConversionFactory.Conv().kNm_m();

            // The moment reuses the same direction vector as the force, with its own per-length
            // magnitude.
            Vector3 momentVector = ToSynoRo.Convert(dirVector);
            double momentMag = factNm.toBase(momentValue);

            var beamMoment = new DistributedMoment(beamIds, new List<Guid>(), lc, 
               _loadOrientation, momentVector, new List<double> { t0, t1 }, new List<double> { momentMag, momentMag });

            lcs.Add(new GH_Load(beamMoment));
         }
         // Output 0 receives an empty list when neither magnitude is set.
         DA.SetDataList(0, lcs);
      }

      /// <summary>
      /// Follows the same single-choice menu pattern, but with a third "Global proj." button;
      /// radioOrientLocal.Active marks Local as the starting choice.
      /// </summary>
      protected override void Setup(EvaluationUnit unit)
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
         // Subscribing before the buttons are added means every later change reaches
         // _loadOrientation.
         _loadOrientationButtonGroup.ValueChanged += LoadOrientationButtonGroup_ValueChanged;

         // radio buttons
         MenuRadioButton radioOrientLocal = new MenuRadioButton(++i, "RadioOrientLocal", "Local to element");
         MenuRadioButton radioOrientGlobal =
            new MenuRadioButton(++i, "RadioOrientGlobal", "Global");
         MenuRadioButton radioOrientGlobalProjected =
            new MenuRadioButton(++i, "RadioOrientGlobalProj", "Global proj.");

         radioOrientLocal.Name = "Load acts in local coordinates.";
         radioOrientGlobal.Name = "Load acts in global coordinates.";
         radioOrientGlobalProjected.Name = "Load acts in global projected coordinates.";

         radioOrientLocal.Active = true;

         _loadOrientationButtonGroup.AddButton(radioOrientLocal);
         _loadOrientationButtonGroup.AddButton(radioOrientGlobal);
         _loadOrientationButtonGroup.AddButton(radioOrientGlobalProjected);

         orientationPanel.AddControl(_loadOrientationButtonGroup);
         extMenu.AddControl(orientationPanel);

         unit.AddMenu(extMenu);
      }

      /// <summary>
      /// Handle both LC orientation, change orientation attribute to load orientation
      /// </summary>
      private void LoadOrientationButtonGroup_ValueChanged(object sender, EventArgs e)
      {
         // The cast holds because only the orientation group has this handler attached.
         var box = (MenuRadioButtonGroup)sender;
         ExtensionsUtilities.GetValueFrom(ref _loadOrientation, box);
         // Expiring the solution re-runs SolveInstance with the new orientation.
         BaseComponent.ExpireSolution(true);
      }
   }
}
