/*
 * Cuts a shell section through a model's membrane elements with either a polyline plus projection
 * vector or a mesh, Brep or surface, and turns the result into Grasshopper outputs and viewport
 * previews. Each worker's GetData reads the inputs and refreshes the load case names shared with
 * its parent, then DoWork, which relies on the fields GetData set, validates the cutting geometry,
 * selects result states, and builds or reuses cached section geometry. DoWork then combines an
 * intersection retriever with a subclass results retriever to produce a ShellSectionState. SetData
 * writes outputs from that state, and DrawViewportWires renders the states of finished workers.
 * Menu widgets write into the shared DisplayArg and expire the base component so that the change
 * is recomputed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.GUI;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.Loads.Combination;
using Quadaria.Results.ShellSection;
using Quadaria.Utilities;
using Rhino.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.Results;
using GeometryBase = Rhino.Geometry.GeometryBase;

namespace Quadaria.GHopper.Results
{
    public abstract class SubComponentShellSectionBase : SubComponent
    {
        private static readonly string DefaultID = string.Empty;
        /// <summary>
        /// Static with a count of one, so it serializes writes to the load case option lists across
        /// every instance of every subclass in the process.
        /// </summary>
        public static SemaphoreSlim LoadCaseOptionsBlock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Holds the same dictionary object as the base component, so all sub-components of one
        /// base component share it. A lookup hits only when the Model and the IdGuidList compare
        /// equal under Tuple's component-wise Equals.
        /// </summary>
        protected readonly ConcurrentDictionary<Tuple<Model, IdGuidList>, RhinoShellSectionGeometry>
            _RhinoShellSectionGeometryCache;

        protected SubComponentShellSectionBase(ComponentShellSection baseComponent) : base(baseComponent)
        {
            // Assigns the reference, not a new dictionary, so clearing or filling it here is
            // visible through the base component.
            this._RhinoShellSectionGeometryCache = baseComponent.RhinoShellSectionGeometryCache;
        }

        /// <summary>
        /// Only resets the message outputs; the section work runs in ShellSectionWorker instances.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Blank;
        }

        /// <summary>
        /// Rendering settings that workers, the draw code and every menu handler read or write. It
        /// is never assigned in this class, so it must be set before Setup or DrawViewportWires
        /// dereference it.
        /// </summary>
        public ShellSectionRendererInfo DisplayArg { get; protected set; }

        /// <summary>
        /// Hides the inherited property with a cast, which throws InvalidCastException if the base
        /// component is not a GH_AsyncSwitcherComponent.
        /// </summary>
        protected new GH_AsyncSwitcherComponent BaseComponent => (GH_AsyncSwitcherComponent)base.BaseComponent;


        /// <summary>
        /// Filled by workers during GetData and read by BeforeSolveInstance to populate the
        /// dropdown on input 2.
        /// </summary>
        private readonly List<string> _loadCaseOptions = new List<string>();
        protected List<string> LoadCaseOptions
        {
            get { return this._loadCaseOptions; }
        }
      
        protected abstract class ShellSectionWorker : WorkerInstance
        {
            private readonly List<IGH_Goo> inGHShellOrIds = new List<IGH_Goo>();
            protected SubComponentShellSectionBase _parentSubComponent;


            protected readonly ConcurrentDictionary<Tuple<Model, IdGuidList>, RhinoShellSectionGeometry>
                _RhinoShellSectionGeometryCache;

            protected readonly List<string> _loadCaseOptions;

            private Model model;
            private string resultSelection;
            private IGH_GeometricGoo inGHGeometry;
            private GH_Vector inGhVector;
            private bool isShellOrIdsGiven;
            private bool isVectorGiven;

            /// <summary>
            /// Stays null until DoWork reaches ComputeState, and DrawViewportWires reads it from
            /// done workers.
            /// </summary>
            public ShellSectionState activeState;

            public ShellSectionWorker
            (
                GH_Component parent,
                List<string> loadCaseOptions,
                ConcurrentDictionary<Tuple<Model, IdGuidList>, RhinoShellSectionGeometry>
                    RhinoShellSectionGeometryCache,
                SubComponentShellSectionBase parentSubComponent
            ) : base(parent)
            {
                // Stores references rather than copies, so clearing the list or the cache here
                // affects the parent's objects.
                this._loadCaseOptions = loadCaseOptions;
                this._RhinoShellSectionGeometryCache = RhinoShellSectionGeometryCache;
                this._parentSubComponent = parentSubComponent;
            }

            protected ShellSectionRendererInfo DisplayArg
            {
                get { return this._parentSubComponent.DisplayArg; }
            }

            public override void GetData(IGH_DataAccess da, GH_ComponentParamServer Params)
            {
                // Emptying the cache on the first iteration drops geometry left from a previous
                // solution, while later iterations of the same solution can still reuse entries.
                if (da.Iteration == 0) this._RhinoShellSectionGeometryCache.Clear();

                GH_Model ghModel = null;
                // Without a model the worker returns early, leaving every later field unset.
                if (!da.GetData(0, ref ghModel))
                {
                    AddRuntimeMessage(
                        GH_RuntimeMessageLevel.Error,
                        "There is no model specified.");
                    return;
                }

                // DoWork later replaces dp and calls fe2model on this.model, so it works on the
                // value Clone returns rather than on ghModel.Value.
                this.model = ghModel.Value.Clone();
                // The flag records whether input 1 had any data and is handed to GetElementIds in
                // DoWork.
                this.isShellOrIdsGiven = da.GetDataList(1, this.inGHShellOrIds);

                // The model's display selection is the default, and a value on input 2 replaces
                // it. Invisible characters are then stripped so the name can be matched by the
                // selector factory.
                this.resultSelection = model.dp.StateSelection;
                da.GetData(2, ref this.resultSelection);
                this.resultSelection = StringUtil.RemoveInvisibleChars(this.resultSelection);

                if (!da.GetData(3, ref this.inGHGeometry))
                {
                    AddRuntimeMessage(
                        GH_RuntimeMessageLevel.Error,
                        "There is no cutting geometry specified.");
                    return;
                }

                // The vector is optional here; DoWork requires it only for curve input.
                this.isVectorGiven = da.GetData(4, ref this.inGhVector);

                // Wait blocks until no other worker holds the semaphore, and the finally releases
                // it even if reading the combination names throws.
                LoadCaseOptionsBlock.Wait();
                try
                {
                    this._loadCaseOptions.Clear();
                    // The list is replaced wholesale with this model's combination names, so the
                    // worker that runs last determines its contents.
                    this._loadCaseOptions.AddRange(this.model.lcActivation.LoadCaseCombinationNames.ToList());
                }
                finally
                {
                    LoadCaseOptionsBlock.Release();
                }

                // Subclasses read extra inputs here; the returned bool is ignored.
                TryGetAdditionalInputs(da);
            }

            protected virtual bool TryGetAdditionalInputs(IGH_DataAccess da)
            {
                return true;
            }

            /// <summary>
            /// Subclasses choose which section quantities are evaluated, using the min/max
            /// selectors produced in DoWork.
            /// </summary>
            protected abstract IResultsRetriever CreateResultsRetriever
            (
                ShellSectionGeometry shellSectionGeometry,
                IReadOnlyList<Quadaria.Elements.States.Selectors.IStateSection2DSelector> stateSelectors
            );

            /// <summary>
            /// Picks the algorithm by the runtime type of the cutting geometry. Curves use a
            /// marching algorithm driven by the polyline and projection vector, with tolerance and
            /// step read from the ini config (defaults 1e-12 and 0.02). Meshes use a mesh–mesh
            /// intersection against the section's Rhino mesh with the same tolerance.
            /// </summary>
            protected IIntersectionRetriever CreateIntersectionRetriever
            (
                GeometryBase inRhinoGeometry,
                RhinoShellSectionGeometry sectionGeometry,
                GH_Vector inGhVector
            )
            {
                switch (inRhinoGeometry)
                {
                    case Curve curve:
                        // The bool result is not checked here because DoWork already rejects
                        // curves for which IsPolyline is false before this is reached.
                        curve.TryGetPolyline(out Polyline polyline);
                        return new MarchingAlgorithmRetriever(
                            new MarchingInfo(
                                sectionGeometry.ShellSectionGeometry,
                                polyline.Convert(),
                                inGhVector.Value.Convert(),
                                IniConfigData.IniConfig["shell_section_tol"].Like<double>(1e-12),
                                IniConfigData.IniConfig["shell_section_delta"].Like<double>(0.02)
                            )
                        );
                    // This branch covers direct mesh input and, if it yields a Mesh, the
                    // conversion DoWork applies to Brep and surface input.
                    case Mesh mesh:
                        return new MeshMeshIntersectionRetriever(
                            new MeshMeshIntersectionInfo(
                                sectionGeometry,
                                sectionGeometry.RhinoMesh(),
                                mesh,
                                IniConfigData.IniConfig["shell_section_tol"].Like<double>(1e-12)
                            )
                        );
                    default:
                        // Any other geometry type lands here, including null, since a type-pattern
                        // switch sends null to default.
                        throw new InvalidCastException(nameof(inRhinoGeometry));
                }
            }

            public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
            {
                // Error covers failures raised while reading inputs, and the worker then finishes
                // with no state.
                if (Error)
                {
                    Done(this);
                    return;
                }

                ReportProgress(Id, 0.0);

                // dp is replaced by its Clone before the load case is set, so SetDisplayLoadCase
                // acts on the object Clone returns.
                this.model.dp = (ModelDisplay) this.model.dp.Clone();
                this.model.dp.SetDisplayLoadCase(this.model, this.resultSelection);

                // Geometry problems are collected rather than returned immediately, so the vector
                // and polyline messages can both be reported. The worker only stops at the
                // hasError check, after the selector lookup, so an unknown selection still throws
                // even when the geometry was invalid.
                bool hasError = false;

                GeometryBase inRhinoGeometry = null;
                switch (this.inGHGeometry)
                {
                    // Lines and curves are both cast into a GH_Curve so that a single path
                    // validates and passes them on.
                    case GH_Curve _:
                    case GH_Line _:
                        var c = new GH_Curve();
                        c.CastFrom(this.inGHGeometry);

                        // A missing vector or one that is not valid is an error, because the
                        // marching algorithm projects the polyline along this vector.
                        if (!this.isVectorGiven || !this.inGhVector.IsValid)
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                                "A valid projection vector has to be provided together with a polyline.");
                            hasError = true;
                        }

                        if (!c.Value.IsPolyline())
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                                "The input curve could not be converted into a polyline");
                            hasError = true;
                        }

                        // A degenerate curve shorter than 1e-10 ends the worker with an error and
                        // no output.
                        if (c.Value.GetLength() < 1e-10)
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                                "The input curve is too short to cut a section.");
                            Done(this);
                            return;
                        }

                        inRhinoGeometry = c.Value;
                        break;
                    // Brep and surface inputs are meshed so the mesh–mesh intersection path can
                    // handle them.
                    case GH_Brep gh_Brep:
                        inRhinoGeometry = RhinoMeshWrapper.CreateFromBrep(gh_Brep.Value);
                        break;
                    case GH_Surface gh_Surface:
                        inRhinoGeometry = RhinoMeshWrapper.CreateFromBrep(gh_Surface.Value);
                        break;
                    case GH_Mesh gh_Mesh:
                        inRhinoGeometry = gh_Mesh.Value;
                        break;
                    // Points, or any other geometry type, reach here and are reported without
                    // throwing.
                    default:
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                            "The input geometry is neither a surface or a polyline. Please provide a valid geometry.");
                        hasError = true;
                        break;
                }

                // The selector factory resolves the selection name against the model.
                // StateSection2DSelectorNone means the name matched nothing, and that raises an
                // exception rather than a runtime message.
                var results = Quadaria.Elements.States.Selectors.StateSelectorFactory.Instance()
                    .Selectors(this.resultSelection, this.model).StateSection2DSelector;
                if (results is Quadaria.Elements.States.Selectors.StateSection2DSelectorNone)
                {
                    throw new Exception(
                        $"Could not select result '{this.resultSelection}'.");
                }

                // The min/max selectors returned here are passed to CreateResultsRetriever.
                var subResults = results.SplitToMinMaxSelector();

                if (hasError)
                {
                    Done(this);
                    return;
                }

                (List<string> shellIds, List<Guid> shellGuids) = ComponentUtilities
                    .GetElementIds(this.isShellOrIdsGiven, DefaultID, this.inGHShellOrIds);
                // membranes is a deferred query, so it is only enumerated when
                // ShellSectionGeometry consumes it, which happens on a cache miss.
                IEnumerable<ModelMembrane> membranes;
                {
                    // The model is cloned again and fe2model is run before element lookup. Ids and
                    // guids are merged through ToHashset, so an element found by both appears
                    // once. For example, if id "a" and a guid both resolve to index 5, element 5
                    // is kept once. Only visible, active ModelMembrane elements remain.
                    this.model = this.model.Clone();
                    this.model.fe2model();

                    membranes = this.model.ElementInds(shellIds)
                        .Concat(model.ElementInds(shellGuids))
                        .ToHashset()
                        .Select(i => this.model.elems[i])
                        .OfType<ModelMembrane>()
                        .Where(e => e.is_visible && e.IsActive);
                }

                // The key pairs the freshly cloned model with the requested ids and guids.
                var identities = new Tuple<Model, IdGuidList>(this.model, new IdGuidList(shellIds, shellGuids));
                // On a miss the geometry is built and stored. If two workers miss at once, both
                // build geometry and the later indexer write replaces the earlier entry, while
                // each worker keeps using its own instance.
                if (!this._RhinoShellSectionGeometryCache.TryGetValue(identities,
                    out RhinoShellSectionGeometry sectionGeometry))
                {
                    sectionGeometry = new RhinoShellSectionGeometry(
                        new ShellSectionGeometry(this.model, membranes)
                    );
                    this._RhinoShellSectionGeometryCache[identities] = sectionGeometry;
                }

                var stateRetriever = new StateRetriever
                {
                    IntersectionRetriever = this.CreateIntersectionRetriever(
                        inRhinoGeometry, sectionGeometry, this.inGhVector
                    ),
                    ResultsRetriever = this.CreateResultsRetriever(sectionGeometry.ShellSectionGeometry, subResults)
                };

                // ComputeState combines the intersection and the results retrievers into the state
                // used by SetData and the previews.
                this.activeState = stateRetriever.ComputeState();
                // DisplayArg is shared by all workers, so LcName ends up holding the selection of
                // whichever worker finishes last.
                DisplayArg.LcName = this.resultSelection;
                Done(this);
            }


            /// <summary>
            /// Builds one branch per crossed polyline from the target path of output 1, extended by
            /// the iteration and the polyline index. For example, target {0}, iteration 2 and
            /// polyline 1 give {0;2;1}, holding the face indexes crossed by that polyline.
            /// </summary>
            protected DataTree<int> GetCrossSectionsDataTree(IGH_DataAccess da, ShellSectionState activeState)
            {
                var crossedMembranes = activeState.CrossedFacesIndexes;
                var parentPath = da.ParameterTargetPath(1).AppendElement(da.Iteration);

                var crossedMembranesTraces = new DataTree<int>();
                for (var i = 0; i < crossedMembranes.Count; i++)
                {
                    var p = parentPath.AppendElement(i);
                    crossedMembranesTraces.AddRange(crossedMembranes[i], p);
                }

                return crossedMembranesTraces;
            }

            /// <summary>
            /// Outputs are written in this order: model, polylines, crossed face tree, then the
            /// subclass mesh and the subclass results.
            /// </summary>
            public override void SetData(IGH_DataAccess da)
            {
                if (Error) return;
                da.SetData(0, new GH_Model(this.model));
                var curves = activeState.Polylines.Select(p => new GH_Curve(p.Convert()));
                da.SetDataList(1, curves);
                da.SetDataTree(2, GetCrossSectionsDataTree(da, activeState));
                SetMesh(da, activeState, DisplayArg);
                SetResultsData(da, activeState);
            }

            /// <summary>
            /// Subclasses write their result outputs here, from the state computed in DoWork.
            /// </summary>
            protected abstract void SetResultsData(IGH_DataAccess da, ShellSectionState state);

            protected abstract void SetMesh(IGH_DataAccess da, ShellSectionState state, ShellSectionRendererInfo arg);
        }

        /// <summary>
        /// Runs before the solution's workers gather data, so the dropdown on input 2 shows the
        /// names collected in the previous solution.
        /// </summary>
        public override void BeforeSolveInstance(GH_Component component)
        {
            ValueListUtils.updateValueLists(
                component, 
                2,
                _loadCaseOptions,
                list_mode:GH_ValueListMode.DropDown
            );
            base.BeforeSolveInstance(component);
        }
        
        protected MenuCheckBox FillCrossSectionForcesMenuCheckBox { get; set; }
        protected MenuCheckBox DisplayNumbersMenuCheckBox { get; set; }
        protected MenuCheckBox SmoothResultMenuCheckBox { get; set; }
        protected MenuCheckBox ShowLocalAxesMenuCheckBox { get; set; }

        protected MenuSlider TextHeightMenuSlider { get; set; }

        protected MenuSlider LocalAxesScaleMenuSlider { get; set; }

        /// <summary>
        /// Keeps the last non-empty set of states so the preview persists while DoneWorkers is
        /// empty.
        /// </summary>
        private IEnumerable<ShellSectionState> _statesToRender = new List<ShellSectionState>();
        
        public override void DrawViewportWires(IGH_PreviewArgs args)
        {
            // The query is deferred and is enumerated twice, once by Any and once when it is
            // copied into the list.
            IEnumerable<ShellSectionState> newStates = BaseComponent.DoneWorkers
                .OfType<ShellSectionWorker>()
                .Select(i => i.activeState);
            if (newStates.Any())
                this._statesToRender = new List<ShellSectionState>(newStates);

            if (!this._statesToRender.Any())
                return;

            // Axes and numbers are drawn independently, each only when its DisplayArg flag is set
            // by the menu handlers.
            if (DisplayArg.DisplayAxes)
            {
                var axesDisplay =
                    new ShellSectionLocalAxesRenderer(new DrawAxesOnGh(args));
                foreach (ShellSectionState state in this._statesToRender)
                    axesDisplay.Render(state, DisplayArg);
            }

            if (DisplayArg.DisplayText)
            {
                var numbersDisplay =
                    new ShellSectionNumberRenderer(new DrawNumbersOnGh(args));
                foreach (ShellSectionState state in this._statesToRender)
                    numbersDisplay.Render(state, DisplayArg);
            }
        }

        /// <summary>
        /// The subclass creates the unit, Setup adds the three menus, and only then is the unit
        /// registered.
        /// </summary>
        public override void registerEvaluationUnits(EvaluationUnitManager manager)
        {
            EvaluationUnit unit = CreateEvaluationUnit();

            this.Setup(unit);

            manager.RegisterUnit(unit);
        }

        protected abstract EvaluationUnit CreateEvaluationUnit();

        /// <summary>
        /// index is passed by ref so that any widgets added here continue the id sequence used by
        /// the axes panel.
        /// </summary>
        protected virtual void CreateDisplayResultsPanelAdditionalWidgets(MenuPanel menuPanel, ref int index)
        {
            // is called by BuildDisplayResultsPanel. Extend to contribute to the DisplayResultsPanelMenu.
        }

        /// <summary>
        /// index starts at -1 and every builder pre-increments it, so ids are unique and follow
        /// menu order. The result menu gets 0, the display results menus and widgets get 1 to 6,
        /// and, if the hook adds nothing, the axes menus get 7 to 10. Reordering these calls
        /// changes every id after the change.
        /// </summary>
        protected override void Setup(EvaluationUnit unit)
        {
            int index = -1;

            unit.AddMenu(this.BuildResultPanel(ref index, unit));
            unit.AddMenu(this.BuildDisplayResultsPanel(ref index));
            unit.AddMenu(this.BuildDisplayAxesPanel(ref index));
        }

        private GH_ExtendableMenu BuildDisplayAxesPanel(ref int index)
        {
            var extMenu = new GH_ExtendableMenu(++index, "displayAxesExtMenu")
            {
                Name = "Display axes", Header = "Widget to control the display of local section axes."
            };

            var menuPanel = new MenuPanel(++index, "displayAxesMenuPanel")
            {
                Name = "Display axes", Header = "Lets you enable the display of local axes along the section: "
                                                + "red: tangential direction 't', " 
                                                + "green: in-plane direction perpendicular to the section 'n'."
            };
            extMenu.AddControl(menuPanel);

            this.ShowLocalAxesMenuCheckBox = new MenuCheckBox(
                ++index, nameof(this.ShowLocalAxesMenuCheckBox), "Local axes")
            {
                Name = "Show local axes along poly-lines", Header = "Enables/disables the display of local axes.\n "
                                                                   + "tangential direction 't', "
                                                                   + "green: in-plane direction perpendicular to the section 'n'."
            };
            // Each handler copies the widget's new value into DisplayArg and then expires the base
            // component, so outputs and preview are recomputed with the new setting.
            this.ShowLocalAxesMenuCheckBox.ValueChanged +=
                (sender, args) =>
                {
                    this.DisplayArg.DisplayAxes = ((MenuCheckBox) sender).Active;
                    ExpireBaseComponentSolution();
                };

            // The slider ranges from 0 to five times the current axes scale and starts at that
            // scale; for example, a scale of 1.0 gives 0 to 5. A scale of 0 collapses the range to
            // 0 to 0.
            this.LocalAxesScaleMenuSlider = new MenuSlider(
                ++index, nameof(this.LocalAxesScaleMenuSlider),
                0, this.DisplayArg.ScaleAxes * 5.0, this.DisplayArg.ScaleAxes, 2
            );
            this.LocalAxesScaleMenuSlider.ValueChanged +=
                (sender, args) =>
                {
                    this.DisplayArg.ScaleAxes =
                        ((MenuSlider) sender).Value;
                    ExpireBaseComponentSolution();
                };

            menuPanel.AddControl(this.ShowLocalAxesMenuCheckBox);
            menuPanel.AddControl(this.LocalAxesScaleMenuSlider);

            return extMenu;
        }

        private GH_ExtendableMenu BuildDisplayResultsPanel(ref int index)
        {
            var extMenu = new GH_ExtendableMenu(++index, "displayResultExtMenu")
            {
                Name = "Display Results",
                Header = "Widgets to control the display of cross section forces distribution along polylines."
            };

            var menuPanel = new MenuPanel(++index, "displayMenuPanel")
            {
                Name = "Display Results",
                Header = "Lets you set the display properties for cross section distribution along polylines."
            };
            extMenu.AddControl(menuPanel);

            // The box starts checked, but DisplayMesh is only written when the box changes, not at
            // construction.
            this.FillCrossSectionForcesMenuCheckBox = new MenuCheckBox(
                ++index, nameof(this.FillCrossSectionForcesMenuCheckBox), "Filled")
            {
                Name = "Fill cross section forces",
                Header = "Enables/disables the output of cross section distributions as meshes.",
                Active = true
            };
            this.FillCrossSectionForcesMenuCheckBox.ValueChanged +=
                (sender, args) =>
                {
                    this.DisplayArg.DisplayMesh = ((MenuCheckBox) sender).Active;
                    ExpireBaseComponentSolution();
                };

            this.SmoothResultMenuCheckBox = new MenuCheckBox(
                ++index, nameof(this.SmoothResultMenuCheckBox), "Smooth")
            {
                Name = "Smooth result",
                Header = "Enables/disables the smoothing of the cross section distribution."
            };
            this.SmoothResultMenuCheckBox.ValueChanged +=
                (sender, args) =>
                {
                    this.DisplayArg.DisplaySmooth = ((MenuCheckBox) sender).Active;
                    ExpireBaseComponentSolution();
                };

            this.DisplayNumbersMenuCheckBox = new MenuCheckBox(
                ++index, nameof(this.DisplayNumbersMenuCheckBox), "Numbers")
            {
                Name = "Display numbers",
                Header = "Enable/disables the numeric display of cross section results along polylines."
            };
            this.DisplayNumbersMenuCheckBox.ValueChanged +=
                (sender, args) =>
                {
                    this.DisplayArg.DisplayText = ((MenuCheckBox) sender).Active;
                    ExpireBaseComponentSolution();
                };

            var menuStaticText = new MenuStaticText {Text = "Text height"};
            // The range is 0 to twice the current text height. The handler truncates the slider
            // value to an int, so 11.7 becomes 11.
            this.TextHeightMenuSlider = new MenuSlider(
                ++index, nameof(this.TextHeightMenuSlider),
                0, this.DisplayArg.TextHeight * 2, this.DisplayArg.TextHeight, 0
            );
            this.TextHeightMenuSlider.ValueChanged +=
                (sender, args) =>
                {
                    this.DisplayArg.TextHeight = (int) ((MenuSlider) sender).Value;
                    ExpireBaseComponentSolution();
                };

            menuPanel.AddControl(this.FillCrossSectionForcesMenuCheckBox);
            menuPanel.AddControl(this.SmoothResultMenuCheckBox);
            menuPanel.AddControl(this.DisplayNumbersMenuCheckBox);
            menuPanel.AddControl(menuStaticText);
            menuPanel.AddControl(this.TextHeightMenuSlider);

            CreateDisplayResultsPanelAdditionalWidgets(menuPanel, ref index);
            
            return extMenu;
        }

        /// <summary>
        /// The result menu is expanded and bound to the unit's outputs, so its outputs are exposed
        /// as soon as the unit is set up.
        /// </summary>
        private GH_ExtendableMenu BuildResultPanel(ref int index, EvaluationUnit unit)
        {
            index += 1;
            var extMenu = new GH_ExtendableMenu(index, "resultExtMenu")
            {
                Name = "Results", Header = "Widget to retrieve numerical results."
            };
            extMenu.Expand();
            extMenu.RegisterOutputPlug(unit.Outputs);

            return extMenu;
        }

        /// <summary>
        /// Passing true asks Grasshopper to recompute right away instead of only marking the
        /// solution as expired.
        /// </summary>
        protected void ExpireBaseComponentSolution()
        {
            BaseComponent.ExpireSolution(true);
        }
    }
}
