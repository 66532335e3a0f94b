/*
 * Defines one selectable unit of a switcher component that turns a surface load on a mesh into a
 * MeshLoad. IsConstant chooses between a single pressure vector and a list of them.
 * registerEvaluationUnits declares seven inputs in a fixed order (vector, mesh, element ids, extra
 * points, load case, line loads per element, minimum length). SolveInstance and Setup address
 * these inputs by index. Setup builds the orientation and generation menus and seeds their flag
 * lists, which the menu handlers and OnComponentLoaded later refresh. SolveInstance reads the
 * inputs, converts them to base units, resets its caches on the first iteration and passes
 * everything to MeshLoad.InitUnitLoads before emitting a GH_Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Utilities;
using Quadaria.Properties;

namespace Quadaria.GHopper.Loads.Deprecated
{
    public class SubComponent_MeshLoad_10_OBSOLETE : SubComponent
    {
        /// <summary>
        /// is_constant is fixed for the lifetime of the instance and decides both the unit's name
        /// and whether input 0 is an item or a list.
        /// </summary>
        public SubComponent_MeshLoad_10_OBSOLETE(GH_SwitcherComponent component, bool is_constant)
          : base(component) { IsConstant = is_constant; }

        public override string name()
        {
            return IsConstant ? "MeshLoad -Const." : "MeshLoad -Variable";
        }

        public override string display_name()
        {
            return IsConstant ? Resources._MeshLoadConst : Resources._MeshLoadVar;
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            // name() doubles as the unit's registration name, so constant and variable variants
            // register as distinct units.
            EvaluationUnit mshload_unit = new EvaluationUnit(name(), display_name(),
              Resources._CreatesApproximatelyEquivalentLoadsOnPointsOrElementsFromASurfaceLoadOnAMesh)
            {
                Icon = Resources.MeshLoad
            };
            mngr.RegisterUnit(mshload_unit);

            // unitB of each conversion only labels the inputs with the unit text; the values
            // themselves are converted in SolveInstance.
            UnitsConversionFactory conv = UnitsConversionFactory.Conv();
            UnitConversion pres_conv = conv.kN_m2();
            UnitConversion length_conv = conv.m();

            if (IsConstant)
                // Register Load input of component
                mshload_unit.RegisterInputParam(new Param_Vector(),
                                                 Resources._Vector, Resources._Vec,
                  string.Format(Resources._InputSurface_minus_LoadVector0ForAUniformlyDistributedLoad, pres_conv.unitB),
                  GH_ParamAccess.item);
            else
                // Register Load input of component
                mshload_unit.RegisterInputParam(new Param_Vector(),
                                                 Resources._Vectors, Resources._Vecs,
                  string.Format(Resources._InputSurface_minus_LoadVectors0OneForEachMesh_minus_FaceInCaseTheNumberOfFacesIsGreaterThanTheNumber, pres_conv.unitB),
                  GH_ParamAccess.list);

            // Register Mesh input of component     
            mshload_unit.RegisterInputParam(new Param_Mesh(),
                                            Resources._Mesh, Resources._Mesh, Resources._InputMeshWhereSurfaceLoadActs,
                                            GH_ParamAccess.item);

            // Element identifiers (beams or shells on wich load should be applied)
            mshload_unit.RegisterInputParam(new Param_GenericObject(),
                                            Resources._ElementIdentifiers, Resources._ElemIds,
                                            Resources._IdentifiersOfBeamsOrShellsOnWhichToGenerateLoadsByDefaultAllElementsAreIncluded,
                                            GH_ParamAccess.list,
                                            new GH_String(DefaultElemId));

            // Index 2 is the element-id input because it is the third registered; its default
            // value is DefaultElemId.
            mshload_unit.Inputs[2].Parameter.Optional = true;

            // Register Loadpoint input of component (optional)
            mshload_unit.RegisterInputParam(new Param_Point(),
                                            Resources._AddPos, Resources._AddPos,
                                            Resources._ListOfCoordinatesOfPointsWhereToApplyApproximatelyEquivalentLoadsInAdditionToThoseDefinedViaElementI,
                                            GH_ParamAccess.list);

            // Index 3 is the additional-positions list, which may stay empty.
            mshload_unit.Inputs[3].Parameter.Optional = true;


            // Load case name of component (optional)
            mshload_unit.RegisterInputParam(new Param_String(),
                                            Resources._LCase, Resources._LCase, Resources._NameOfLoad_minus_Case,
                                            GH_ParamAccess.item, new GH_String(DefaultLoadCase));

            // Index 4 is the load-case name, defaulting to DefaultLoadCase.
            mshload_unit.Inputs[4].Parameter.Optional = true;

            // Defaults to DefaultLineloadsPerElem1D (5) segments when nothing is connected.
            mshload_unit.RegisterInputParam(new Param_Integer(),
                "LineLoads per Element", "Loads/Elem", "Maximum number of line-load segments per 1D-element.",
                GH_ParamAccess.item,
                new GH_Number(DefaultLineloadsPerElem1D));

            mshload_unit.Inputs[5].Parameter.Optional = true;

            mshload_unit.RegisterInputParam(new Param_Number(),
                $"Minimum LineLoad Length {length_conv.unitB}",
                "MinLength", $"Minimum length {length_conv.unitB} of line-load segments.",
                GH_ParamAccess.item,
                new GH_Number(DefaultMinLineLoadLength));

            mshload_unit.Inputs[6].Parameter.Optional = true;

            // Setup component
            Setup(mshload_unit);
        }

        public override void OnComponentLoaded()
        {
            // Syncs both flag lists with the radio groups once loading finishes, replacing the
            // defaults Setup wrote.
            loadOrientation_ = _loadOrientGroup.GetPattern();
            loadGeneration_ = _loadGenerateGroup.GetPattern();
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            // The Warning level is only a default; the errors and warnings below are raised
            // directly through AddRuntimeMessage.
            level = GH_RuntimeMessageLevel.Warning;

            // Pressures convert from kN/m2 and lengths from the base length unit; the minimum
            // line-load length uses a separate metre conversion further down.
            UnitConversion pres_conv = UnitsConversionFactory.Conv().kN_m2();
            UnitConversion length_conv = UnitsConversionFactory.Conv().base_length;

            List<GH_Vector> vec_list = new List<GH_Vector>();
            // A constant load is wrapped into a one-element list, so the MeshLoad constructor
            // always receives a list of vectors.
            if (IsConstant)
            {
                var x = new GH_Vector();
                if (!DA.GetData(0, ref x))
                    return;
                vec_list.Add(x);
            }
            else
            {
                if (!DA.GetDataList(0, vec_list))
                    return;
            }

            GH_Mesh ghmesh = null;
            // Without a mesh the solve stops before producing any output.
            if (!DA.GetData(1, ref ghmesh))
                return;


            string load_case = DefaultLoadCase;
            DA.GetData(4, ref load_case);
            string msgLC = null;
            MessageLevel msgLCLev = default;
            // The checker may return an altered name and reports a message level alongside it.
            load_case = Utils.CheckedLCInput(load_case, out msgLC, out msgLCLev);
            // MessageLevel.Error from the checker is handled as a rejected name: an error is
            // reported and no load is produced.
            switch (msgLCLev)
            {
                case MessageLevel.Error:
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msgLC);
                        return;
                    }
                // A warning is shown but the load is still built; other levels proceed silently.
                case MessageLevel.Warning:
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msgLC);
                    break;
            }

            int lineloadsPerElem1D = DefaultLineloadsPerElem1D;
            DA.GetData(5, ref lineloadsPerElem1D);

            double minLineLoadsLength = DefaultMinLineLoadLength;
            DA.GetData(6, ref minLineLoadsLength);
            // convert length to base length
            minLineLoadsLength = UnitsConversionFactory.Conv().m().toBase(minLineLoadsLength);

            // get element ids and corresponding names
            var inElemIds = new List<IGH_Goo>();
            // GetElementIds receives whether the id list was read, the default id and the read
            // items, and returns a pair that is split into element names and element GUIDs.
            ComponentUtilities.GetElementIds(DA.GetDataList(2, inElemIds), DefaultElemId, inElemIds)
                              .Deconstruct(out List<string> elemNames, out List<Guid> elemIds);

            // Load Points
            List<GH_Point> ghp_add = new List<GH_Point>();
            DA.GetDataList(3, ghp_add);
            // Each extra point is converted to a Point3 and scaled from document length to base
            // length before use.
            var pos_loc = new List<Point3>(ghp_add.Count);
            foreach (GH_Point ghp in ghp_add)
                pos_loc.Add(length_conv.toBase(ToSynoRo.Convert(ghp.Value)));

            // On the first iteration of a solve both caches are replaced, so entries never carry
            // over between solutions but are shared by all iterations within one.
            if (DA.Iteration == 0)
            {
                _meshUnitLoadsCache = new Dictionary<MeshUnitLoad, MeshUnitLoad>();
                _meshCache = new Dictionary<Mesh, Quadaria.Geometry.Mesh3>();
            }
            // The mesh is converted with length scaling, and _meshCache is passed along for reuse
            // within the solve.
            var mesh = ToSynoRo.Convert(ghmesh.Value, _meshCache, length_conv);

            // Load vector
            List<Vector3> vec = pres_conv.toBase(FromGH.Values(vec_list));

            // Flags map by index: [1] global, [2] projected, otherwise local. For example, the
            // pattern {false, true, false} selects global.
            LoadOrientation loadOrientation;
            if (loadOrientation_[1])
                loadOrientation = LoadOrientation.global;
            else if (loadOrientation_[2])
                loadOrientation = LoadOrientation.proj;
            else
                loadOrientation = LoadOrientation.local;

            MeshLoad mshl = new MeshLoad(vec, lineloadsPerElem1D,
                minLineLoadsLength, load_case);

            // loadGeneration_ is passed as-is: flag 0 requests point loads and flag 1 requests
            // line loads, and either or both may be set.
            mshl.InitUnitLoads(mesh, loadOrientation, loadGeneration_,
                                     pos_loc, elemNames, elemIds, _meshUnitLoadsCache);

            DA.SetData(0, new GH_Load(mshl));
        }

        protected override void Setup(EvaluationUnit unit)
        {
            // Defaults match the radio buttons: local orientation active, and both point and line
            // generation active.
            loadOrientation_ = new List<bool>(3);
            for (int i = 0; i < 3; i++)
                loadOrientation_.Add(false);
            loadOrientation_[0] = true;

            loadGeneration_ = new List<bool>(2);
            for (int i = 0; i < 2; i++)
                loadGeneration_.Add(true);

            MenuPanel panelLO = new MenuPanel(0, "panel_orientation")
            {
                Name = "Orientation",
                Header = "Set orientation of load with respect to mesh or global coordinate system."
            };

            GH_ExtendableMenu menuLO = new GH_ExtendableMenu(0, "menu_orientation")
            {
                Name = "Orientation"
            };
            menuLO.Expand();

            MenuPanel panelLG = new MenuPanel(0, "panel_generation")
            {
                Name = "Generation",
                Header = "Set whether to generate point- or line-loads or both."
            };

            GH_ExtendableMenu menuLG = new GH_ExtendableMenu(1, "menu_generation")
            {
                Name = "Generation"
            };
            menuLG.Expand();

            _loadOrientGroup = new MenuRadioButtonGroup(4, "radiogrp_orientation");
            _loadOrientGroup.ValueChanged += _load_orient_group__valueChanged;
            _loadOrientGroup.Direction = MenuRadioButtonGroup.LayoutDirection.Vertical;
            // Exactly one orientation can be selected.
            _loadOrientGroup.MaxActive = 1;
            _loadOrientGroup.MinActive = 1;

            MenuRadioButton radio_local = new MenuRadioButton(0, "radio_orientlocal", "Local to mesh",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Load acts in local coordinate system directions",
                Header = "Load acts in local coordinate system directions.",
                Active = true
            };

            MenuRadioButton radio_global = new MenuRadioButton(1, "radio_orientglobal", "Global",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Load acts in global coordinate system directions",
                Header = "Load acts in global coordinate system directions"
            };

            MenuRadioButton radio_globalProj = new MenuRadioButton(2, "radio_orientglobalproj", "Global proj.",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "globalProjectedLoad",
                Desciption = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes.",
                Header = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes."
            };

            _loadOrientGroup.AddButton(radio_local);
            _loadOrientGroup.AddButton(radio_global);
            _loadOrientGroup.AddButton(radio_globalProj);
            panelLO.AddControl(_loadOrientGroup);
            menuLO.AddControl(panelLO);

            _loadGenerateGroup = new MenuRadioButtonGroup(3, "radiogrp_generation");
            _loadGenerateGroup.ValueChanged += _load_generate_group__valueChanged;
            // Generation allows one or both options but never none, so at least one load kind is
            // always requested.
            _loadGenerateGroup.MaxActive = 2;
            _loadGenerateGroup.MinActive = 1;

            MenuRadioButton radio_pointLoad = new MenuRadioButton(0, "radio_generationptloads", "PointLoads",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Point loads are generated.",
                Header = "Point loads are generated.",
                Active = true
            };

            MenuRadioButton radio_lineLoad = new MenuRadioButton(1, "radio_generationlineloads", "LineLoads",
                MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Line-loads are generated",
                Header = "Line-loads are generated",
                Active = true
            };

            _loadGenerateGroup.AddButton(radio_pointLoad);
            _loadGenerateGroup.AddButton(radio_lineLoad);
            panelLG.AddControl(_loadGenerateGroup);
            menuLG.AddControl(panelLG);

            // Places the line-loads-per-element and minimum-length inputs (indices 5 and 6) under
            // the generation menu.
            menuLG.RegisterInputPlug(unit.Inputs[5]);
            menuLG.RegisterInputPlug(unit.Inputs[6]);

            unit.AddMenu(menuLO);
            unit.AddMenu(menuLG);
        }

        private void _load_orient_group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup group = (MenuRadioButtonGroup)sender;
            loadOrientation_ = group.GetPattern();
            // Expires the owning switcher component so it re-solves with the new orientation.
            BaseComponent.ExpireSolution(true);
        }

        private void _load_generate_group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup group = (MenuRadioButtonGroup)sender;
            loadGeneration_ = group.GetPattern();
            BaseComponent.ExpireSolution(true);
        }

        /// <summary>
        /// Initialized here so the fields are non-null before the first solve; SolveInstance
        /// replaces both on iteration 0.
        /// </summary>
        private Dictionary<Mesh, Quadaria.Geometry.Mesh3> _meshCache =
          new Dictionary<Mesh, Quadaria.Geometry.Mesh3>();

        private Dictionary<MeshUnitLoad, MeshUnitLoad> _meshUnitLoadsCache =
          new Dictionary<MeshUnitLoad, MeshUnitLoad>();
        
        private static readonly string DefaultElemId = string.Empty;

        /// <summary>
        /// Default of 5 segments per 1D element and a 0.5 m minimum segment length; the length is
        /// expressed in metres as SolveInstance expects.
        /// </summary>
        static int DefaultLineloadsPerElem1D = 5;
        static double DefaultMinLineLoadLength = 0.500;

        protected bool IsConstant;

        /// <summary>
        /// Load-case name used when input 4 is not supplied.
        /// </summary>
        private const string DefaultLoadCase = "LC0";
        private List<bool> loadOrientation_;
        private MenuRadioButtonGroup _loadOrientGroup;
        private List<bool> loadGeneration_;
        private MenuRadioButtonGroup _loadGenerateGroup;
    }
}
