/*
 * Adds the "Forces" mode to the shell-section component: it builds the menu widgets that choose
 * which section forces and moments are drawn and how far they are scaled, registers eight numeric
 * outputs, and supplies the worker that fills them. Widget handlers write straight into the shared
 * DisplayArg dictionaries, keyed by ShellSecResult, and then expire the base component so it
 * solves and redraws again. The nested worker gets the per-section results from a ForceRetriever,
 * converts them to the current line-load or line-moment units and writes them out as data trees.
 * It also renders the cross-section meshes and curves into two geometry outputs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Quadaria.Elements.States.Selectors;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Results.ShellSection;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Results
{
    /// <summary>
    /// Membrane forces (N_tt, N_nn, N_tn) and transverse shears (V_t, V_n) share one scale slider;
    /// the three moments (M_tt, M_nn, M_tn) share another.
    /// </summary>
    public class SubComponentShellSectionForces : SubComponentShellSectionBase
    {
        #region Members

        /// <summary>
        /// Assigned only in CreateDisplayResultsPanelAdditionalWidgets; OnComponentLoaded reads
        /// these two sliders and the eight checkboxes below, so that method must have run first or
        /// those reads throw a NullReferenceException.
        /// </summary>
        private MenuSlider _forceScaleMenuSlider;
        private MenuSlider _momentScaleMenuSlider;

        /// <summary>
        /// One checkbox per ShellSecResult; each one drives the matching entry of
        /// DisplayArg.DisplayResults.
        /// </summary>
        private MenuCheckBox _showNttMenuCheckBox;
        private MenuCheckBox _showNnnMenuCheckBox;
        private MenuCheckBox _showNtnMenuCheckBox;
        private MenuCheckBox _showMttMenuCheckBox;
        private MenuCheckBox _showMnnMenuCheckBox;
        private MenuCheckBox _showMtnMenuCheckBox;
        private MenuCheckBox _showVtMenuCheckBox;
        private MenuCheckBox _showVnMenuCheckBox;

        #endregion Members

        #region Constructors

        /// <summary>
        /// A default renderer info exists from construction on, so the widget handlers always have
        /// a DisplayArg to write into before OnComponentLoaded replaces it.
        /// </summary>
        public SubComponentShellSectionForces(ComponentShellSection component)
          : base(component) =>
          DisplayArg = new ShellSectionRendererInfoForce();

        #endregion Constructors

        #region Overrides SubComponent

        public override String name() => "Forces";
        public override String display_name() => Resources._Forces;

        /// <summary>
        /// Rebuilds the display settings from the current widget states, so the drawing matches the
        /// menu after loading; the new object then replaces DisplayArg as a whole.
        /// </summary>
        public override void OnComponentLoaded()
        {
            // Fill, smooth, numbers and text height come from widgets the base class owns; only
            // the force and moment entries come from this class.
            var displayArg = new ShellSectionRendererInfoForce();

            displayArg.DisplayMesh = FillCrossSectionForcesMenuCheckBox.Active;
            displayArg.DisplaySmooth = SmoothResultMenuCheckBox.Active;
            displayArg.DisplayText = DisplayNumbersMenuCheckBox.Active;
            // The slider value is a Double and the cast to Int32 drops its fraction, so 12.75
            // becomes 12.
            displayArg.TextHeight = (Int32)(TextHeightMenuSlider.Value);

            // All eight keys are filled here, so the handlers' later indexer writes only ever
            // replace existing values; five keys take the force scale and three take the moment
            // scale.
            displayArg.ScaleResults = new Dictionary<ShellSecResult, Double>()
            {
              {ShellSecResult.N_tt , _forceScaleMenuSlider.Value },
              {ShellSecResult.N_nn , _forceScaleMenuSlider.Value },
              {ShellSecResult.N_tn , _forceScaleMenuSlider.Value },
              {ShellSecResult.M_tt , _momentScaleMenuSlider.Value},
              {ShellSecResult.M_nn , _momentScaleMenuSlider.Value },
              {ShellSecResult.M_tn , _momentScaleMenuSlider.Value },
              {ShellSecResult.V_t , _forceScaleMenuSlider.Value },
              {ShellSecResult.V_n , _forceScaleMenuSlider.Value }
            };

            // Whether each of the eight results is drawn is copied from its checkbox at load time.
            displayArg.DisplayResults = new Dictionary<ShellSecResult, Boolean>()
            {
              {ShellSecResult.N_tt , _showNttMenuCheckBox.Active },
              {ShellSecResult.N_nn , _showNnnMenuCheckBox.Active },
              {ShellSecResult.N_tn , _showNtnMenuCheckBox.Active },
              {ShellSecResult.M_tt , _showMttMenuCheckBox.Active},
              {ShellSecResult.M_nn , _showMnnMenuCheckBox.Active },
              {ShellSecResult.M_tn , _showMtnMenuCheckBox.Active },
              {ShellSecResult.V_t , _showVtMenuCheckBox.Active },
              {ShellSecResult.V_n , _showVnMenuCheckBox.Active }
            };

            // Local-axes display and scale also come from base-class widgets.
            displayArg.DisplayAxes = ShowLocalAxesMenuCheckBox.Active;
            displayArg.ScaleAxes = LocalAxesScaleMenuSlider.Value;

            DisplayArg = displayArg;
        }

        /// <summary>
        /// Builds the force and moment widgets, wires their handlers and appends them to the panel;
        /// ind is advanced once per slider or checkbox, so each one gets the next index after those
        /// already created by the caller.
        /// </summary>
        protected override void CreateDisplayResultsPanelAdditionalWidgets(
          MenuPanel displayResultsMenuPanel, ref Int32 ind)
        {
            // The unit labels are read once here from the current conversion settings, so the
            // captions and tooltips show the units that were active when the panel was built.
            var cf = UnitsConversionFactory.Conv();
            var lineLoadConv = cf.LineLoad();
            var lineMomentConv = cf.LineMoment();
            var lengthConv = cf.m();

            // The label text names the line-load unit and the length unit, for example "Scale kN/m
            // to m" if those are the current units.
            var forceScaleMenuStaticText = new MenuStaticText()
            {
                Text = "Scale " + lineLoadConv.unitB + " to " + lengthConv.unitB,
            };

            // The numeric arguments are 0, twice ShellSectionRendererInfoForce.ForceScale and
            // ForceScale itself; the moment slider below follows the same pattern with
            // MomentScale.
            _forceScaleMenuSlider = new MenuSlider(++ind, nameof(_forceScaleMenuSlider), 0,
              ShellSectionRendererInfoForce.ForceScale * 2, ShellSectionRendererInfoForce.ForceScale, 2);

            // Each change writes the value into all five force-type scale entries, then expires
            // the solution so the drawing is rebuilt at the new scale.
            _forceScaleMenuSlider.ValueChanged += delegate (Object sender, EventArgs args)
            {
                // DisplayArg is read when the handler runs, not when it is wired, so the handler
                // updates whichever settings object OnComponentLoaded installed last.
                Double val = (sender as MenuSlider).Value;
                DisplayArg.ScaleResults[ShellSecResult.N_tt] = val;
                DisplayArg.ScaleResults[ShellSecResult.N_nn] = val;
                DisplayArg.ScaleResults[ShellSecResult.N_tn] = val;
                DisplayArg.ScaleResults[ShellSecResult.V_t] = val;
                DisplayArg.ScaleResults[ShellSecResult.V_n] = val;

                ExpireBaseComponentSolution();
            };

            var momentScaleMenuStaticText = new MenuStaticText()
            {
                Text = "Scale " + lineMomentConv.unitB + " to " + lengthConv.unitB
            };

            _momentScaleMenuSlider = new MenuSlider(++ind, nameof(_momentScaleMenuSlider), 0,
              ShellSectionRendererInfoForce.MomentScale * 2, ShellSectionRendererInfoForce.MomentScale, 2);

            // Touches only the three moment entries and leaves the force scales unchanged.
            _momentScaleMenuSlider.ValueChanged += delegate (Object sender, EventArgs args)
            {
                Double val = (sender as MenuSlider).Value;
                DisplayArg.ScaleResults[ShellSecResult.M_tt] = val;
                DisplayArg.ScaleResults[ShellSecResult.M_nn] = val;
                DisplayArg.ScaleResults[ShellSecResult.M_tn] = val;

                ExpireBaseComponentSolution();
            };

            // Each checkbox follows one pattern: a short caption, a tooltip that names the current
            // unit, and a handler that copies Active into one DisplayResults entry and expires the
            // solution.
            _showNttMenuCheckBox = new MenuCheckBox(++ind, nameof(_showNttMenuCheckBox), "Ntt")
            {
                Name = "Show Ntt",
                Header = "Enable/disablethe display of normal force "
                + lineLoadConv.unitB + " in the direction tangential to the "
                + "section."
            };

            _showNttMenuCheckBox.ValueChanged += delegate (Object sender, EventArgs args)
            {
                DisplayArg.DisplayResults[ShellSecResult.N_tt] = (sender as MenuCheckBox).Active;

                ExpireBaseComponentSolution();
            };

            _showNnnMenuCheckBox = new MenuCheckBox(++ind, nameof(_showNnnMenuCheckBox), "Nnn")
            {
                Name = "Show Nnn",
                Header = "Enable/disablethe display of normal force "
                + lineLoadConv.unitB + " in the direction perpendicular to the section."
            };

            _showNnnMenuCheckBox.ValueChanged += delegate (Object sender, EventArgs args)
            {
                DisplayArg.DisplayResults[ShellSecResult.N_nn] = (sender as MenuCheckBox).Active;

                ExpireBaseComponentSolution();
            };

            _showNtnMenuCheckBox = new MenuCheckBox(++ind, nameof(_showNtnMenuCheckBox), "Ntn")
            {
                Name = "Show Ntn",
                Header = "Enable/disablethe display of in-plane shear forces  "
                + lineLoadConv.unitB + "  in local t- and n-directions."
            };

            _showNtnMenuCheckBox.ValueChanged += delegate (Object sender, EventArgs args)
            {
                DisplayArg.DisplayResults[ShellSecResult.N_tn] = (sender as MenuCheckBox).Active;

                ExpireBaseComponentSolution();
            };

            _showMttMenuCheckBox = new MenuCheckBox(++ind, nameof(_showMttMenuCheckBox), "Mtt")
            {
                Name = "Show Mtt",
                Header = "Enable/disablethe display of bending moment "
                + lineMomentConv.unitB + " causing normal stresses in the "
                + "direction tangential to the shell section."
            };

            _showMttMenuCheckBox.ValueChanged += delegate (Object sender, EventArgs args)
            {
                DisplayArg.DisplayResults[ShellSecResult.M_tt] = (sender as MenuCheckBox).Active;

                ExpireBaseComponentSolution();
            };

            // Mnn is the only checkbox given Active = true in this method.
            _showMnnMenuCheckBox = new MenuCheckBox(++ind, nameof(_showMnnMenuCheckBox), "Mnn")
            {
                Name = "Show Mnn",
                Header = "Enable/disablethe display of bending moment "
                + lineMomentConv.unitB + " causing normal stresses in the "
                + "direction perpendicular to the shell section.",
                Active = true
            };

            _showMnnMenuCheckBox.ValueChanged += delegate (Object sender, EventArgs args)
            {
                DisplayArg.DisplayResults[ShellSecResult.M_nn] = (sender as MenuCheckBox).Active;

                ExpireBaseComponentSolution();
            };

            _showMtnMenuCheckBox = new MenuCheckBox(++ind, nameof(_showMtnMenuCheckBox), "Mtn")
            {
                Name = "Show Mtn",
                Header = "Enable/disablethe display of the twisting moment "
                 + lineMomentConv.unitB + " in local t- and n-directions."
            };

            _showMtnMenuCheckBox.ValueChanged += delegate (Object sender, EventArgs args)
            {
                DisplayArg.DisplayResults[ShellSecResult.M_tn] = (sender as MenuCheckBox).Active;

                ExpireBaseComponentSolution();
            };

            _showVtMenuCheckBox = new MenuCheckBox(++ind, nameof(_showVtMenuCheckBox), "Vt")
            {
                Name = "Show Vt",
                Header = "Enable/disablethe display of transverse shear force on cross section t=const "
                + lineLoadConv.unitB + "."
            };

            _showVtMenuCheckBox.ValueChanged += delegate (Object sender, EventArgs args)
            {
                DisplayArg.DisplayResults[ShellSecResult.V_t] = (sender as MenuCheckBox).Active;

                ExpireBaseComponentSolution();
            };

            _showVnMenuCheckBox = new MenuCheckBox(++ind, nameof(_showVnMenuCheckBox), "Vn")
            {
                Name = "Show Vn",
                Header = "Enable/disablethe display of transverse shear force on cross section n=const "
                + lineLoadConv.unitB + "."
            };

            _showVnMenuCheckBox.ValueChanged += delegate (Object sender, EventArgs args)
            {
                DisplayArg.DisplayResults[ShellSecResult.V_n] = (sender as MenuCheckBox).Active;

                ExpireBaseComponentSolution();
            };

            // Panel order follows the order of the AddControl calls, so each scale label sits
            // directly above its slider and the checkboxes come after, in Ntt, Nnn, Ntn, Mtt, Mnn,
            // Mtn, Vt, Vn order.
            displayResultsMenuPanel.AddControl(forceScaleMenuStaticText);
            displayResultsMenuPanel.AddControl(_forceScaleMenuSlider);
            displayResultsMenuPanel.AddControl(momentScaleMenuStaticText);
            displayResultsMenuPanel.AddControl(_momentScaleMenuSlider);
            displayResultsMenuPanel.AddControl(_showNttMenuCheckBox);
            displayResultsMenuPanel.AddControl(_showNnnMenuCheckBox);
            displayResultsMenuPanel.AddControl(_showNtnMenuCheckBox);
            displayResultsMenuPanel.AddControl(_showMttMenuCheckBox);
            displayResultsMenuPanel.AddControl(_showMnnMenuCheckBox);
            displayResultsMenuPanel.AddControl(_showMtnMenuCheckBox);
            displayResultsMenuPanel.AddControl(_showVtMenuCheckBox);
            displayResultsMenuPanel.AddControl(_showVnMenuCheckBox);
        }

        /// <summary>
        /// Creates the "Forces" evaluation unit, installs its worker and declares its outputs.
        /// </summary>
        protected override EvaluationUnit CreateEvaluationUnit()
        {
            var eval_forces = new EvaluationUnit(name(), display_name(),
              Resources._ReturnsTheShellsLocalCrossSectionForcesInTheDirectionTAndNRespectivelyParallelAndPerpendicularToTheS,
              null)
            {
                Icon = Resources.ShellSection
            };

            // The worker is stored under the unit's name, so the base component finds the worker
            // for the active mode by that key; assigning again under the same name replaces the
            // earlier worker.
            BaseComponent.BaseWorkers[eval_forces.Name]
              = new ShellSectionForcesWorker(BaseComponent, LoadCaseOptions,
                _RhinoShellSectionGeometryCache, this);

            // Output names and descriptions embed the unit label through string.Format, so the
            // unit shown on each parameter is fixed when the unit is created.
            var cf = UnitsConversionFactory.Conv();
            var lineLoadConv = cf.LineLoad();
            var lineMomentConv = cf.LineMoment();

            // These eight outputs are registered in the same order that SetResultsData writes
            // them, to indices 5 through 12; reordering them here without reordering the writes
            // there would route values to the wrong parameter.
            eval_forces.RegisterOutputParam(new Param_Number(), string.Format(Resources._Ntt0, lineLoadConv.unitB),
              Resources._Ntt, string.Format(Resources._NormalForce0InTheDirectionTangentialToTheSectionPath_minus_StructurePolyline_or_Element_or_Result_minus_, lineLoadConv.unitB));
            eval_forces.RegisterOutputParam(new Param_Number(), string.Format(Resources._Nnn0, lineLoadConv.unitB),
              Resources._Nnn, string.Format(Resources._NormalForce0InTheDirectionPerpendicularToTheSectionPath_minus_StructurePolyline_or_Element_or_Result, lineLoadConv.unitB));
            eval_forces.RegisterOutputParam(new Param_Number(), string.Format(Resources._Ntn0, lineLoadConv.unitB),
              Resources._Ntn, string.Format(Resources._In_minus_PlaneShearForces0InLocalT_minus_AndN_minus_DirectionsPath_minus_StructurePolyline_or_Elemen, lineLoadConv.unitB));
            eval_forces.RegisterOutputParam(new Param_Number(), string.Format(Resources._Mtt0, lineMomentConv.unitB),
              Resources._Mtt, string.Format(Resources._BendingMoment0CausingNormalStressesInTheDirectionTangentialToTheSectionPath_minus_StructurePolyline_or_, lineMomentConv.unitB));
            eval_forces.RegisterOutputParam(new Param_Number(), string.Format(Resources._Mnn0, lineMomentConv.unitB),
              Resources._Mnn, string.Format(Resources._BendingMoment0CausingNormalStressesInTheDirectionPerpendicularToTheSectionPath_minus_StructurePolyli, lineMomentConv.unitB));
            eval_forces.RegisterOutputParam(new Param_Number(), string.Format(Resources._Mtn0, lineMomentConv.unitB),
              Resources._Mtn, string.Format(Resources._TwistingMoment0InLocalT_minus_AndN_minus_DirectionsPath_minus_StructurePolyline_or_Element_or_Result, lineMomentConv.unitB));
            eval_forces.RegisterOutputParam(new Param_Number(), string.Format(Resources._Vt0, lineLoadConv.unitB),
              Resources._Vt, string.Format(Resources._TransverseShearForce0OnCrossSectionTConstPath_minus_StructurePolyline_or_Element_or_Result_minus_Cas,
              lineLoadConv.unitB));
            eval_forces.RegisterOutputParam(new Param_Number(), string.Format(Resources._Vn0, lineLoadConv.unitB),
              Resources._Vn, string.Format(Resources._TransverseShearForce0OnCrossSectionNConstPath_minus_StructurePolyline_or_Element_or_Result_minus_Cas,
              lineLoadConv.unitB));

            return eval_forces;
        }
        #endregion Overrides SubComponent

        /// <summary>
        /// Turns the retrieved section state into output data and meshes; the retrieval and
        /// iteration steps sit in ShellSectionWorker, which calls the overrides below.
        /// </summary>
        protected class ShellSectionForcesWorker : ShellSectionWorker
        {
            public ShellSectionForcesWorker(GH_Component parent, List<String> loadCaseOptions,
              ConcurrentDictionary<Tuple<Model, IdGuidList>, RhinoShellSectionGeometry> RhinoShellSectionGeometryCache,
              SubComponentShellSectionBase parentSubComponent)
              : base(parent, loadCaseOptions, RhinoShellSectionGeometryCache, parentSubComponent)
            { }

            /// <summary>
            /// The copy gets the same option list, geometry cache and parent subcomponent objects,
            /// so every duplicate shares one cache rather than building its own.
            /// </summary>
            public override WorkerInstance Duplicate() => new ShellSectionForcesWorker(Parent,
              _loadCaseOptions, _RhinoShellSectionGeometryCache, _parentSubComponent);

            /// <summary>
            /// Pairs the section geometry and the state selectors with a tolerance read from the
            /// configuration key shell_section_tol via Like(1e-12), and wraps them in a
            /// ForceRetriever.
            /// </summary>
            protected override IResultsRetriever CreateResultsRetriever(ShellSectionGeometry shellSectionGeometry,
              IReadOnlyList<IStateSection2DSelector> stateSelectors) =>
              new ForceRetriever(new ForcesInfo(shellSectionGeometry, stateSelectors,
                IniConfigData.IniConfig["shell_section_tol"].Like(1e-12)));

            /// <summary>
            /// Results are indexed as [result][section point][thickness point]; the loops take all
            /// three bounds from NttResult, so the other seven results must have the same shape or
            /// an index will fall out of range.
            /// </summary>
            protected override void SetResultsData(IGH_DataAccess da, ShellSectionState state)
            {
                // Values are converted to the user's units before output: forces and shears use
                // the line-load conversion, moments the line-moment conversion.
                var cf = UnitsConversionFactory.Conv();
                var lineMomentConv = cf.LineMoment();
                var lineLoadConv = cf.LineLoad();

                var NttResult = state.Results[ShellSecResult.N_tt];
                var NnnResult = state.Results[ShellSecResult.N_nn];
                var NtnResult = state.Results[ShellSecResult.N_tn];
                var MttResult = state.Results[ShellSecResult.M_tt];
                var MnnResult = state.Results[ShellSecResult.M_nn];
                var MtnResult = state.Results[ShellSecResult.M_tn];
                var VtResult = state.Results[ShellSecResult.V_t];
                var VnResult = state.Results[ShellSecResult.V_n];

                NttResult = lineLoadConv.toUnit(NttResult);
                NnnResult = lineLoadConv.toUnit(NnnResult);
                NtnResult = lineLoadConv.toUnit(NtnResult);
                MttResult = lineMomentConv.toUnit(MttResult);
                MnnResult = lineMomentConv.toUnit(MnnResult);
                MtnResult = lineMomentConv.toUnit(MtnResult);
                VtResult = lineLoadConv.toUnit(VtResult);
                VnResult = lineLoadConv.toUnit(VnResult);

                var NttDataTree = new DataTree<Double>();
                var NnnDataTree = new DataTree<Double>();
                var NtnDataTree = new DataTree<Double>();
                var MttDataTree = new DataTree<Double>();
                var MnnDataTree = new DataTree<Double>();
                var MtnDataTree = new DataTree<Double>();
                var VtDataTree = new DataTree<Double>();
                var VnDataTree = new DataTree<Double>();

                // Each branch is the target path of input 0 extended by result index and section
                // point index; for base path {0}, ires 1 and ns 2 the branch is {0;1;2} and holds
                // that point's thickness values in order.
                GH_Path beamBaseInputPath = da.ParameterTargetPath(0);

                for (Int32 ires = 0; ires < NttResult.Count; ++ires)
                {
                    GH_Path rPath = beamBaseInputPath.AppendElement(ires);
                    for (Int32 ns = 0; ns < NttResult[ires].Count; ++ns)
                    {
                        GH_Path sPath = rPath.AppendElement(ns);
                        for (Int32 thicknessPoint = 0; thicknessPoint < NttResult[ires][ns].Count; ++thicknessPoint)
                        {
                            NttDataTree.Add(NttResult[ires][ns][thicknessPoint], sPath);
                            NnnDataTree.Add(NnnResult[ires][ns][thicknessPoint], sPath);
                            NtnDataTree.Add(NtnResult[ires][ns][thicknessPoint], sPath);
                            MttDataTree.Add(MttResult[ires][ns][thicknessPoint], sPath);
                            MnnDataTree.Add(MnnResult[ires][ns][thicknessPoint], sPath);
                            MtnDataTree.Add(MtnResult[ires][ns][thicknessPoint], sPath);
                            VtDataTree.Add(VtResult[ires][ns][thicknessPoint], sPath);
                            VnDataTree.Add(VnResult[ires][ns][thicknessPoint], sPath);
                        }
                    }
                }

                // Pre-increment from 4 makes the first write go to index 5 and the last, Vn, to
                // index 12, directly after the geometry outputs 3 and 4 that SetMesh fills.
                Int32 paramInd = 4;
                da.SetDataTree(++paramInd, NttDataTree);
                da.SetDataTree(++paramInd, NnnDataTree);
                da.SetDataTree(++paramInd, NtnDataTree);
                da.SetDataTree(++paramInd, MttDataTree);
                da.SetDataTree(++paramInd, MnnDataTree);
                da.SetDataTree(++paramInd, MtnDataTree);
                da.SetDataTree(++paramInd, VtDataTree);
                da.SetDataTree(++paramInd, VnDataTree);
            }

            /// <summary>
            /// Renders the state with the given display settings, outputs the meshes as a flat list
            /// on index 3 and the curves as a tree on index 4.
            /// </summary>
            protected override void SetMesh(IGH_DataAccess da,
              ShellSectionState state, ShellSectionRendererInfo arg)
            {
                var renderer = new ShellSectionMeshRenderer();
                renderer.Render(state, arg);
                var meshes = renderer.RenderedMeshes;
                var lines = renderer.RenderedCurves;

                // Welding happens only if the weld_beam_meshes_for_output setting allows it and
                // there is at least one mesh; then the whole list is replaced by a single Mesh3
                // built from all of them in the beam_cross_section colour, and an empty list is
                // passed on as it is.
                if (IniConfigData.IniConfig["weld_beam_meshes_for_output"].Like(true) && meshes.Count > 0)
                {
                    var BMeshColor = IniConfigData.IniConfig.Color("beam_cross_section");
                    List<IMesh> combinedMeshes = new List<IMesh>();
                    combinedMeshes.Add(new Quadaria.Geometry.Mesh3(meshes, BMeshColor));
                    meshes = combinedMeshes;
                }

                var ghMeshes = Quadaria.GHopper.Utilities.ToGH.Values(meshes);

                var ghLines = new DataTree<GH_Curve>();
                // Curve branches are the target path of input 1, then the solve iteration, then
                // the result index; for path {0}, iteration 3 and ires 1 this gives {0;3;1}, so
                // the curves from each iteration stay in separate branches.
                GH_Path curvePath = da.ParameterTargetPath(1).AppendElement(da.Iteration);
                for (Int32 ires = 0; ires < lines.Count; ++ires)
                {
                    GH_Path rPath = curvePath.AppendElement(ires);
                    for (Int32 ic = 0; ic < lines[ires].Count; ++ic)
                    {
                        ghLines.Add(Quadaria.GHopper.Utilities.ToGH.Value(lines[ires][ic]), rPath);
                    }
                }

                da.SetDataList(3, ghMeshes);
                da.SetDataTree(4, ghLines);
            }
        }
    }
}
