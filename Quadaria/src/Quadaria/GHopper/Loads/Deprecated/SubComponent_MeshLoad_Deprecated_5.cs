/*
 * Builds a structural mesh load from a surface load on a Grasshopper mesh, taking either one load
 * vector or a list of vectors depending on the flag given to the constructor.
 * registerEvaluationUnits registers the five inputs and then calls Setup, which builds the
 * orientation and generation menus and fills the two flag lists. The menu event handlers replace
 * those lists and expire the solution, so SolveInstance always reads the latest menu state.
 * SolveInstance converts inputs to base units, picks an orientation from the flags and lets the
 * MeshLoad build its unit loads. It passes two caches to the conversion and load-building calls
 * and clears them at iteration zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.Loads;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using _Quadaria = Quadaria.Properties.Resources;

namespace Quadaria.GHopper.Loads.Deprecated
{
    public class
    SubComponent_MeshLoad_Deprecated_5 : SubComponent
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor; it selects the unit name, item or list access for input 0,
        /// and how SolveInstance reads the vectors.
        /// </summary>
        protected bool IsConstant;

        /// <summary>
        /// Serves both as the default value of the load-case input and as the starting value in
        /// SolveInstance before that input is read.
        /// </summary>
        private const string DefaultLoadCase = "LC0";
        /// <summary>
        /// Three orientation flags filled by Setup and replaced by menu events; SolveInstance
        /// treats index 1 as global, index 2 as projected and anything else as local.
        /// </summary>
        private List<bool> loadOrientation_;
        private MenuRadioButtonGroup _loadOrientGroup;
        /// <summary>
        /// Two generation flags, both true after Setup; SolveInstance passes them unchanged to
        /// InitUnitLoads.
        /// </summary>
        private List<bool> loadGeneration_;
        private MenuRadioButtonGroup _loadGenerateGroup;

        /// <summary>
        /// Passed to each mesh conversion and emptied at iteration zero, so entries are shared only
        /// within one solution.
        /// </summary>
        private Dictionary<Mesh, Quadaria.Geometry.Mesh3> _meshCache =
          new Dictionary<Mesh, Quadaria.Geometry.Mesh3>();

        /// <summary>
        /// Passed to InitUnitLoads and cleared together with the mesh cache at iteration zero.
        /// </summary>
        private Dictionary<Quadaria.Loads.MeshUnitLoad, Quadaria.Loads.MeshUnitLoad> _meshUnitLoadsCache =
          new Dictionary<Quadaria.Loads.MeshUnitLoad, Quadaria.Loads.MeshUnitLoad>();

        #endregion

        #region Constructors

        public
        SubComponent_MeshLoad_Deprecated_5(GH_SwitcherComponent component, bool is_constant)
          : base(component)
        {
            IsConstant = is_constant;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Used as the default item of the element identifier input and passed to GetElementIds
        /// together with the list read from that input.
        /// </summary>
        private static readonly string DefaultElemId = string.Empty;

        public override string
        name()
        {
            if (IsConstant)
            {
                return "MeshLoad -Const.";
            }
            else
            {
                return "MeshLoad -Variable";
            }
        }

        public override string
        display_name()
        {
            if (IsConstant)
            {
                return _Quadaria._MeshLoadConst;
            }
            else
            {
                return _Quadaria._MeshLoadVar;
            }
        }

        public override void
        registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            // Creates approximately equivalent loads on points or elements 
            // from a surface load on a mesh. 

            EvaluationUnit eu;
            string formattedDescrUniform;

            eu = new EvaluationUnit(
                name(),
                display_name(),
                _Quadaria._CreatesApproximatelyEquivalentLoadsOnPointsOrElementsFromASurfaceLoadOnAMesh,
                null
                );
            eu.Icon = _Quadaria.MeshLoad;

            mngr.RegisterUnit(eu);

            // Only its unitB is used here, to fill the unit placeholder in the force input
            // descriptions.
            UnitConversion unit_conv = UnitsConversionFactory.Conv().kN_m2();

            // input parameters:

            // force
            // static
            if (IsConstant)
            {
                formattedDescrUniform = string.Format(
                  _Quadaria._InputSurface_minus_LoadVector0ForAUniformlyDistributedLoad,
                  unit_conv.unitB
                  );

                eu.RegisterInputParam(
                  new Param_Vector(),
                  _Quadaria._Vector,
                  _Quadaria._Vec,
                  formattedDescrUniform,
                  GH_ParamAccess.item);
            }
            // dynamic
            else
            {
                string formattedDescrVariable = string.Format(
                  _Quadaria._InputSurface_minus_LoadVectors0OneForEachMesh_minus_FaceInCaseTheNumberOfFacesIsGreaterThanTheNumber,
                  unit_conv.unitB
                  );

                eu.RegisterInputParam(
                  new Param_Vector(),
                  _Quadaria._Vectors,
                  _Quadaria._Vecs,
                  formattedDescrVariable,
                  GH_ParamAccess.list);
            }

            // mesh
            eu.RegisterInputParam(
              new Param_Mesh(),
              _Quadaria._Mesh,
              _Quadaria._Mesh,
              _Quadaria._InputMeshWhereSurfaceLoadActs,
              GH_ParamAccess.item);

            // element identifier
            eu.RegisterInputParam(
              new Param_GenericObject(),
              _Quadaria._ElementIdentifiers,
              _Quadaria._ElemIds,
              _Quadaria._IdentifiersOfBeamsOrShellsOnWhichToGenerateLoadsByDefaultAllElementsAreIncluded,
              GH_ParamAccess.list,
              new GH_String(DefaultElemId));

            // Input indices follow registration order: 0 vectors, 1 mesh, 2 element ids, 3 extra
            // points, 4 load case. Changing that order breaks these lines and the DA indices in
            // SolveInstance.
            eu.Inputs[2].Parameter.Optional = true;

            // loadpoints
            eu.RegisterInputParam(
              new Param_Point(),
              _Quadaria._AddPos,
              _Quadaria._AddPos,
              _Quadaria._ListOfCoordinatesOfPointsWhereToApplyApproximatelyEquivalentLoadsInAdditionToThoseDefinedViaElementI,
              GH_ParamAccess.list);

            eu.Inputs[3].Parameter.Optional = true;

            // load case
            eu.RegisterInputParam(
              new Param_String(),
              _Quadaria._LCase,
              _Quadaria._LCase,
              _Quadaria._NameOfLoad_minus_Case,
              GH_ParamAccess.item,
              new GH_String(DefaultLoadCase));

            eu.Inputs[4].Parameter.Optional = true;

            // Setup creates the radio groups that OnComponentLoaded reads, so it has to run before
            // that method is called.
            Setup(eu);
        }

        // reset load-flags 
        public override void
        OnComponentLoaded()
        {
            // Copies the current button patterns back into the flag lists, so SolveInstance uses
            // the menu state instead of the defaults set in Setup.
            loadOrientation_ = _loadOrientGroup.GetPattern();
            loadGeneration_ = _loadGenerateGroup.GetPattern();
        }

        public override void
        SolveInstance(
          IGH_DataAccess DA,
          out string msg,
          out GH_RuntimeMessageLevel level
        )
        {
            // Both out parameters are assigned before the first early return, as the compiler
            // requires on every path.
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Warning;

            UnitConversion unit_conv = UnitsConversionFactory.Conv().kN_m2();
            UnitConversion lunit_conv = UnitsConversionFactory.Conv().base_length;

            List<GH_Vector> forces = new List<GH_Vector>();
            GH_Mesh ghMesh = null;
            List<GH_Point> ghLoadPoints = new List<GH_Point>();
            List<GH_String> ghLCases = new List<GH_String>();

            // In constant mode the single vector is wrapped in a list, so the conversion and the
            // MeshLoad receive a list in both modes. If the input is missing, the method returns
            // without setting any output.
            if (IsConstant)
            {
                GH_Vector f = new GH_Vector();
                if (!DA.GetData(0, ref f))
                {
                    return;
                }
                forces.Add(f);
            }
            else if (!DA.GetDataList(0, forces))
            {
                return;
            }

            // The mesh is required; without it no load is produced.
            if (!DA.GetData(1, ref ghMesh))
            {
                return;
            }


            // GetData overwrites this only when it succeeds, so the default stays in place
            // otherwise.
            string loadcase = DefaultLoadCase;
            DA.GetData(4, ref loadcase);
            string loadcaseErrorMessage;
            MessageLevel ml;
            // The checker may return an adjusted name. A warning is reported and the solve
            // continues, while an exception-level result becomes an error and stops the solve
            // before any output is set.
            loadcase = Utils.CheckedLCInput(loadcase, out loadcaseErrorMessage, out ml);
            switch (ml)
            {
                case MessageLevel.Warning:
                    AddRuntimeMessage(
                      GH_RuntimeMessageLevel.Warning,
                      loadcaseErrorMessage);
                    break;
                case MessageLevel.Exception:
                    AddRuntimeMessage(
                      GH_RuntimeMessageLevel.Error,
                      loadcaseErrorMessage);
                    return;
                default:
                    break;
            }


            // The success flag of GetDataList is passed in along with the list, and the result
            // splits into parallel lists of names and Guids.
            List<IGH_Goo> elG = new List<IGH_Goo>();
            (List<string> lns, List<Guid> guids) = ComponentUtilities.GetElementIds(DA.GetDataList(2, elG), DefaultElemId, elG);

            // Its return value is ignored because the input is optional; with no points the list
            // stays empty.
            DA.GetDataList(3, ghLoadPoints);

            List<Quadaria.Geometry.Point3> loadPoints = new
                                                  List<Quadaria.Geometry.Point3>(ghLoadPoints.Count);
            // Each point is converted to the plugin's point type and then to base length units, so
            // it matches the converted mesh.
            foreach (GH_Point pt in ghLoadPoints)
            {
                loadPoints.Add(lunit_conv.toBase(pt.Value.Convert()));
            }


            // a call at zero-iteration is a sign of parameters having potentially changed
            if (DA.Iteration == 0)
            {
                _meshUnitLoadsCache = new
                  Dictionary<Quadaria.Loads.MeshUnitLoad, Quadaria.Loads.MeshUnitLoad>();
                _meshCache = new
                  Dictionary<Rhino.Geometry.Mesh, Quadaria.Geometry.Mesh3>();
            }

            // Uses the cache and length conversion, so identical Rhino meshes within one solution
            // are converted once.
            Quadaria.Geometry.Mesh3 mesh = ghMesh.Value.Convert(_meshCache, lunit_conv);

            // Vectors go from the kN/m² display units to base units before entering the load.
            List<Quadaria.Geometry.Vector3> forces_ =
              unit_conv.toBase(FromGH.Values(forces));

            LoadOrientation orientation;
            // Global is checked before projected; if neither flag is set the load falls back to
            // local. The group limits of one active button normally leave exactly one flag set.
            if (loadOrientation_[1])
            {
                orientation = LoadOrientation.global;
            }
            else if (loadOrientation_[2])
            {
                orientation = LoadOrientation.proj;
            }
            else
            {
                orientation = LoadOrientation.local;
            }

            MeshLoad ml_ = new MeshLoad(forces_, 1, 1.0, loadcase);
            // The load builds its unit loads from the mesh, the chosen orientation, both
            // generation flags, the extra points and the element names and Guids, sharing the
            // unit-load cache across iterations.
            ml_.InitUnitLoads(
                mesh, orientation, loadGeneration_, loadPoints, lns, guids,
                _meshUnitLoadsCache);

            // The load is wrapped as the unit's only output.
            DA.SetData(0, new GH_Load(ml_));
        }

        protected override void
        Setup(EvaluationUnit unit)
        {
            #region init load direction list

            // Starts with only the first flag set, matching the local button, which is the one
            // created as Active.
            loadOrientation_ = new List<bool>(3);
            for (int m = 0; m < 3; m++)
            {
                loadOrientation_.Add(false);
            }
            loadOrientation_[0] = true;

            // Both generation flags start true, matching the two buttons created with Active set.
            loadGeneration_ = new List<bool>(2);
            for (int m = 0; m < 2; m++)
            {
                loadGeneration_.Add(true);
            }



            #endregion

            #region Orient Menu

            MenuPanel panelOrientation = new MenuPanel(
              0,
              "panel_orientation")
            {
                Name = "Orientation",
                Header = "Set orientation of load with respect to mesh or global coordinate system."
            };

            GH_ExtendableMenu menuOrientation = new GH_ExtendableMenu(
              0,
              "menu_orientation")
            {
                Name = "Orientation",
            };
            menuOrientation.Expand();

            #endregion

            #region Generation Menu

            MenuPanel panelGeneration = new MenuPanel(
              0,
              "panel_generation")
            {
                Name = "Generation",
                Header = "Set whether to generate point- or line-loads or both."
            };

            GH_ExtendableMenu menuGenerate = new GH_ExtendableMenu(
              1,
              "menu_generation")
            {
                Name = "Generation",
            };
            menuGenerate.Expand();

            #endregion

            #region Changeable minu content

            // MinActive and MaxActive of 1 make this a true radio group with exactly one
            // orientation selected.
            _loadOrientGroup = new MenuRadioButtonGroup(
              4, "radiogrp_orientation");
            _loadOrientGroup.ValueChanged += _load_orient_group__valueChanged;
            _loadOrientGroup.Direction = MenuRadioButtonGroup.LayoutDirection.Vertical;
            _loadOrientGroup.MaxActive = 1;
            _loadOrientGroup.MinActive = 1;

            // Each button id comes from a LoadOrientation enum value, so the ids follow the enum.
            MenuRadioButton _loadOrientLocal = new MenuRadioButton(
              (int)LoadOrientation.local,
              "radio_orientlocal",
              "Local to mesh",
              MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Load acts in local coordinate system directions",
                Header = "Load acts in local coordinate system directions.",
                Active = true
            };

            MenuRadioButton _loadOrientGlobal = new MenuRadioButton(
              (int)LoadOrientation.global,
              "radio_orientglobal",
              "Global",
              MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Load acts in global coordinate system directions",
                Header = "Load acts in global coordinate system directions"
            };

            MenuRadioButton _loadOrientGlobalProj = new MenuRadioButton(
              (int)LoadOrientation.proj,
              "radio_orientglobalproj",
              "Global proj.",
              MenuRadioButton.Alignment.Horizontal)
            {
                Name = "globalProjectedLoad",
                Desciption = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes.",
                Header = "Load acts in global coordinate system directions on mesh projected to global coordinate system planes."
            };

            _loadOrientGroup.AddButton(_loadOrientLocal);
            _loadOrientGroup.AddButton(_loadOrientGlobal);
            _loadOrientGroup.AddButton(_loadOrientGlobalProj);

            panelOrientation.AddControl(_loadOrientGroup);
            menuOrientation.AddControl(panelOrientation);

            // With MinActive 1 and MaxActive 2, the user can pick point loads, line loads or both,
            // but never neither.
            _loadGenerateGroup = new MenuRadioButtonGroup(
              3, "radiogrp_generation");
            _loadGenerateGroup.ValueChanged += _load_generate_group__valueChanged;
            _loadGenerateGroup.MaxActive = 2;
            _loadGenerateGroup.MinActive = 1;

            // Button ids come from LoadGeneration enum values.
            MenuRadioButton _loadGenerationPtLoad = new MenuRadioButton(
              (int)LoadGeneration.pointLoad,
              "radio_generationptloads",
              "Point loads",
              MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Point loads are generated.",
                Header = "Point loads are generated.",
                Active = true
            };

            MenuRadioButton _loadGenerationLineLoad = new MenuRadioButton(
              (int)LoadGeneration.lineLoad,
              "radio_generationlineloads",
              "Line loads",
              MenuRadioButton.Alignment.Horizontal)
            {
                Name = "Line loads are generated",
                Header = "Line loads are generated",
                Active = true
            };
            _loadGenerateGroup.AddButton(_loadGenerationPtLoad);
            _loadGenerateGroup.AddButton(_loadGenerationLineLoad);

            panelGeneration.AddControl(_loadGenerateGroup);
            menuGenerate.AddControl(panelGeneration);

            #endregion

            // Menus are added in the order given by their indices, 0 for orientation and 1 for
            // generation.
            unit.AddMenu(menuOrientation);
            unit.AddMenu(menuGenerate);
        }

        private void _load_orient_group__valueChanged(object sender, EventArgs e)
        {
            // The pattern replaces the whole flag list. ExpireSolution(true) then triggers a new
            // solve, so the change reaches SolveInstance and, at iteration zero, clears the
            // caches.
            MenuRadioButtonGroup grp = (MenuRadioButtonGroup)sender;
            loadOrientation_ = grp.GetPattern();
            BaseComponent.ExpireSolution(true);
        }

        private void _load_generate_group__valueChanged(object sender, EventArgs e)
        {
            MenuRadioButtonGroup grp = (MenuRadioButtonGroup)sender;
            // Works like the orientation handler: the new generation pattern replaces the list,
            // and the forced re-solve passes it to InitUnitLoads.
            loadGeneration_ = grp.GetPattern();
            BaseComponent.ExpireSolution(true);
        }

        #endregion
    }
}
