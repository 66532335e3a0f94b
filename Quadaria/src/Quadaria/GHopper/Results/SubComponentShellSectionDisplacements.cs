/*
 * Computes displacement results at the vertices of shell-section intersection polylines and
 * exposes them as Grasshopper outputs and a preview. The constructor installs a default renderer
 * info object, and OnComponentLoaded later rebuilds it from the menu widgets, so those widgets
 * must already exist when it runs. CreateEvaluationUnit registers the nested worker and four
 * numeric outputs, labelled with the length unit. Menu handlers change DisplayArg in place and
 * then expire the solution. For each solve, the worker builds a DisplacementRetriever, writes the
 * X, Y, Z and resultant trees to outputs 5 to 8, and writes the preview meshes and curves to
 * outputs 3 and 4.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Results.ShellSection;
using Quadaria.Supports;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Results
{
    /// <summary>
    /// Display state lives in DisplayArg, which the menu handlers below change in place instead of
    /// replacing.
    /// </summary>
    public class SubComponentShellSectionDisplacements : SubComponentShellSectionBase
    {
        /// <summary>
        /// A single slider drives the scale of all four displacement results, so they are always
        /// drawn at the same exaggeration.
        /// </summary>
        private MenuSlider _displacementScaleMenuSlider;

        /// <summary>
        /// Each check box toggles one result key in DisplayArg.DisplayResults.
        /// </summary>
        private MenuCheckBox _showXMenuCheckBox;
        private MenuCheckBox _showYMenuCheckBox;
        private MenuCheckBox _showZMenuCheckBox;
        private MenuCheckBox _showDisplacementLengthMenuCheckBox;

        public SubComponentShellSectionDisplacements(ComponentShellSection component) : base(component)
        {
            // Stays in use until OnComponentLoaded replaces it with an instance built from the
            // widget states.
            DisplayArg = new ShellSectionRendererInfoDisplacement();
        }

        /// <summary>
        /// This string also becomes the evaluation unit name, and it is the key under which the
        /// worker is stored in BaseWorkers.
        /// </summary>
        public override string name()
        {
            return "Displacements";
        }

        public override string display_name()
        {
            return Resources._Displacements;
        }

        /// <summary>
        /// Reads Value and Active from the widget fields, so it throws if
        /// CreateDisplayResultsPanelAdditionalWidgets has not created them yet.
        /// </summary>
        public override void OnComponentLoaded()
        {
            base.OnComponentLoaded();

            // The renderer settings mirror the current menu: mesh fill, numbers, text height,
            // axes, and per-result scale and visibility.
            ShellSectionRendererInfoDisplacement info =
                new ShellSectionRendererInfoDisplacement
                {
                    DisplayMesh = FillCrossSectionForcesMenuCheckBox.Active,
                    DisplayText = DisplayNumbersMenuCheckBox.Active,

                    TextHeight = (int) TextHeightMenuSlider.Value,
                    ScaleResults =
                    {
                        [ShellSecResult.X] = _displacementScaleMenuSlider.Value,
                        [ShellSecResult.Y] = _displacementScaleMenuSlider.Value,
                        [ShellSecResult.Z] = _displacementScaleMenuSlider.Value,
                        [ShellSecResult.DispLen] = _displacementScaleMenuSlider.Value,
                    },
                    DisplayResults =
                    {
                        [ShellSecResult.X] = _showXMenuCheckBox.Active,
                        [ShellSecResult.Y] = _showYMenuCheckBox.Active,
                        [ShellSecResult.Z] = _showZMenuCheckBox.Active,
                        [ShellSecResult.DispLen] = _showDisplacementLengthMenuCheckBox.Active,
                    },

                    DisplayAxes = ShowLocalAxesMenuCheckBox.Active,
                    ScaleAxes = LocalAxesScaleMenuSlider.Value,
                };

            // The handlers attached later write into whatever object DisplayArg holds, so after
            // this line they update this instance.
            DisplayArg = info;
        }

        protected override EvaluationUnit CreateEvaluationUnit()
        {
            EvaluationUnit evalUnit =
                new EvaluationUnit(
                    name(),
                    display_name(),
                    Resources._ReturnsDisplacementsAtTheVerticesOfTheIntersection_minus_PolylineInGlobalX_minus_Y_minus_AndZ_minus_,
                    null)
                {
                    Icon = Resources.ShellSection
                };

            // Assigning by evalUnit.Name ties the worker to this unit; the worker gets the shared
            // load-case options and geometry cache plus this sub-component, which holds the
            // display settings.
            BaseComponent.BaseWorkers[evalUnit.Name] =
                new ShellSectionDisplacementWorker(
                    BaseComponent,
                    LoadCaseOptions,
                    _RhinoShellSectionGeometryCache,
                    this);

            // unitB of this conversion is inserted into every output name and description, so the
            // labels show the displacement unit.
            UnitConversion conversion = Quadaria.Utilities.UnitsConversionFactory.Conv().m();

            // The outputs are registered in the order X, Y, Z, resultant, and SetResultsData
            // writes its trees in this same order, so the two orders must stay matched.
            evalUnit.RegisterOutputParam(
                new Param_Number(),
                string.Format(Resources._X_minus_Displacement0, conversion.unitB),
                Resources._X_minus_Disp,
                string.Format(Resources._TranslationsInGlobalX_minus_Direction0ForAllVerticesOfTheIntersectionPolylinesPath_minus_StructurePo,
                    conversion.unitB));

            evalUnit.RegisterOutputParam(
                new Param_Number(),
                string.Format(Resources._Y_minus_Displacement0, conversion.unitB),
                Resources._Y_minus_Disp,
                string.Format(Resources._TranslationsInGlobalY_minus_Direction0ForAllVerticesOfTheIntersectionPolylinesPath_minus_StructurePo,
                    conversion.unitB));

            evalUnit.RegisterOutputParam(
                new Param_Number(),
                string.Format(Resources._Z_minus_Displacement0, conversion.unitB),
                Resources._Z_minus_Disp,
                string.Format(Resources._TranslationsInGlobalZ_minus_Direction0ForAllVerticesOfTheIntersectionPolylinesPath_minus_StructurePo,
                    conversion.unitB));

            evalUnit.RegisterOutputParam(
                new Param_Number(),
                string.Format(Resources._ResultantTranslation0, conversion.unitB),
                Resources._Res_minus_Disp,
                string.Format(Resources._ResultantTranslations0ForAllVerticesOfTheIntersectionPolylinesPath_minus_StructurePolyline_or_Elemen,
                    conversion.unitB));

            return evalUnit;
        }

        protected override void CreateDisplayResultsPanelAdditionalWidgets(MenuPanel menuPanel, ref int index)
        {
            UnitConversion conversion = Quadaria.Utilities.UnitsConversionFactory.Conv().m();

            // Label placed above the scale slider, showing the unit the scale refers to.
            MenuStaticText menuDisplacementStaticText = new MenuStaticText { Text = @"Scale " + conversion.unitB };

            // The slider range runs from 0 to twice DisplScale and starts at DisplScale; the
            // pre-incremented index gives each widget the next slot, and because index is passed
            // by ref the caller sees how many slots were used.
            _displacementScaleMenuSlider =
                new MenuSlider(
                    ++index,
                    nameof(_displacementScaleMenuSlider),
                    0,
                    ShellSectionRendererInfoDisplacement.DisplScale * 2,
                    ShellSectionRendererInfoDisplacement.DisplScale,
                    2);
            // Writes one value to all four scale keys and then expires the solution so the preview
            // redraws with the new exaggeration.
            _displacementScaleMenuSlider.ValueChanged += (sender, args) =>
            {
                double value = ((MenuSlider) sender).Value;

                DisplayArg.ScaleResults[ShellSecResult.X] = value;
                DisplayArg.ScaleResults[ShellSecResult.Y] = value;
                DisplayArg.ScaleResults[ShellSecResult.Z] = value;
                DisplayArg.ScaleResults[ShellSecResult.DispLen] = value;

                ExpireBaseComponentSolution();
            };

            _showXMenuCheckBox =
                new MenuCheckBox(++index, nameof(_showXMenuCheckBox), @"X")
                {
                    Name = @"Show X-displacements",
                    Header = @"Enable/disablethe display of global translation in X-direction " + conversion.unitB + @".",
                };
            // Changes only the X visibility key; the Y, Z and length boxes below follow the same
            // pattern for their own keys.
            _showXMenuCheckBox.ValueChanged += (sender, args) =>
            {
                DisplayArg.DisplayResults[ShellSecResult.X] =
                    ((MenuCheckBox) sender).Active;
                ExpireBaseComponentSolution();
            };

            _showYMenuCheckBox =
                new MenuCheckBox(++index, nameof(_showYMenuCheckBox), @"Y")
                {
                    Name = @"Show Y-displacements",
                    Header = @"Enable/disablethe display of global translation in Y-direction " + conversion.unitB + @".",
                };
            _showYMenuCheckBox.ValueChanged += (sender, args) =>
            {
                DisplayArg.DisplayResults[ShellSecResult.Y] =
                    ((MenuCheckBox)sender).Active;
                ExpireBaseComponentSolution();
            };

            _showZMenuCheckBox =
                new MenuCheckBox(++index, nameof(_showZMenuCheckBox), @"Z")
                {
                    Name = @"Show Z-displacements",
                    Header = @"Enable/disablethe display of global translation in Z-direction " + conversion.unitB + @".",
                };
            _showZMenuCheckBox.ValueChanged += (sender, args) =>
            {
                DisplayArg.DisplayResults[ShellSecResult.Z] =
                    ((MenuCheckBox)sender).Active;
                ExpireBaseComponentSolution();
            };

            _showDisplacementLengthMenuCheckBox =
                new MenuCheckBox(++index, nameof(_showDisplacementLengthMenuCheckBox), @"DispLen")
                {
                    Name = @"Show resultant displacements ",
                    Header = @"Enable/disablethe display of global displacement " + conversion.unitB + @"."
                };
            _showDisplacementLengthMenuCheckBox.ValueChanged += (sender, args) =>
            {
                DisplayArg.DisplayResults[ShellSecResult.DispLen] =
                    ((MenuCheckBox)sender).Active;
                ExpireBaseComponentSolution();
            };

            // The panel shows controls in the order they are added: label, slider, then the X, Y,
            // Z and length check boxes.
            menuPanel.AddControl(menuDisplacementStaticText);
            menuPanel.AddControl(_displacementScaleMenuSlider);

            menuPanel.AddControl(_showXMenuCheckBox);
            menuPanel.AddControl(_showYMenuCheckBox);
            menuPanel.AddControl(_showZMenuCheckBox);
            menuPanel.AddControl(_showDisplacementLengthMenuCheckBox);
        }

        protected class ShellSectionDisplacementWorker : ShellSectionWorker
        {
            public ShellSectionDisplacementWorker(
                GH_Component parent,
                List<string> loadCaseOptions,
                ConcurrentDictionary<Tuple<Model, IdGuidList>, RhinoShellSectionGeometry> RhinoShellSectionGeometryCache,
                SubComponentShellSectionBase parentSubComponent)
                : base(
                    parent,
                    loadCaseOptions,
                    RhinoShellSectionGeometryCache,
                    parentSubComponent)
            {
            }

            /// <summary>
            /// Returns a new worker of the same type built from this worker's parent, load-case
            /// options, geometry cache and parent sub-component.
            /// </summary>
            public override WorkerInstance Duplicate()
            {
                return new ShellSectionDisplacementWorker(
                    Parent,
                    _loadCaseOptions,
                    _RhinoShellSectionGeometryCache,
                    _parentSubComponent);
            }

            /// <summary>
            /// The retriever works on this section geometry and the given state selectors, using a
            /// tolerance read from the shell_section_tol configuration entry with 1e-12 passed to
            /// Like.
            /// </summary>
            protected override IResultsRetriever CreateResultsRetriever(
                ShellSectionGeometry shellSectionGeometry,
                IReadOnlyList<Quadaria.Elements.States.Selectors.IStateSection2DSelector> stateSelectors)
            {
                return new DisplacementRetriever(
                    new DisplacementsInfo(
                        shellSectionGeometry,
                        stateSelectors,
                        IniConfigData.IniConfig["shell_section_tol"].Like(1e-12)));
            }

            /// <summary>
            /// Each result is a three-level list indexed [i][j][k]. All loop bounds come from the X
            /// list, so the Y, Z and DispLen lists need at least the same shape or indexing throws.
            /// </summary>
            protected override void SetResultsData(IGH_DataAccess da, ShellSectionState state)
            {
                List<List<List<double>>> ressx =
                    state.Results[ShellSecResult.X];
                List<List<List<double>>> resxy =
                    state.Results[ShellSecResult.Y];
                List<List<List<double>>> resxz =
                    state.Results[ShellSecResult.Z];
                List<List<List<double>>> resultant =
                    state.Results[ShellSecResult.DispLen];

                DataTree<double> xTranslationsTree =
                    new DataTree<double>();
                DataTree<double> yTranslationsTree =
                    new DataTree<double>();
                DataTree<double> zTranslationsTree =
                    new DataTree<double>();
                DataTree<double> resultantTranslationsTree =
                    new DataTree<double>();

                // Branch paths extend the target path of input 0 by i and then j; for example,
                // target {0}, i = 2, j = 1 gives {0;2;1}, and the k values become that branch's
                // items in vertex order.
                GH_Path intersectionPath = da.ParameterTargetPath(0);

                for (int i = 0; i < ressx.Count; i++)
                {
                    GH_Path intersectionSubPath =
                        intersectionPath.AppendElement(i);

                    for (int j = 0; j < ressx[i].Count; j++)
                    {
                        GH_Path sectionIntersectionsPath =
                            intersectionSubPath.AppendElement(j);

                        for (int k = 0; k < ressx[i][j].Count; k++)
                        {
                            xTranslationsTree.Add(
                                ressx[i][j][k],
                                sectionIntersectionsPath);

                            yTranslationsTree.Add(
                                resxy[i][j][k],
                                sectionIntersectionsPath);

                            zTranslationsTree.Add(
                                resxz[i][j][k],
                                sectionIntersectionsPath);

                            resultantTranslationsTree.Add(
                                resultant[i][j][k],
                                sectionIntersectionsPath);
                        }
                    }
                }

                // Pre-incrementing from 4 sends the trees to outputs 5, 6, 7 and 8, after indices
                // 3 and 4, which SetMesh fills.
                int count = 4;

                da.SetDataTree(++count, xTranslationsTree);
                da.SetDataTree(++count, yTranslationsTree);
                da.SetDataTree(++count, zTranslationsTree);
                da.SetDataTree(++count, resultantTranslationsTree);
            }

            /// <summary>
            /// Renders the state with the given display settings, then sends the meshes and curves
            /// to the preview outputs.
            /// </summary>
            protected override void SetMesh(IGH_DataAccess da, ShellSectionState state, ShellSectionRendererInfo arg)
            {
                ShellSectionMeshRenderer renderer = new ShellSectionMeshRenderer();
                renderer.Render(state, arg);
                List<IMesh> multimesh =
                    renderer.RenderedMeshes;
                List<List<PolyLine3>> graphCrvs =
                    renderer.RenderedCurves;

                // When weld_beam_meshes_for_output is enabled (true is passed to Like) and at
                // least one mesh exists, all meshes are merged into one Mesh3 coloured from the
                // beam_cross_section entry. The count check means no merged mesh is built from an
                // empty list.
                if (IniConfigData.IniConfig["weld_beam_meshes_for_output"].Like(
                        true)
                    && multimesh.Count != 0)
                {
                    multimesh = new List<IMesh>()
                    {
                        new Mesh3(multimesh,
                            IniConfigData.IniConfig
                                .Color("beam_cross_section"))
                    };
                }

                List<GH_Mesh> multimeshOut = ToGH.Values(multimesh);

                DataTree<GH_Curve> graphCrvsOut = new DataTree<GH_Curve>();

                // The curve path is the target path of input 1 extended by the iteration and then
                // by the group index i; for example, {0} at iteration 3 with group 2 gives
                // {0;3;2}.
                GH_Path crvPath = da.ParameterTargetPath(1)
                    .AppendElement(da.Iteration);

                for (int i = 0; i < graphCrvs.Count; i++)
                {
                    GH_Path crvbrP = crvPath.AppendElement(i);
                    for (int j = 0; j < graphCrvs[i].Count; j++)
                        graphCrvsOut.Add(ToGH.Value(graphCrvs[i][j]), crvbrP);
                }

                // Meshes go out as a flat list on output 3, and curves as a tree on output 4, next
                // to the result trees on outputs 5 to 8.
                da.SetDataList(3, multimeshOut);
                da.SetDataTree(4, graphCrvsOut);
            }
        }
    }
}
