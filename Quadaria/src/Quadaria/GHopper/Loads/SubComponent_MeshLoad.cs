/*
 * Turns a surface load on a mesh into loads on points or elements, in one of two modes. The
 * constant mode takes one load vector and the variable mode takes a list. registerEvaluationUnits
 * declares seven input plugs and then calls Setup, which builds the orientation and generation
 * menus and their default patterns. OnComponentLoaded and the two change handlers copy the current
 * radio selections into those patterns. SolveInstance gathers the inputs, converts them to base
 * units, picks a LoadOrientation from the orientation pattern and has MeshLoad.InitUnitLoads build
 * the loads on the converted mesh, drawing on two caches that last for one solution and are
 * replaced at iteration zero.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.GHopper.Loads
{
    public class SubComponent_MeshLoad : SubComponent
    {
        #region members

        /// <summary>
        /// Serves both as the default item of the element-id plug and as the default handed to
        /// ComponentUtilities.GetElementIds, so the two stay in step.
        /// </summary>
        private static readonly string DefaultElemId = String.Empty;

        /// <summary>
        /// Set once in the constructor. It fixes the unit name, whether input 0 is registered as an
        /// item or a list, and how SolveInstance reads that input.
        /// </summary>
        protected bool IsConstant;

        /// <summary>
        /// Load case to which this load shall belong.
        /// </summary>
        private const string DefaultLoadCase = "LC0";

        /// <summary>
        /// Defaults for inputs 5 and 6. SolveInstance also starts from them when those plugs are
        /// empty, and it converts the length from the m() unit to base units.
        /// </summary>
        static readonly int DefaultLineloadsPerElem1D = 5;
        static readonly double DefaultMinLineLoadLength = 0.500;

        /// <summary>
        /// Selection patterns copied from the radio groups. SolveInstance reads the orientation
        /// pattern by position. The generation pattern, built from buttons 0 (PointLoads) and 1
        /// (LineLoads), is passed unchanged to InitUnitLoads.
        /// </summary>
        private List<bool> loadOrientation_;
        private MenuRadioButtonGroup _loadOrientGroup;
        private List<bool> loadGeneration_;
        private MenuRadioButtonGroup _loadGenerateGroup;

        /// <summary>
        /// Converted meshes keyed by their Rhino mesh and handed to Convert in SolveInstance, so
        /// they can be shared by the iterations of one solution.
        /// </summary>
        private Dictionary<Rhino.Geometry.Mesh, Quadaria.Geometry.Mesh3>
        _meshCache = new Dictionary<Rhino.Geometry.Mesh, Quadaria.Geometry.Mesh3>();

        /// <summary>
        /// Unit-load cache handed to MeshLoad.InitUnitLoads. Like _meshCache, it is replaced at
        /// iteration zero, so it spans only one solution.
        /// </summary>
        private Dictionary<MeshUnitLoad, MeshUnitLoad>
        _meshUnitLoadsCache = new Dictionary<MeshUnitLoad, MeshUnitLoad>();

        #endregion members




        public SubComponent_MeshLoad(GH_SwitcherComponent component, bool is_constant)
          : base(component)
        {
            this.IsConstant = is_constant;
        }

        public override string name()
        {
            if (this.IsConstant)
                return "MeshLoad -Const.";
            else
                return "MeshLoad -Variable";
        }

        public override string display_name()
        {
            if (this.IsConstant)
                return Quadaria.Properties.Resources._MeshLoadConst;
            else
                return Quadaria.Properties.Resources._MeshLoadVar;
        }

        /// <summary>
        /// SolveInstance reads the plugs by these same indices: 0 load, 1 mesh, 2 element ids, 3
        /// extra points, 4 load case, 5 loads per element, 6 minimum length. Setup attaches 5 and 6
        /// to the generation menu, so inserting or reordering a plug means updating all three
        /// places.
        /// </summary>
        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(this.name(),
              this.display_name(), Quadaria.Properties.Resources._CreatesApproximatelyEquivalentLoadsOnPointsOrElementsFromASurfaceLoadOnAMesh, null);
            unit.Icon = Quadaria.Properties.Resources.MeshLoad;

            mngr.RegisterUnit(unit);

            UnitsConversionFactory unitsFactory = UnitsConversionFactory.Conv();
            var areaLoadUnit = unitsFactory.AreaLoad();
            var lengthUnit = unitsFactory.m();

            // Only the access kind differs between modes. Constant mode takes one vector, and
            // variable mode takes a list meant to hold one vector per mesh face.
            if (this.IsConstant)
            {
                unit.RegisterInputParam(new Param_Vector(), Quadaria.Properties.Resources._Vector, Quadaria.Properties.Resources._Vec,
                  string.Format(Quadaria.Properties.Resources._InputSurface_minus_LoadVector0ForAUniformlyDistributedLoad, areaLoadUnit.unitB), GH_ParamAccess.item);
            }
            else
            {
                unit.RegisterInputParam(new Param_Vector(), Quadaria.Properties.Resources._Vectors, Quadaria.Properties.Resources._Vecs,
                  string.Format(Quadaria.Properties.Resources._InputSurface_minus_LoadVectors0OneForEachMesh_minus_FaceInCaseTheNumberOfFacesIsGreaterThanTheNumber, areaLoadUnit.unitB),
                  GH_ParamAccess.list);
            }

            unit.RegisterInputParam(new Param_Mesh(), Quadaria.Properties.Resources._Mesh, Quadaria.Properties.Resources._Mesh,
              Quadaria.Properties.Resources._InputMeshWhereSurfaceLoadActs, GH_ParamAccess.item);

            unit.RegisterInputParam(
              new Param_GenericObject(),
              Quadaria.Properties.Resources._ElementIdentifiers, Quadaria.Properties.Resources._ElemIds,
              Quadaria.Properties.Resources._IdentifiersOfBeamsOrShellsOnWhichToGenerateLoadsByDefaultAllElementsAreIncluded,
              GH_ParamAccess.list,
              new GH_String(DefaultElemId)
              );
            // Inputs[2] is the element-id plug just registered. Marking it optional lets the unit
            // solve with it unconnected, as is done for plugs 3 to 6 below.
            unit.Inputs[2].Parameter.Optional = true;

            unit.RegisterInputParam(
              new Param_Point(), Quadaria.Properties.Resources._AddPos, Quadaria.Properties.Resources._AddPos,
              Quadaria.Properties.Resources._ListOfCoordinatesOfPointsWhereToApplyApproximatelyEquivalentLoadsInAdditionToThoseDefinedViaElementI,
              GH_ParamAccess.list);
            unit.Inputs[3].Parameter.Optional = true;

            unit.RegisterInputParam(
              new Param_String(), Quadaria.Properties.Resources._LCase, Quadaria.Properties.Resources._LCase,
              Quadaria.Properties.Resources._NameOfLoad_minus_Case, GH_ParamAccess.item, new GH_String(DefaultLoadCase));
            unit.Inputs[4].Parameter.Optional = true;

            unit.RegisterInputParam(
              new Param_Integer(), "LineLoads per Element", "Loads/Elem",
              "Maximum number of line-load segments per 1D-element.",
              GH_ParamAccess.item,
              new GH_Number(DefaultLineloadsPerElem1D));
            unit.Inputs[5].Parameter.Optional = true;

            unit.RegisterInputParam(
              new Param_Number(), $"Minimum LineLoad Length {lengthUnit.unitB}", "MinLength",
              $"Minimum length {lengthUnit.unitB} of line-load segments.",
              GH_ParamAccess.item,
              new GH_Number(DefaultMinLineLoadLength));
            unit.Inputs[6].Parameter.Optional = true;

            // Must come after the registrations, because Setup hands unit.Inputs[5] and
            // unit.Inputs[6] to the generation menu.
            Setup(unit);
        }

        /// <summary>
        /// Depends on Setup having already created both groups. It replaces the default patterns
        /// with the groups' current selections.
        /// </summary>
        public override void OnComponentLoaded()
        {
            this.loadOrientation_ = _loadOrientGroup.GetPattern();
            this.loadGeneration_ = _loadGenerateGroup.GetPattern();
        }

        public override void SolveInstance(
          Grasshopper.Kernel.IGH_DataAccess DA,
          out string msg,
          out Grasshopper.Kernel.GH_RuntimeMessageLevel level
        )
        {
            // Both out values start neutral, and every return below leaves them that way. Early
            // returns on missing data add no message, and load-case problems go through
            // AddRuntimeMessage instead.
            msg = String.Empty;
            level = Grasshopper.Kernel.GH_RuntimeMessageLevel.Warning;

            var unitsFac = Quadaria.Utilities.UnitsConversionFactory.Conv();
            var normalPressureUnit = unitsFac.AreaLoad();
            var lengthUnit = unitsFac.base_length;

            List<GH_Vector> pressures = new List<GH_Vector>();
            GH_Mesh src_mesh = null; // Rhino mesh
            var ael_positions = new List<GH_Point>();

            // In constant mode the single vector becomes a one-element list, so the rest of the
            // method treats both modes alike.
            if (this.IsConstant)
            {
                GH_Vector pressure = new GH_Vector();
                if (!DA.GetData(0, ref pressure))
                    return;
                pressures.Add(pressure);
            }
            else
            {
                if (!DA.GetDataList(0, pressures))
                    return;
            }

            // mesh
            if (!DA.GetData(1, ref src_mesh))
                return;


            // The load case starts at LC0, so an empty plug still yields a name. CheckedLCInput
            // may rewrite it and returns a level: Msg raises a warning and solving goes on, while
            // Error raises an error and ends this iteration.
            var lcase = DefaultLoadCase;
            DA.GetData(4, ref lcase);
            string lcmsg = default;
            MessageLevel lclvl = default;
            lcase = Quadaria.Utilities.Utils.CheckedLCInput(lcase, out lcmsg, out lclvl);
            switch (lclvl)
            {
                case Quadaria.Utilities.MessageLevel.NoMsg:
                    break;
                case Quadaria.Utilities.MessageLevel.Msg:
                    AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Warning, lcmsg);
                    break;
                case Quadaria.Utilities.MessageLevel.Error:
                    AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, lcmsg);
                    return;
            }

            var eleIdStrs = new List<string>();
            var eleIdGuids = new List<Guid>();
            {
                var elemIdObjects = new List<IGH_Goo>();
                // GetElementIds receives the success flag of GetDataList together with the
                // collected objects and the default id, and returns string ids and Guid ids
                // separately.
                var (idStrs, idGuids) = ComponentUtilities.GetElementIds(
                  DA.GetDataList(2, elemIdObjects), DefaultElemId, elemIdObjects);
                eleIdStrs = idStrs;
                eleIdGuids = idGuids;
            };

            // sub-load per element
            int loadsPerElem = DefaultLineloadsPerElem1D;
            // GetData leaves the default in place when nothing is connected, so loadsPerElem stays
            // 5 and minLength 0.5 unless they are set.
            DA.GetData(5, ref loadsPerElem);

            // minimum line-load length
            double minLength = DefaultMinLineLoadLength;
            DA.GetData(6, ref minLength);
            // The minimum length is entered in the m() unit shown in the plug name and converted
            // here to base units, matching the base-unit mesh and points it is used with.
            minLength = unitsFac.m().toBase(minLength);

            // Extra application points are optional. Each one is converted through base_length,
            // the same unit that Convert is given for the mesh.
            DA.GetDataList(3, ael_positions);
            List<Quadaria.Geometry.Point3> ael_pos = new List<Quadaria.Geometry.Point3>(ael_positions.Count);
            foreach (GH_Point ghpt in ael_positions)
            {
                ael_pos.Add(lengthUnit.toBase(ghpt.Value.Convert()));
            }

            // Replacing the caches at the first iteration lets converted meshes and unit loads be
            // reused within one solution but never carried into the next.
            if (DA.Iteration == 0)
            {
                // delete meshLoad inner data
                this._meshUnitLoadsCache =
                  new Dictionary<MeshUnitLoad, MeshUnitLoad>();
                this._meshCache =
                  new Dictionary<Rhino.Geometry.Mesh, Quadaria.Geometry.Mesh3>();
            }

            var srcMesh = src_mesh.Value.Convert(this._meshCache, lengthUnit);

            // The whole pressure list is converted from the area-load unit to base units in one
            // call.
            var lstPressures = normalPressureUnit.toBase(FromGH.Values(pressures));

            LoadOrientation loadOrientation;
            // The pattern is read by position: element 1 selects Global, element 2 selects
            // GlobalProjected, and anything else gives Local. For example, [false, true, false]
            // yields Global, and the default [true, false, false] falls through to Local.
            if (this.loadOrientation_[1])
            {
                loadOrientation = LoadOrientation.Global;
            }
            else if (this.loadOrientation_[2])
            {
                loadOrientation = LoadOrientation.GlobalProjected;
            }
            else
            {
                loadOrientation = LoadOrientation.Local;
            }

            // MeshLoad holds the pressures, segment limits and load case. InitUnitLoads then
            // places loads on the converted mesh using the orientation, generation pattern, extra
            // points, element ids and shared unit-load cache.
            var meshLoad = new MeshLoad(lstPressures, loadsPerElem, minLength, lcase);
            meshLoad.InitUnitLoads(srcMesh, loadOrientation, this.loadGeneration_, ael_pos, eleIdStrs, eleIdGuids, this._meshUnitLoadsCache);

            DA.SetData(0, new GH_Load(meshLoad));

        }

        protected override void Setup(EvaluationUnit unit)
        {
            // Defaults mirror the initial buttons. Orientation has three entries with only the
            // (int)LoadOrientation.Local slot true, matching the active Local button, and
            // generation has both entries true, matching both generation buttons being active.
            this.loadOrientation_ = new List<bool>(3);
            for (int i = 0; i < 3; ++i)
                this.loadOrientation_.Add(false);
            this.loadOrientation_[(int)LoadOrientation.Local] = true;

            this.loadGeneration_ = new List<bool>(2);
            for (int i = 0; i < 2; ++i)
                this.loadGeneration_.Add(true);

            // ORIENTATION SECTION

            // error handling
            MenuPanel orientationErrorPanel = new MenuPanel(0, "panel_orientation");
            orientationErrorPanel.Name = "Orientation";
            orientationErrorPanel.Header = "Set orientation of load with respect to mesh or global coordinate system.";
            GH_ExtendableMenu orientationErrorMenu = new GH_ExtendableMenu(0, "menu_orientation");
            orientationErrorMenu.Name = "Orientation";
            orientationErrorMenu.Expand();

            // generation section
            MenuPanel orientationDirectionPanel = new MenuPanel(0, "panel_generation");
            orientationDirectionPanel.Name = "Generation";
            orientationDirectionPanel.Header = "Set whether to generate point- or line-loads or both.";
            GH_ExtendableMenu orientationDirectionMenu = new GH_ExtendableMenu(1, "menu_generation");
            orientationDirectionMenu.Name = "Generation";
            orientationDirectionMenu.Expand();

            // Orientation error handling
            _loadOrientGroup = new MenuRadioButtonGroup(4, "radiogrp_orientation");
            _loadOrientGroup.ValueChanged += this._load_orient_group__valueChanged;
            _loadOrientGroup.Direction = MenuRadioButtonGroup.LayoutDirection.Vertical;
            _loadOrientGroup.MaxActive = 1;
            _loadOrientGroup.MinActive = 1;
            MenuRadioButton radioRectangular = new MenuRadioButton(
              (int)LoadOrientation.Local, "radio_orientlocal", "Local to mesh",
              MenuRadioButton.Alignment.Horizontal);
            radioRectangular.Name = "Load acts in local coordinate system directions";
            radioRectangular.Header =
              "Load acts in local coordinate system directions.";
            radioRectangular.Active = true;
            MenuRadioButton radioGlobal = new MenuRadioButton(
              (int)LoadOrientation.Global, "radio_orientglobal", "Global",
              MenuRadioButton.Alignment.Horizontal);
            radioGlobal.Name = "Load acts in global coordinate system directions";
            radioGlobal.Header =
              "Load acts in global coordinate system directions";
            MenuRadioButton radioGlobalProjected = new MenuRadioButton(
              (int)LoadOrientation.GlobalProjected, "radio_orientglobalproj", "Global proj.",
              MenuRadioButton.Alignment.Horizontal);
            radioGlobalProjected.Name = "globalProjectedLoad";
            radioGlobalProjected.Desciption = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes.";
            radioGlobalProjected.Header =
              "Load acts in global coordinate system directions on mesh projected to global coordinate system planes.";
            _loadOrientGroup.AddButton(radioRectangular);
            _loadOrientGroup.AddButton(radioGlobal);
            _loadOrientGroup.AddButton(radioGlobalProjected);
            orientationErrorPanel.AddControl(_loadOrientGroup);

            orientationErrorMenu.AddControl(orientationErrorPanel);

            // Generation section
            _loadGenerateGroup = new MenuRadioButtonGroup(3, "radiogrp_generation");
            _loadGenerateGroup.ValueChanged += this._load_generate_group__valueChanged;
            _loadGenerateGroup.MaxActive = 2;
            _loadGenerateGroup.MinActive = 1;
            MenuRadioButton radioBlocked = new MenuRadioButton(
              0, "radio_generationptloads", "PointLoads",
              MenuRadioButton.Alignment.Horizontal);
            radioBlocked.Name = "Point loads are generated.";
            radioBlocked.Header =
              "Point loads are generated.";
            radioBlocked.Active = true;

            MenuRadioButton radioNotBlocked = new MenuRadioButton(
              1, "radio_generationlineloads", "LineLoads",
              MenuRadioButton.Alignment.Horizontal);
            radioNotBlocked.Name = "Line-loads are generated";
            radioNotBlocked.Header =
              "Line-loads are generated";
            radioNotBlocked.Active = true;
            _loadGenerateGroup.AddButton(radioBlocked);
            _loadGenerateGroup.AddButton(radioNotBlocked);
            orientationDirectionPanel.AddControl(_loadGenerateGroup);

            orientationDirectionMenu.AddControl(orientationDirectionPanel);

            // Inputs 5 and 6 hold the line-load segment count and minimum length, so they sit in
            // the generation menu beside the line-load choice.
            orientationDirectionMenu.RegisterInputPlug(unit.Inputs[5]);
            orientationDirectionMenu.RegisterInputPlug(unit.Inputs[6]);

            unit.AddMenu(orientationErrorMenu);
            unit.AddMenu(orientationDirectionMenu);
        }

        /// <summary>
        /// Stores the new orientation pattern and expires the owning component's solution so that
        /// SolveInstance runs again with it. The generation handler below does the same for
        /// loadGeneration_.
        /// </summary>
        private void _load_orient_group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup group = (MenuRadioButtonGroup)sender;
            this.loadOrientation_ = group.GetPattern();
            BaseComponent.ExpireSolution(true);
        }

        private void _load_generate_group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup group = (MenuRadioButtonGroup)sender;
            this.loadGeneration_ = group.GetPattern();
            BaseComponent.ExpireSolution(true);
        }

    }
}
