/*
 * Turns a structural model and its results into drawable geometry: support symbols, reaction
 * arrows and vectors, principal stress and strain directions, loads, joints and element labels.
 * Each method reads its settings from RenderArg (Display.basic, Props, Selectors), from model.dp
 * or from the ini config, and emits primitives through IModelPreviewData. Work on single elements,
 * joints and loads is passed to ElementRenderer, JointRenderer or LoadRenderer. Most loops run in
 * Parallel.ForEach or Parallel.For, so one previewData instance is called from several threads and
 * the order of added items is not fixed. No method needs another to have run first.
 */
using Quadaria.Elements;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Supports;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Quadaria.Elements.States;
using Geometry = Quadaria.Geometry;

namespace Quadaria.PreviewData
{
    public static class ModelRenderer
    {
        /// <summary>
        /// For each support whose node is visible, draws one symbol per non-Free entry of
        /// SupportTypes in the support's local frame. The first three entries are translations,
        /// drawn as a line plus arrow. Later entries are rotations, drawn as a circle around the
        /// matching axis. Spring stiffness is written beside Flexible entries when
        /// DisplayLoadsValues is set.
        /// </summary>
        public static void DrawSupports(Model model, RenderArg renderArgs, IModelPreviewData previewData)
        {
            // NOTE: do not use StateSupport0DSelector
            // because we want to represent the support at each combination step regardless of these states

            double supportScale = renderArgs.Display.basic.SupportsScale;
            Color translationalSupportsColor = Color.FromName("Green");
            Color rotationalSupportsColor = Color.FromName("Purple");
            Color translationalSpringsColor = Color.FromName("LightGreen");
            Color rotationalSpringsColor = Color.FromName("Pink");
            List<Node> nodes = model.nodes;
            // Indexes model.nodes by node_ind, so every support's node_ind must be a valid
            // position in that list.
            IEnumerable<Support> visibleSupports = model.supports.Where(support => nodes[support.node_ind].is_visible);

            bool displayAnnotation = renderArgs.Display.basic.DisplayLoadsValues;
            // The converters are fetched once and shared by all parallel iterations below.
            var unitsConv = UnitsConversionFactory.Conv();
            var kn_m_conv = unitsConv.kN_m();
            var knm_rad_conv = unitsConv.kNm_rad();
            Parallel.ForEach(
                visibleSupports,
                support =>
                {
                    // The origin is the node's displaced position, so symbols follow the deformed
                    // shape, while the axes come from the support's own local system.
                    CoordinateSystem3 coordinateSystem = new CoordinateSystem3(
                        nodes[support.node_ind].pos_disp,
                        support.local_coosys.XAxis,
                        support.local_coosys.YAxis,
                        support.local_coosys.ZAxis);

                    // j starts at -1 and is incremented before the Free check, so it stays the
                    // index into SupportTypes and Stiffness even for skipped entries. For [Locked,
                    // Free, Flexible], j=0 and j=2 are drawn and j=1 is skipped.
                    int j = -1;
                    foreach (Support.SupportType supportType in support.SupportTypes)
                    {
                        j++;
                        if (supportType == Support.SupportType.Free)
                            continue;

                        // Entries 0 to 2 map to axes 0 to 2. Entries from 3 on map to axis j-3, so
                        // j=4 draws a circle about local axis 1.
                        if (j < 3)
                        {
                            // Any type that is neither Free nor Locked gets the spring colour, not
                            // only Flexible.
                            Color c = supportType == Support.SupportType.Locked ? translationalSupportsColor : translationalSpringsColor;
                            Point3 from = coordinateSystem.Origin;
                            // The arrow length is 3 times supportScale. With supportScale 0.5 it
                            // reaches 1.5 units along axis j from the node.
                            Point3 to = coordinateSystem.Origin + 3 * supportScale * coordinateSystem.GetAxis(j);
                            previewData.AddLine(from, to, c, 3);
                            previewData.AddArrow(from, to, c);
                            // Stiffness[j] is converted from base units with toUnit and suffixed
                            // with the unitB text of the same converter.
                            if (supportType == Support.SupportType.Flexible && displayAnnotation)
                                previewData.AddAnnotation(
                                    to,
                                    string.Format(renderArgs.Props.Reaction_number_fmt, kn_m_conv.toUnit(support.Stiffness[j])) + kn_m_conv.unitB,
                                    c,
                                    20,
                                    TextAlignment.MiddleJustified,
                                    20);
                        }
                        else
                        {
                            Color c = supportType == Support.SupportType.Locked ? rotationalSupportsColor : rotationalSpringsColor;
                            // The circle centre sits at 2 times supportScale along the axis, short
                            // of the 3 times supportScale tip of a translational arrow on the same
                            // axis. Its radius is supportScale.
                            Point3 position = coordinateSystem.Origin + 2 * supportScale * coordinateSystem.GetAxis(j - 3);
                            Plane3 circlePlane = new Plane3(position, coordinateSystem.GetAxis(j - 3));
                            previewData.AddCircle(circlePlane, supportScale, c, 2);
                            if (supportType == Support.SupportType.Flexible && displayAnnotation)
                                previewData.AddAnnotation(
                                    position,
                                    string.Format(renderArgs.Props.Reaction_number_fmt, knm_rad_conv.toUnit(support.Stiffness[j])) + knm_rad_conv.unitB,
                                    c,
                                    20,
                                    TextAlignment.MiddleJustified,
                                    20);
                        }
                    }
                });
        }

        /// <summary>
        /// Draws the selected reaction components for every result state at the visible supports.
        /// Each component is drawn as a vector plus a line along the support's local axis, coloured
        /// by one shared colour range, with an optional value label.
        /// </summary>
        public static void DrawReactionForcesVector(Model model, RenderArg renderArgs, IModelPreviewData previewData)
        {
            var unitsConv = UnitsConversionFactory.Conv();
            var forceConv = unitsConv.ReactionForce();
            var momentConv = unitsConv.ReactionMoment();
            ReactionDisplay reaction = model.dp.reaction;
            IList<Support> visibleSupports;
            // The out lists are indexed first by state and then by support. The inner position
            // matches the position in visibleSupports, as the lookup state[ind] below relies on.
            ModelResult.CollectStateResultsAtSupports(model,
                out IList<IList<Vector3>> forcePerSupportPerState,
                out IList<IList<Vector3>> momentPerSupportPerState,
                out visibleSupports);
            // With no visible supports there is nothing to draw, so the range and colour
            // computation is skipped.
            if (!visibleSupports.Any()) return;

            // gather all results that shall be displayed
            var resultsToDisplay = reaction.ResultsToDisplay;
            // resultRanges is read at index 0 for forces and index 1 for moments, as minMaxInd
            // shows. colorRange colours forces and moments alike.
            ModelResult.GetReactionsColorRange(model, forcePerSupportPerState, momentPerSupportPerState, resultsToDisplay, out var resultRanges, out var comboColors, out ColorRange colorRange);

            foreach (ReactionForcesDisplay displayResult in reaction.ResultsToDisplay)
            {
                double scalingFactorAbs;
                // Enum values below 3 are force components and values from 3 up are moment
                // components, shifted down by 3. Value 4 therefore reads component 1 of the moment
                // vectors.
                bool isForce = (int)displayResult < 3;
                int minMaxInd = isForce ? 0 : 1;
                int reactCompInd = isForce ? (int)displayResult : (int)displayResult - 3;
                IList<IList<Vector3>> reactData;
                if (isForce)
                {
                    reactData = forcePerSupportPerState;
                    scalingFactorAbs = reaction.ScalingFactorForces;
                }
                else
                {
                    reactData = momentPerSupportPerState;
                    scalingFactorAbs = reaction.ScalingFactorMoments;
                }


                // The number format comes from the ini config, not from renderArgs.Props as in the
                // other methods.
                string numberFormat = IniConfigData.IniConfig.LegendReactionNumberFmt;
                string unitText = isForce ? forceConv.unitB : momentConv.unitB;
                int nCoords = visibleSupports.Count;

                // Every state is drawn, so supports with several states get overlapping symbols,
                // one per state.
                foreach (IList<Vector3> state in reactData)
                {
                    Parallel.For(0, nCoords, ind =>
                    {
                        Support support = visibleSupports[ind];
                        var coos = new CoordinateSystem3(model.nodes[support.node_ind].pos_disp,
                            support.local_coosys.XAxis,
                            support.local_coosys.YAxis,
                            support.local_coosys.ZAxis);

                        // Values that round to 0 at one decimal, that is with magnitude below 0.05
                        // such as 0.04, are skipped before the sign and threshold filters run.
                        double baseValue = state[ind][reactCompInd];

                        // skip the very small values
                        if (Math.Round(baseValue, 1) == 0)
                            return;
                        // display positive or negative
                        if (baseValue < 0 && !reaction.DisplayNegativeValues) return;
                        // Zero cannot reach this point, so each value is tested against exactly
                        // one of the sign flags and then against Threshold by magnitude.
                        if (baseValue > 0 && !reaction.DisplayPositiveValues) return;
                        // implement the treshold
                        if (Math.Abs(baseValue) < reaction.Threshold) return;

                        Point3 pos = coos.Origin;
                        Vector3 ax = coos.GetAxis(reactCompInd);
                        Color color = colorRange.ColorAt(baseValue);
                        double vectorLength;
                        // In percentage mode the length comes from SizeRange at the magnitude's
                        // normalised position in the force or moment range, and the sign is then
                        // reapplied. A range that is a singleton within 0.01 uses parameter 1, the
                        // upper end of SizeRange.
                        if (reaction.AsPercentage)
                        {
                            double resNormParam = 1;
                            if (!resultRanges[minMaxInd].IsSingleton(0.01))
                                resNormParam = resultRanges[minMaxInd].NormalizedParameterAt(Math.Abs(baseValue));
                            vectorLength = reaction.SizeRange.ParameterAt(resNormParam) * (baseValue < 0 ? -1 : 1);
                        }
                        else
                        {
                            // In absolute mode the length is proportional to the signed value, so
                            // a negative value points the other way.
                            vectorLength = scalingFactorAbs * baseValue;
                        }

                        // With vectorLength 2 along local x, the vector runs from the node to +1
                        // and the line from -1 to -2. The label is placed at -2.
                        previewData.AddVector(pos, ax * 0.5 * vectorLength, color, reaction.Thickness);
                        previewData.AddLine(pos - ax * 0.5 * vectorLength, pos - ax * vectorLength, color, reaction.Thickness);

                        // The label height is 20 times AnnotationScale truncated to int, and the
                        // last argument 20 is negated for negative values.
                        if (!reaction.DisplayAnnotations) return;
                        previewData.AddAnnotation(
                            pos - ax * vectorLength,
                            string.Format(numberFormat, baseValue) + unitText,
                            color,
                            (int)(20 * reaction.AnnotationScale),
                            TextAlignment.MiddleJustified,
                            20 * ((baseValue < 0) ? -1 : 1));
                    });
                }
            }
        }

        /// <summary>
        /// For every support, whatever its visibility, each min/max selector from
        /// splitToMinMaxSelector yields a state. Its local forces and moments are drawn as arrows
        /// that end at the displaced node, green for forces and purple for moments.
        /// </summary>
        public static void DrawReactionForcesArrows(Model model, RenderArg renderArgs, IModelPreviewData previewData)
        {
            double forceScale = renderArgs.Display.basic.ReactionScale;

            Color translationalForcesColor = Color.FromName("Green");
            Color rotationalForcesColor = Color.FromName("Purple");

            Parallel.ForEach(model.supports, (support) =>
            {

                var coordinateSystem = new CoordinateSystem3(
                    model.nodes[support.node_ind].pos_disp,
                    support.local_coosys.XAxis,
                    support.local_coosys.YAxis,
                    support.local_coosys.ZAxis);

                foreach (Elements.States.Selectors.IStateSupport0DSelector selector in renderArgs.Selectors.StateSupport0DSelector.splitToMinMaxSelector())
                {
                    // display for each load case the combination of results.
                    // so it is possible to distinguish between load steps
                    IStateSupport0D state = selector.GetState(support, model, out _, out _);

                    // toUnit(1) yields the display value of one base unit, and the whole local
                    // vector is multiplied by that factor.
                    Vector3 forces = state.GetLocalForce(out _) * UnitsConversionFactory.Conv().ReactionForce().toUnit(1);
                    Vector3 moments = state.GetLocalMoment(out _) * UnitsConversionFactory.Conv().ReactionMoment().toUnit(1);

                    PaintForceOrMoment(forces, translationalForcesColor);
                    PaintForceOrMoment(moments, rotationalForcesColor);

                    // The local function captures coordinateSystem, forceScale, renderArgs and
                    // previewData, so forces and moments share the same drawing rules and differ
                    // only in colour.
                    void PaintForceOrMoment(Vector3 forcesOrMoments, Color forcesOrMomentsColor)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            // Only exact zeros are skipped. Very small nonzero components still
                            // get an arrow and a tag.
                            if (forcesOrMoments[i] == 0)
                                continue;
                            // The arrow starts on the opposite side and points at the node. With
                            // forceScale 0.1 and a value of 10, it starts 1 unit back along the
                            // negative axis. A negative value starts it on the positive side.
                            Point3 arrowStart = coordinateSystem.Origin - forceScale * forcesOrMoments[i] * coordinateSystem.GetAxis(i);
                            previewData.AddArrow(arrowStart, coordinateSystem.Origin, forcesOrMomentsColor);
                            // The tag shows the converted number without a unit suffix.
                            if (renderArgs.Display.basic.DrawReactionForcesTag)
                                previewData.AddAnnotation(
                                    arrowStart,
                                    string.Format(renderArgs.Props.Reaction_number_fmt, forcesOrMoments[i]),
                                    forcesOrMomentsColor,
                                    (int)(20 * renderArgs.Display.basic.ScalingFactorLoadsAnnotationTextHeight),
                                    TextAlignment.MiddleJustified,
                                    20);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Displays the directions of principal stresses for elements of FEM model.
        /// </summary>
        /// <param name="model"> Quadaria Model object instance.</param>
        /// <param name="renderArgs"> Display settings: scaling, arrow dimensions, colors, selection of displayed
        ///  elements and load cases</param>
        /// <param name="previewData"> Generator of displayable geometry.</param>
        public static void DrawPrincipalStressesDirectionsForElement2D(
            Model model,
            RenderArg renderArgs,
            IModelPreviewData previewData)
        {
            // Without a selected load case nothing is drawn. The layer and fiber position come
            // from the model's shell display settings.
            LoadCase loadCase = renderArgs.Selectors.StateElement2DSelector.LoadCase;
            if (loadCase == null) return;
            int layer = model.dp.shell.layerInd;
            double fiberPosition = model.dp.shell.fiberPosition;
            double arrowLengthScale = renderArgs.Display.basic.LocalAxesScale;
            // The last two flags and the plain LocalAxesScale are the only differences from the
            // strain method. Each arrow's length is its direction vector scaled by LocalAxesScale.
            ModelResult.CollectPrincStress(model, loadCase, layer, out IList<Geometry.Point3> principalStressesCenters,
                out IList<Geometry.Vector3> majorPrincipalStressesDirections,
                out IList<Geometry.Vector3> minorPrincipalStressesDirections,
                out IList<double> majorPrincipalStresses, out IList<double> minorPrincipalStresses, fiberPosition, false, true);
            // The loop indexes both direction lists by the centre index, so they must be at least
            // as long as the centre list.
            if (!principalStressesCenters.Any()) return;

            for (int i = 0; i < principalStressesCenters.Count; i++)
            {
                // Red marks the major direction and green the minor one. The computed magnitudes
                // are not drawn.
                previewData.AddArrow(principalStressesCenters[i],
                    principalStressesCenters[i] + majorPrincipalStressesDirections[i] * arrowLengthScale, Color.FromName("Red"));
                previewData.AddArrow(principalStressesCenters[i],
                    principalStressesCenters[i] + minorPrincipalStressesDirections[i] * arrowLengthScale, Color.FromName("Green"));
            }
        }

        /// <summary>
        /// Displays the direction of principal strains for elements of FEM model.
        /// </summary>
        /// <param name="model"> Quadaria Model object instance.</param>
        /// <param name="renderArgs"> Display settings: scaling, arrow dimensions, colors, selection of displayed
        ///  elements and load cases</param>
        /// <param name="previewData"> Generator of displayable geometry.</param>
        public static void DrawPrincipalStrainsDirectionsForElement2D(
           Model model,
           RenderArg renderArgs,
           IModelPreviewData previewData)
        {
            var loadCase = renderArgs.Selectors.StateElement2DSelector.LoadCase;
            if (loadCase == null) return;
            int layer = model.dp.shell.layerInd;
            double fiberPosition = model.dp.shell.fiberPosition;
            const double metricReferenceScale = 1;
            // LocalAxesScale is multiplied by the base length value of one display length unit, so
            // the arrow size follows the chosen length unit.
            double arrowLengthScale = renderArgs.Display.basic.LocalAxesScale * UnitsConversionFactory.Conv().m().toBase(metricReferenceScale);
            ModelResult.CollectPrincStress(model, loadCase, layer, out var principalStrainsCenters,
                out var majorPrincipalStrainsDirections,
                out var minorPrincipalStrainsDirections,
                out var majorPrincipalStrains, out var minorPrincipalStrains, fiberPosition, true, false);
            if (!principalStrainsCenters.Any()) return;

            for (int i = 0; i < principalStrainsCenters.Count; i++)
            {
                previewData.AddArrow(principalStrainsCenters[i],
                    principalStrainsCenters[i] + majorPrincipalStrainsDirections[i] * arrowLengthScale, Color.FromName("Red"));
                previewData.AddArrow(principalStrainsCenters[i],
                    principalStrainsCenters[i] + minorPrincipalStrainsDirections[i] * arrowLengthScale, Color.FromName("Green"));
            }
        }

        public static void DrawSurfacesLocalAxes(Model model, RenderArg renderArgs, IModelPreviewData previewData)
        {
            // Only ModelMembrane elements are drawn, in sequence and with no visibility or
            // activity filter.
            foreach (ModelMembrane elem in model.elems.OfType<ModelMembrane>())
                ElementRenderer.DrawLocalAxes(elem, renderArgs, previewData);
        }

        public static void DisplayCrossSectionForceNumbers(Model model, RenderArg renderArgs, IModelPreviewData previewData)
        {
            // Only elements that are both visible and active get their extreme force values.
            Parallel.ForEach(model.elems.Where(elem => elem.is_visible && elem.IsActive), elem =>
            {
                ElementRenderer.DrawForcesExtremeValues(elem, renderArgs, previewData);
            });
        }

        /// <summary>
        /// All elements are passed on, hidden or inactive ones included.
        /// </summary>
        public static void DrawEccentricitiesSymbols(Model model, RenderArg renderArgs, IModelPreviewData previewData)
        {
            Parallel.ForEach(model.elems, elem =>
            {
                ElementRenderer.DrawEccentricitiesSymbols(elem, renderArgs, previewData);
            });
        }

        /// <summary>
        /// Joints on elements are drawn first, then joint lines, in two parallel passes that run
        /// one after the other.
        /// </summary>
        public static void DrawJoints(Model model, RenderArg renderArgs, IModelPreviewData previewData)
        {
            Parallel.ForEach(model.elems, elem =>
            {
                JointRenderer.DrawElementJoints(elem, renderArgs, previewData);
            });

            Parallel.ForEach(model.jointLines, jointLine =>
            {
                JointRenderer.DrawJoint(jointLine, renderArgs, previewData);
            });
        }

        /// <summary>
        /// Returns when no selectors are set. One LoadRenderer is shared by all load cases and
        /// threads.
        /// </summary>
        public static void DrawLoads(Model model, RenderArg renderArgs, IModelPreviewData previewData)
        {
            if (renderArgs.Selectors == null) return;
            LoadRenderer loadRenderer = new LoadRenderer(previewData);
            foreach (LoadCase loadCase in renderArgs.Selectors.StateLoadCaseSelector.LoadCases)
            {
                // Maps each leaf load case name to its factor within the selected case.
                // ToDictionary throws ArgumentException when two leaves share a name. A load is
                // drawn only if its LcName is a key here, scaled by that factor.
                var loadContributions = loadCase.GetLoadLeafContributions(1).ToDictionary(i => i.Item1.Name, i => i.Item2);
                // Gravity loads are drawn in sequence. Point loads, point displacements and
                // element loads below run in parallel.
                foreach (GravityLoad load in model.gravities.Values)
                {
                    if (loadContributions.TryGetValue(load.LcName, out double factor))
                        loadRenderer.AddPreviewData(load, factor, new Tuple<RenderArg, ModelElement>(renderArgs, null));
                }
                Parallel.ForEach(model.ploads, load =>
                {
                    if (loadContributions.TryGetValue(load.LcName, out double factor))
                        loadRenderer.AddPreviewData(load, factor, new Tuple<RenderArg, ModelElement>(renderArgs, null));
                });

                Parallel.ForEach(model.pointDisplacements, load =>
                {
                    if (loadContributions.TryGetValue(load.LcName, out double factor))
                        loadRenderer.AddPreviewData(load, factor, new Tuple<RenderArg, ModelElement>(renderArgs, null));
                });

                // Element loads are drawn only for visible, active elements, and the owning
                // element is passed in the tuple.
                Parallel.ForEach(model.elems.Where(element => element.is_visible && element.IsActive), element =>
                {
                    foreach (ElementLoad load in element.Elem_loads)
                    {
                        if (loadContributions.TryGetValue(load.LcName, out double factor))
                            loadRenderer.AddPreviewData(load, factor, new Tuple<RenderArg, ModelElement>(renderArgs, element));
                    }
                });
            }
            // Point masses are drawn once after the loop with factor 1, whatever load cases are
            // selected, even when none are.
            Parallel.ForEach(model.pmass, mass => loadRenderer.AddPreviewData(mass, 1, new Tuple<RenderArg, ModelElement>(renderArgs, null)));
        }

        public static void DrawElementsLocalAxes(Model model, RenderArg renderArgs, IModelPreviewData previewData)
        {
            Parallel.ForEach(model.elems.Where(element => element.is_visible && element.IsActive), elem =>
            {
                ElementRenderer.DrawLocalAxes(elem, renderArgs, previewData);
            });
        }

        public static void DrawNodesIndices(Model model, RenderArg renderArgs, IModelPreviewData previewData)
        {
            // The product is truncated to int. A height of 12 with factor 1.5 gives 18.
            int textHeight = (int)(renderArgs.Props.Node_text_height * renderArgs.Display.basic.ScalingFactorLoadsAnnotationTextHeight);
            Color textColor = renderArgs.Props.Node_text_color;
            double writingOffset = renderArgs.Display.basic.AnnotationTextOffset;
            Parallel.ForEach(
                model.nodes.Where(node => node.is_visible),
                node =>
                {
                    Point3 pt = node.pos_disp;
                    // The label plane always uses the global X and Y axes at the displaced node
                    // position.
                    previewData.AddAnnotation(new Plane3(pt, Vector3.UnitX, Vector3.UnitY),
                        node.ind.ToString(), textColor, textHeight, writingOffset);
                }
            );
        }

        /// <summary>
        /// Only visible, active elements are annotated.
        /// </summary>
        public static void DrawElementAnnotation(Model model, RenderArg renderArgs, IModelPreviewData previewData)
        {
            Parallel.ForEach(model.elems.Where(element => element.is_visible && element.IsActive), element =>
            {
                ElementRenderer.DrawElementAnnotation(element,renderArgs,previewData);
            });
        }

        public static void DrawElementsIndices(Model model, RenderArg renderArgs, IModelPreviewData previewData)
        {
            Parallel.ForEach(model.elems.Where(element => element.is_visible && element.IsActive), elem =>
            {
                ElementRenderer.DrawIndex(elem, renderArgs, previewData);
            });
        }

        public static void DrawElementsIDs(Model model, RenderArg renderArgs, IModelPreviewData previewData)
        {
            // Elements whose id equals the empty string are left out. Activity is not checked
            // here, unlike for indices.
            Parallel.ForEach(model.elems.Where(element => element.is_visible && element.id != String.Empty), element =>
            {
                ElementRenderer.DrawId(element, renderArgs, previewData);
            });
        }

        public static void DrawElementCrossSectionsNames(Model model, RenderArg renderArgs, IModelPreviewData previewData)
        {
            // The cross-section name is read for every visible element, and an empty name drops
            // the element.
            Parallel.ForEach(model.elems.Where(element => element.is_visible && element.crosec.name != String.Empty), element =>
            {
                ElementRenderer.DrawCrossSectionType(element, renderArgs, previewData);
            });
        }

        public static void DrawElementsMaterialNames(Model model, RenderArg renderArgs, IModelPreviewData previewData)
        {
            // Likewise, an empty material name on the element's cross-section drops the element.
            Parallel.ForEach(model.elems.Where(element => element.is_visible && element.crosec.material.name != String.Empty), element =>
            {
                ElementRenderer.DrawMaterialType(element, renderArgs, previewData);
            });
        }

        public static void DrawElementNiiNumber(Model model, RenderArg renderArgs, IModelPreviewData previewData)
        {
            // Filters on visibility only, so inactive elements also get their number.
            Parallel.ForEach(model.elems.Where(element => element.is_visible), element =>
            {
                ElementRenderer.DrawNiiNumber(element, renderArgs, previewData);
            });
        }

        /// <summary>
        /// renderArgs is not used. Each polyline is drawn in its paired colour at the given
        /// thickness, in parallel.
        /// </summary>
        public static void DisplayElement1DValuesColored(IEnumerable<(PolyLine3, Color)> ColoredBeamAxes, int lineThickness, RenderArg renderArgs, IModelPreviewData previewData)
        {
            Parallel.ForEach(
                    ColoredBeamAxes,
                    ColoredBeamAxis => { previewData.AddPolyline(ColoredBeamAxis.Item1.Points, ColoredBeamAxis.Item2, lineThickness); }
                    );
        }
    }
}
