/*
 * Turns solved model results into display geometry and legends: beam cross-section forces,
 * deformed shapes, shell principal vectors, colored shell and beam meshes, colored element axes
 * and support reactions. Most methods follow one pattern. They build a visitor from the model, its
 * display settings in model.dp and a state selector, call VisitElements, then read meshes, curves,
 * colors and legend tags through result or Result, appending geometry to lists the caller
 * supplies. Reactions take two steps: CollectStateResultsAtSupports gathers per-selector force and
 * moment vectors for visible supports, then GetReactionsColorRange turns them into a value range
 * and a ColorRange for the legend.
 */
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Nodes;
using Quadaria.Results;
using Quadaria.Supports;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using static Quadaria.Elements.BuilderElementStraightLine;


namespace Quadaria.Models
{
    public static partial class ModelResult
    {
        public static void CollectCrossSectionForcesOnElements1D(
          Model model,
          List<Geometry.IMesh> meshes,
          List<Geometry.PolyLine3> curves)
        {
            // Nothing is computed unless at least one entry in CrossSectionForcesToDisplay is
            // true; in that case the caller's lists are left untouched.
            if (!model.dp.beam.CrossSectionForcesToDisplay.Contains<bool>(true))
                return;
            // One visitor pass runs per selector returned by splitToMinMaxSelector, and every pass
            // appends to the same meshes and curves lists, so results from all selectors
            // accumulate rather than replace each other.
            foreach (IStateElement1DSelector elementSelector in
              model.dp.StateSelectorSet.StateElement1DSelector.splitToMinMaxSelector())
            {
                // A None selector is skipped, so no visitor is built or run for it.
                if (!(elementSelector is StateElement1DSelectorNone))
                {
                    BeamsCrossSectionForcesVisitor crossSectionForcesVisitor =
                      new BeamsCrossSectionForcesVisitor(model, elementSelector);
                    crossSectionForcesVisitor.VisitElements((List<string>)null);
                    IList<Geometry.IMesh> meshesOut;
                    IList<Geometry.PolyLine3> curvesOut;
                    crossSectionForcesVisitor.Result(out meshesOut, out curvesOut);
                    // AddRange keeps the geometry already added by earlier selectors and by the
                    // caller.
                    meshes.AddRange(meshesOut);
                    curves.AddRange(curvesOut);
                }
            }
        }

        /// <summary>
        /// Appends displaced 1D geometry to curves and meshes and returns the visitor's maxResDisp.
        /// When a node load case is selected and displacements are ready, it also builds two
        /// clones. deformedModel has its node positions moved to the displaced positions.
        /// updatedModel keeps its node positions but carries the displaced position in pos_disp.
        /// Otherwise both outputs are the input model itself, so callers must not assume they
        /// received copies.
        /// </summary>
        public static double CollectDeformedGeometry(
          Model model,
          List<Geometry.PolyLine3> curves,
          List<Geometry.IMesh> meshes,
          out Model deformedModel,
          out Model updatedModel)
        {
            // The displaced geometry is collected on every call, before and apart from the branch
            // below.
            ElementDisplacedGeometryVisitorParallel displacedGeometryVisitor = new ElementDisplacedGeometryVisitorParallel(model, model.dp.StateSelectorSet, 0);
            displacedGeometryVisitor.VisitElements((List<string>)null);
            IReadOnlyList<Geometry.Point3> pointsOut;
            displacedGeometryVisitor.result(curves, meshes, out pointsOut);
            StateSelectorSet stateSelectorSet = model.dp.StateSelectorSet;
            // Clones are built only when a selector set exists, its node selector holds a load
            // case index and displacement results are ready; a null selector set goes to the else
            // branch instead of throwing.
            if ((stateSelectorSet != null ? (stateSelectorSet.StateNodeSelector.febLoadCaseIndex.HasValue ? 1 : 0) : 0) != 0 && model.displacementsReady())
            {
                updatedModel = model.Clone();
                deformedModel = model.Clone();
                // deformedModel.febmodel is replaced with the result of deepclone before
                // updatePosition runs on it, and model.febmodel is passed to updatePosition only
                // as the source.
                deformedModel.febmodel = (feb.Model)deformedModel.febmodel.deepclone();
                // Setting swigCMemOwn makes the SWIG proxy own the native object it wraps, so that
                // object is released together with the proxy.
                deformedModel.febmodel.swigCMemOwn = true;
                // The new positions come from the source model's results for the selected load
                // case, with dp.basic.DisplacementScale and the display projector passed along.
                if (model.dp.StateSelectorSet.StateNodeSelector.febLoadCaseIndex.HasValue)
                    deformedModel.febmodel.updatePosition(model.febmodel, model.dp.basic.DisplacementScale, model.dp.basic.dispProjector.febProjector, model.dp.StateSelectorSet.StateNodeSelector.febLoadCaseIndex.Value);
                // Each clone gets its own list, so replacing entries by index below leaves
                // model.nodes holding its original Node references.
                deformedModel.nodes = new List<Node>(model.nodes);
                updatedModel.nodes = new List<Node>(model.nodes);
                List<Node> deformedNodes = deformedModel.nodes;
                List<Node> updatedNodes = updatedModel.nodes;
                feb.Model deformedfebModel = deformedModel.febmodel;
                // Each iteration reads native node i and writes only slot i of the two lists, so
                // iterations touch separate slots. The loop relies on native node i matching index
                // i in the nodes list.
                Parallel.For(0, deformedModel.nodes.Count, (i =>
                {
                    feb.Vec3d pos = deformedfebModel.node(i).pos();
                    Node node = deformedNodes[i];
                    // The entry is replaced with a new Node built from the old one before its
                    // position is set, instead of editing the Node object that model.nodes still
                    // references.
                    deformedNodes[i] = new Node(node);
                    deformedNodes[i].pos.X = pos.x();
                    deformedNodes[i].pos.Y = pos.y();
                    deformedNodes[i].pos.Z = pos.z();
                    // In the deformed model, pos and pos_disp both hold the displaced position.
                    deformedNodes[i].pos_disp = deformedNodes[i].pos;
                    // updatedModel nodes keep their own pos and get only pos_disp set to the
                    // displaced position, so that model carries both the undeformed geometry and
                    // its displaced counterpart.
                    updatedNodes[i] = new Node(updatedNodes[i])
                    {
                        pos_disp = deformedNodes[i].pos
                    };
                }));
                // The node tree is rebuilt after the positions change, so node lookups on
                // deformedModel use the displaced coordinates.
                deformedModel.CreateNodeKdTree();
            }
            else
            {
                // Both outputs alias the input model here, so changing either one changes model.
                deformedModel = model;
                updatedModel = model;
            }
            // Returned in both branches, including when no clones were made.
            return displacedGeometryVisitor.maxResDisp;
        }

        /// <summary>
        /// Computes principal resultant vectors for shells only at the given element indices,
        /// calling Accept on each element instead of VisitElements. Without displacement results,
        /// all five outputs are new empty lists.
        /// </summary>
        public static void CollectPrincResultants(
          Model model,
          LoadCase lcSuperImp,
          int layerInd,
          IList<int> elementIndices,
          out IList<Geometry.Point3> origins,
          out IList<Geometry.Vector3> vec1S,
          out IList<Geometry.Vector3> vec2S,
          out IList<double> val1S,
          out IList<double> val2S,
          feb.SurfaceResultTag resTag)
        {
            if (!model.displacementsReady())
            {
                origins = new List<Geometry.Point3>();
                vec1S = new List<Geometry.Vector3>();
                vec2S = new List<Geometry.Vector3>();
                val1S = new List<double>();
                val2S = new List<double>();
            }
            else
            {
                ShellsPrincipalResultantsVectors resultantsVectors = new ShellsPrincipalResultantsVectors(model, lcSuperImp, layerInd, resTag);
                // Each index refers to a position in model.elems and must be in range; a repeated
                // index calls Accept on the same element again.
                foreach (int elementInd in elementIndices)
                    model.elems[elementInd].Accept(resultantsVectors);
                resultantsVectors.result(out origins, out vec1S, out vec2S, out val1S, out val2S);
            }
        }

        /// <summary>
        /// Returns principal strain vectors when epsPrinc is set, otherwise principal stress
        /// vectors when sigPrinc is set; if both are true, epsPrinc wins. If neither flag is set,
        /// or displacements are not ready, the visitor stays null and five empty lists are
        /// returned.
        /// </summary>
        public static void CollectPrincStress(
          Model model,
          LoadCase lcSuperImp,
          int layerInd,
          out IList<Geometry.Point3> origins,
          out IList<Geometry.Vector3> firstPrincipalVector,
          out IList<Geometry.Vector3> secondPrincipalVector,
          out IList<double> firstPrincipalValues,
          out IList<double> secondPrincipalValues,
          double layerPos,
          bool epsPrinc,
          bool sigPrinc)
        {
            ShellsPrincipalSigEpsVectors principalSigEpsVectors = null;
            if (model.displacementsReady())
            {
                if (epsPrinc)
                    principalSigEpsVectors = new ShellsPrincipalSigEpsVectors(model, lcSuperImp, layerInd, feb.SurfaceResultTag.epsPrinc, layerPos);
                else if (sigPrinc)
                    principalSigEpsVectors = new ShellsPrincipalSigEpsVectors(model, lcSuperImp, layerInd, feb.SurfaceResultTag.sigPrinc, layerPos);
            }
            if (principalSigEpsVectors == null)
            {
                origins = new List<Geometry.Point3>();
                firstPrincipalVector = new List<Geometry.Vector3>();
                secondPrincipalVector = new List<Geometry.Vector3>();
                firstPrincipalValues = new List<double>();
                secondPrincipalValues = new List<double>();
            }
            else
            {
                // Unlike CollectPrincResultants, this visits through VisitElements and not through
                // a list of element indices from the caller.
                principalSigEpsVectors.VisitElements((List<string>)null);
                principalSigEpsVectors.result(out origins, out firstPrincipalVector, out secondPrincipalVector, out firstPrincipalValues, out secondPrincipalValues);
            }
        }


        /// <summary>
        /// Returns the per-selector force and moment vectors and the visible supports, and fills
        /// legend tags and colors for the reactions. The legend outputs point at the lists created
        /// below before any early return, so they are empty, not null, when reactions are hidden or
        /// no color range can be built.
        /// </summary>
        public static void CollectReactionsAtSupports(Model model,
            out IList<IList<Vector3>> stateForceResults,
            out IList<IList<Vector3>> stateMomentResults,
            out IEnumerable<Color> legendColorsOut,
            out IEnumerable<string> legendTagsOut,
            out IEnumerable<Support> visibleSupportsOut)
        {
            List<Color> legendColors = new List<Color>();
            List<string> legendTags = new List<string>();
            legendColorsOut = legendColors;
            legendTagsOut = legendTags;
            IList<Support> visibleSupports;
            // The results are gathered before the DisplayReactions check, so callers get them even
            // when no reaction legend is made.
            CollectStateResultsAtSupports(model, out stateForceResults, out stateMomentResults, out visibleSupports);
            visibleSupportsOut = visibleSupports;
            if (model.dp.reaction == null || !model.dp.reaction.DisplayReactions)
                return;
            double resultsMin;
            double resultsMax;
            bool hasForces;
            bool hasMoments;
            IList<Color> plotColors;
            ColorRange colorRange;
            GetReactionsColorRange(model, stateForceResults, stateMomentResults,
                out resultsMin, out resultsMax, out hasForces, out hasMoments,
                out plotColors, out colorRange);
            // GetReactionsColorRange leaves both null when it exits early, for instance when there
            // are no state results or when neither positive nor negative values are to be shown;
            // the legend then stays empty.
            if (plotColors == null || colorRange == null)
                return;
            ReactionDisplay collectedReactions = model.dp.reaction;
            // The number of legend steps comes from the ini file and defaults to 20; the ranges
            // below ask for numColors + 1 values.
            int numColors = IniConfigData.IniConfig["legend_num_colors"].Like<int>(20);
            // The default format right-aligns the value in nine characters with two decimals, so
            // 3.14159 becomes "     3.14".
            string legendResNumberFmt = Quadaria.Utilities.IniConfigData.IniConfig["legend_reaction_number_fmt"].AsFormat("{0,9:0.00}");

            UnitConversion uForce = UnitsConversionFactory.Conv().ReactionForce();
            UnitConversion uMom = UnitsConversionFactory.Conv().ReactionMoment();

            IList<double> reducedValues;
            // The legend range follows the sign filter. Positive-only spans 0 to resultsMax,
            // negative-only spans resultsMin to 0, and otherwise the full range is used via
            // RangeIncludingZero. With min -5, max 10 and positive-only, the interval is 0 to 10.
            if (collectedReactions.DisplayPositiveValues && !collectedReactions.DisplayNegativeValues)
                reducedValues = (new Interval3(0, resultsMax)).Range(numColors + 1);
            else if (!collectedReactions.DisplayPositiveValues && collectedReactions.DisplayNegativeValues)
                reducedValues = (new Interval3(resultsMin, 0)).Range(numColors + 1);
            else
                reducedValues = (new Interval3(resultsMin, resultsMax)).RangeIncludingZero(numColors + 1);

            // The unit label names only the kinds on display: the force unit, the moment unit, or
            // both joined by a slash.
            List<string> units = new List<string>();
            if (hasForces)
                units.Add(uForce.unitB);
            if (hasMoments)
                units.Add(uMom.unitB);

            string commonUnitsStr = string.Join("/", units);

            // Legend layout: a header tag paired with the first plot color, one tag per range
            // value colored by colorRange.ColorAt, then the last plot color with an empty tag.
            // Tags and colors therefore stay equal in count.
            legendTags.Add("Reactions " + commonUnitsStr);
            legendColors.Add(plotColors[0]);
            foreach (double d in reducedValues)
            {
                legendTags.Add(String.Empty + String.Format(legendResNumberFmt, d));
                legendColors.Add(colorRange.ColorAt(d));
            }
            legendColors.Add(plotColors[plotColors.Count - 1]);
            legendTags.Add(String.Empty);
        }

        /// <summary>
        /// Keeps only supports whose node is visible. For each selector from splitToMinMaxSelector,
        /// it gets every visible support's local force and moment in parallel. Each output list
        /// holds one inner list per selector, aligned by position with visibleSupports. With no
        /// visible supports, the outer lists are returned empty.
        /// </summary>
        public static void CollectStateResultsAtSupports(Model model,
            out IList<IList<Vector3>> stateForceResults,
            out IList<IList<Vector3>> stateMomentResults,
            out IList<Support> visibleSupports)
        {
            stateForceResults = new List<IList<Vector3>>();
            stateMomentResults = new List<IList<Vector3>>();
            visibleSupports = new List<Support>(model.supports.Count);
            foreach (var support in model.supports)
            {
                // support.node_ind must be a valid index into model.nodes.
                if (model.nodes[support.node_ind].is_visible)
                    visibleSupports.Add(support);
            }

            if (visibleSupports == null || visibleSupports.Count == 0)
                return;

            List<IStateSupport0DSelector> stateSupport0DSelectors =
                model.dp.StateSelectorSet.StateSupport0DSelector.splitToMinMaxSelector();
            IList<Support> visibleSupps = visibleSupports;
            int numVisibleSupports = visibleSupps.Count();

            // The conversions are fetched once, outside the loops, and toUnit is then applied to
            // each vector.
            UnitConversion pointLoad = UnitsConversionFactory.Conv().ReactionForce();
            UnitConversion pointMoment = UnitsConversionFactory.Conv().ReactionMoment();

            foreach (var selector in stateSupport0DSelectors)
            {
                // Fresh arrays are made for each selector, and each parallel iteration writes only
                // its own index, so results end up in support order whatever the thread
                // scheduling.
                Vector3[] forces = new Vector3[numVisibleSupports];
                Vector3[] moments = new Vector3[numVisibleSupports];
                Parallel.For(0, numVisibleSupports, ind =>
                {
                    Support support = visibleSupps[ind];
                    LoadCase lc;
                    int lcInd;
                    IStateSupport0D state =
                        selector.GetState(support, model, out lc, out lcInd);
                    // Vectors are stored in display units, and GetReactionsColorRange and the
                    // legend values work in those same units.
                    forces[ind] = pointLoad.toUnit(state.GetLocalForce(out lcInd));
                    moments[ind] = pointMoment.toUnit(state.GetLocalMoment(out lcInd));
                });
                // ToList turns the filled array into this selector's entry, at the same position
                // as the selector in stateSupport0DSelectors.
                stateForceResults.Add(forces.ToList());
                stateMomentResults.Add(moments.ToList());
            }
        }

        /// <summary>
        /// Appends cross-section meshes of 1D elements to meshes, running one
        /// BeamsCroSecVisitorParallel per selector from splitToMinMaxSelector; nothing already in
        /// the list is removed.
        /// </summary>
        public static void DrawCrossSectionForElements1D(
          Model model,
          List<Geometry.IMesh> meshes)
        {
            foreach (IStateElement1DSelector elementSelector in
              model.dp.StateSelectorSet.StateElement1DSelector.splitToMinMaxSelector())
            {
                BeamsCroSecVisitorParallel visitorParallel = new BeamsCroSecVisitorParallel(model, elementSelector, 0, false);
                visitorParallel.VisitElements((List<string>)null);
                visitorParallel.Result(meshes);
            }
        }

        /// <summary>
        /// Colors 1D cross-sections by stress, with model.dp.basic.resRenderRange as limits. Meshes
        /// from each selector pass accumulate in coloredMeshes. legendTags and legendColors are
        /// reassigned on each pass, so the caller gets the legend of the last selector, or the
        /// empty lists set here if there are no selectors.
        /// </summary>
        public static void DrawColoredCrossSectionStressesBasedForElements1D(
          Model model,
          List<Geometry.IMesh> coloredMeshes,
          out IEnumerable<Color> legendColors,
          out IEnumerable<string> legendTags)
        {
            legendColors = new List<Color>();
            legendTags = new List<string>();
            foreach (IStateElement1DSelector elementSelector in
              model.dp.StateSelectorSet.StateElement1DSelector.splitToMinMaxSelector())
            {
                ResultsRenderLimits renderLimits = model.dp.basic.resRenderRange;
                Element1DColoredMeshResults coloredMeshResults = Element1DColoredMeshResults.ForStress(model, 0, elementSelector, renderLimits);
                coloredMeshResults.VisitElements((List<string>)null);
                coloredMeshResults.result(coloredMeshes, out legendTags, out legendColors);
            }
        }

        /// <summary>
        /// Same flow as the stress variant, with ForUtilization supplying the colored values; the
        /// legend outputs again come from the last pass.
        /// </summary>
        public static void DrawColoredCrossSectionUtilizationBasedForElements1D(
          Model model,
          List<Geometry.IMesh> coloredMeshes,
          out IEnumerable<Color> legendColors,
          out IEnumerable<string> legendTags)
        {
            legendColors = new List<Color>();
            legendTags = new List<string>();
            foreach (IStateElement1DSelector elementSelector in
              model.dp.StateSelectorSet.StateElement1DSelector.splitToMinMaxSelector())
            {
                ResultsRenderLimits renderLimits = model.dp.basic.resRenderRange;
                Element1DColoredMeshResults coloredMeshResults = Element1DColoredMeshResults.ForUtilization(model, 0, elementSelector, renderLimits);
                coloredMeshResults.VisitElements((List<string>)null);
                coloredMeshResults.result(coloredMeshes, out legendTags, out legendColors);
            }
        }

        /// <summary>
        /// Same pattern using BeamsResultantDispParallel; meshes accumulate across selectors and
        /// the last pass sets the legend.
        /// </summary>
        public static void DrawColoredCrossSectionDisplacementBasedForElements1D(
          Model model,
          List<Geometry.IMesh> coloredMeshes,
          out IEnumerable<Color> legendColors,
          out IEnumerable<string> legendTags)
        {
            legendColors = new List<Color>();
            legendTags = new List<string>();
            foreach (IStateElement1DSelector elementSelector in
              model.dp.StateSelectorSet.StateElement1DSelector.splitToMinMaxSelector())
            {
                ResultsRenderLimits renderLimits = model.dp.basic.resRenderRange;
                BeamsResultantDispParallel resultantDispParallel = new BeamsResultantDispParallel(model, elementSelector, 0, renderLimits);
                resultantDispParallel.VisitElements((List<string>)null);
                resultantDispParallel.result(coloredMeshes, out legendTags, out legendColors);
            }
        }

        /// <summary>
        /// Appends 2D cross-section boundary meshes, one pass per node selector; each visitor's tag
        /// and color outputs are discarded because this method returns no legend.
        /// </summary>
        public static void DrawCrossSectionForElements2D(
          Model model,
          StateSelectorSet StateSelectorSet,
          int layerInd,
          List<Geometry.IMesh> meshes)
        {
            foreach (IStateNodeSelector selectors in StateSelectorSet.StateNodeSelector.splitToMinMaxSelector())
            {
                ShellsCroSecBoundariesColored boundariesColored =
                  new ShellsCroSecBoundariesColored(model, layerInd, selectors, false);
                boundariesColored.VisitElements((List<string>)null);
                IEnumerable<string> tagsOut;
                IEnumerable<Color> colorsOut;
                boundariesColored.result(meshes, out tagsOut, out colorsOut);
            }
        }

        /// <summary>
        /// Thickness-colored 2D cross-sections, one pass per node selector with layerInd passed to
        /// each visitor; meshes accumulate and the legend comes from the last pass.
        /// </summary>
        public static void DrawColoredCrossSectionThicknessBasedForElements2D(
          Model model,
          StateSelectorSet StateSelectorSet,
          int layerInd,
          List<Geometry.IMesh> coloredMeshes,
          out IEnumerable<Color> legendColors,
          out IEnumerable<string> legendTags)
        {
            legendColors = new List<Color>();
            legendTags = new List<string>();
            foreach (IStateNodeSelector selector in StateSelectorSet.StateNodeSelector.splitToMinMaxSelector())
            {
                ResultsRenderLimits renderLimits = model.dp.basic.resRenderRange;
                ShellsCroSecThicknessColored croSecThicknessColored = new ShellsCroSecThicknessColored(model, selector, layerInd, renderLimits);
                croSecThicknessColored.VisitElements((List<string>)null);
                croSecThicknessColored.result(coloredMeshes, out legendTags, out legendColors);
            }
        }

        /// <summary>
        /// Unlike the selector loops above, the whole StateSelectorSet goes to a single visitor, so
        /// one pass produces all meshes and the legend.
        /// </summary>
        public static void DrawDisplacementBasedColoredElements2D(
          Model model,
          StateSelectorSet StateSelectorSet,
          int layerInd,
          List<Geometry.IMesh> coloredMeshes,
          out IEnumerable<Color> legendColors,
          out IEnumerable<string> legendTags)
        {
            ResultsRenderLimits renderLimits = model.dp.basic.resRenderRange;
            ShellsResultantDisp shellsResultantDisp = new ShellsResultantDisp(model, StateSelectorSet, layerInd, renderLimits);
            shellsResultantDisp.VisitElements((List<string>)null);
            shellsResultantDisp.result(coloredMeshes, out legendTags, out legendColors);
        }

        /// <summary>
        /// A single ShellsUtilisationTopAndBottomLayer pass colors 2D elements for the given layer
        /// index; the legend comes straight from that pass.
        /// </summary>
        public static void DrawUtilizationBasedColoredElements2D(
          Model model,
          StateSelectorSet stateSelectorSet,
          int layerInd,
          List<Geometry.IMesh> coloredMeshes,
          out IEnumerable<Color> legendColors,
          out IEnumerable<string> legendTags)
        {
            ResultsRenderLimits renderLimits = model.dp.basic.resRenderRange;
            ShellsUtilisationTopAndBottomLayer topAndBottomLayer = new ShellsUtilisationTopAndBottomLayer(model, stateSelectorSet, layerInd, renderLimits);
            topAndBottomLayer.VisitElements((List<string>)null);
            topAndBottomLayer.result(coloredMeshes, out legendTags, out legendColors);
        }

        /// <summary>
        /// The three stress-colored 2D methods differ only in the Element2DResultOption placed in
        /// the results position: SigVSigned here, Sig2 and Sig1 below. Each reads
        /// model.dp.shell.fiberPosition when it is called.
        /// </summary>
        public static void DrawVonMisesBasedColoredElements2D(
          Model model,
          StateSelectorSet stateSelectorSet,
          int layerInd,
          List<Geometry.IMesh> coloredMeshes,
          out IEnumerable<Color> legendColors,
          out IEnumerable<string> legendTags)
        {
            ResultsRenderLimits renderLimits = model.dp.basic.resRenderRange;
            double fiberPosition = model.dp.shell.fiberPosition;
            StateElement2DResultsPosition resultsPosition =
              new StateElement2DResultsPosition(Element2DResultOption.SigVSigned, layerInd, fiberPosition);
            ShellsPrincipalSigMesh principalSigMesh = new ShellsPrincipalSigMesh(model,
              stateSelectorSet, resultsPosition, renderLimits);
            principalSigMesh.VisitElements((List<string>)null);
            principalSigMesh.result(coloredMeshes, out legendTags, out legendColors);
        }

        /// <summary>
        /// Sig2 variant of the same flow as the method above.
        /// </summary>
        public static void DrawMinPrincipalStressBasedColoredElements2D(
          Model model,
          StateSelectorSet stateSelectorSet,
          int layerInd,
          List<Geometry.IMesh> coloredMeshes,
          out IEnumerable<Color> legendColors,
          out IEnumerable<string> legendTags)
        {
            ResultsRenderLimits renderLimits = model.dp.basic.resRenderRange;
            double fiberPosition = model.dp.shell.fiberPosition;
            StateElement2DResultsPosition resultsPosition =
              new StateElement2DResultsPosition(Element2DResultOption.Sig2, layerInd, fiberPosition);
            ShellsPrincipalSigMesh principalSigMesh = new ShellsPrincipalSigMesh(model,
              stateSelectorSet, resultsPosition, renderLimits);
            principalSigMesh.VisitElements((List<string>)null);
            principalSigMesh.result(coloredMeshes, out legendTags, out legendColors);
        }

        /// <summary>
        /// Sig1 variant of the same flow.
        /// </summary>
        public static void DrawMaxPrincipalStressBasedColoredElements2D(
          Model model,
          StateSelectorSet stateSelectorSet,
          int layerInd,
          List<Geometry.IMesh> coloredMeshes,
          out IEnumerable<Color> legendColors,
          out IEnumerable<string> legendTags)
        {
            ResultsRenderLimits renderLimits = model.dp.basic.resRenderRange;
            double fiberPosition = model.dp.shell.fiberPosition;
            StateElement2DResultsPosition resultsPosition =
              new StateElement2DResultsPosition(Element2DResultOption.Sig1, layerInd, fiberPosition);
            ShellsPrincipalSigMesh principalSigMesh = new ShellsPrincipalSigMesh(model,
              stateSelectorSet, resultsPosition, renderLimits);
            principalSigMesh.VisitElements((List<string>)null);
            principalSigMesh.result(coloredMeshes, out legendTags, out legendColors);
        }

        /// <summary>
        /// Shared path for every colored-axis method. It colors each 1D element found in
        /// element1DValues by its value and returns the legend built for those values. Callers have
        /// already multiplied values into display units, and the legend scale is 1.0.
        /// </summary>
        static void DrawColoredAxis_ValueElement1D(
            Model model,
            StateSelectorSet stateSelectorSet,
            Dictionary<ModelElement, double> element1DValues,
            string legendHeader,
            string legendColorSchemeName,
            string legendNumberFmt,
            out IEnumerable<(PolyLine3 elementGeom, Color color)> element1DColors,
            out IEnumerable<Color> legendColors,
            out IEnumerable<string> legendTags,
            bool centerColorRangeOnZero = true)
        {
            ResultsRenderLimits renderLimits = model.dp.basic.resRenderRange;
            // legendNumberFmt is an ini key, not a format string. If that key is unset, the
            // default "{0,9:0.00e+00}" applies and prints 1234.5 as " 1.23e+03".
            // centerColorRangeOnZero is passed straight to the legend, and the utilization callers
            // set it to false.
            ResultsLegend colorLegend =
                new ResultsLegend(model, renderLimits, 1.0, legendHeader,
                    IniConfigData.IniConfig[legendNumberFmt].AsFormat("{0,9:0.00e+00}"),
                    centerColorRangeOnZero)
                { ColorSchemeName = legendColorSchemeName };
            ElementValuesColoredParallel valuesColoredVisitor =
                new ElementValuesColoredParallel(model, stateSelectorSet, element1DValues, colorLegend, 0);
            valuesColoredVisitor.VisitElements((List<string>)null);
            // Only the pairs of element geometry and color are kept; the second output is
            // discarded.
            valuesColoredVisitor.result(out element1DColors, out _);
            // Legend colors and tags are read from colorLegend after the visitor has run with it.
            legendColors = colorLegend.Colors;
            legendTags = colorLegend.Tags;
        }

        /// <summary>
        /// Colors straight-line elements by buckling length about Y in display length units. Only
        /// elements that are active, visible and canBuckle get an entry in the value dictionary.
        /// </summary>
        public static void DrawColoredAxis_BucklingLengthYElement1D(Model model, StateSelectorSet stateSelectorSet, out IEnumerable<(PolyLine3, Color)> element1DColors, out IEnumerable<Color> legendColors, out IEnumerable<string> legendTags)
        {
            UnitConversion uLength = UnitsConversionFactory.Conv().m();
            // The unit conversion is reduced to one factor, toUnit(1.0), which is then multiplied
            // into every length.
            double lengthFactor = uLength.toUnit(1.0);
            BucklingDir bklDir = BucklingDir.bklY;
            // ToDictionary keys by element, so each element appears at most once; a repeated key
            // would make it throw.
            Dictionary<ModelElement, double> bucklingLengthY = model.elems
                .OfType<ModelElementStraightLine>()
                .Where(i => i.IsActive && i.is_visible)
                .Where(i => i.canBuckle)
                .ToDictionary(i => (ModelElement)i, i => i.buckling_length(bklDir) * lengthFactor);
            DrawColoredAxis_ValueElement1D(model, stateSelectorSet, bucklingLengthY, 
                "BklLenY" + uLength.unitB, 
                "legend_colors", "legend_bkl_length_number_fmt", 
                out element1DColors, out legendColors, out legendTags);
        }

        /// <summary>
        /// Same as the Y variant, with BucklingDir.bklZ and header BklLenZ.
        /// </summary>
        public static void DrawColoredAxis_BucklingLengthZElement1D(Model model, StateSelectorSet stateSelectorSet, out IEnumerable<(PolyLine3, Color)> element1DColors, out IEnumerable<Color> legendColors, out IEnumerable<string> legendTags)
        {
            UnitConversion uLength = UnitsConversionFactory.Conv().m();
            double lengthFactor = uLength.toUnit(1.0);
            BucklingDir bklDir = BucklingDir.bklZ;
            Dictionary<ModelElement, double> bucklingLengthZ = model.elems
                .OfType<ModelElementStraightLine>()
                .Where(i => i.IsActive && i.is_visible)
                .Where(i => i.canBuckle)
                .ToDictionary(i => (ModelElement)i, i => i.buckling_length(bklDir) * lengthFactor);
            DrawColoredAxis_ValueElement1D(model, stateSelectorSet, bucklingLengthZ,
                "BklLenZ" + uLength.unitB,
                "legend_colors", "legend_bkl_length_number_fmt",
                out element1DColors, out legendColors, out legendTags);
        }

        /// <summary>
        /// Same as the Y variant, with BucklingDir.bklLT and header BklLenLT.
        /// </summary>
        public static void DrawColoredAxis_BucklingLengthLtElement1D(Model model, StateSelectorSet stateSelectorSet, out IEnumerable<(PolyLine3, Color)> element1DColors, out IEnumerable<Color> legendColors, out IEnumerable<string> legendTags)
        {
            UnitConversion uLength = UnitsConversionFactory.Conv().m();
            double lengthFactor = uLength.toUnit(1.0);
            BucklingDir bklDir = BucklingDir.bklLT;
            Dictionary<ModelElement, double> bucklingLengthLt = model.elems
                .OfType<ModelElementStraightLine>()
                .Where(i => i.IsActive && i.is_visible)
                .Where(i => i.canBuckle)
                .ToDictionary(i => (ModelElement)i, i => i.buckling_length(bklDir) * lengthFactor);
            DrawColoredAxis_ValueElement1D(model, stateSelectorSet, bucklingLengthLt,
                "BklLenLT" + uLength.unitB,
                "legend_colors", "legend_bkl_length_number_fmt",
                out element1DColors, out legendColors, out legendTags);
        }

        /// <summary>
        /// Colors active, visible ModelTruss elements by nII scaled into point-load units; unlike
        /// the buckling-length methods, there is no canBuckle filter.
        /// </summary>
        public static void DrawColoredAxis_NIIElement1D(Model model, StateSelectorSet stateSelectorSet, out IEnumerable<(PolyLine3, Color)> element1DColors, out IEnumerable<Color> legendColors, out IEnumerable<string> legendTags)
        {
            UnitConversion uForce = UnitsConversionFactory.Conv().PointLoad();
            double forceFactor = uForce.toUnit(1.0);
            Dictionary<ModelElement, double> element1DValues = model.elems
                .OfType<ModelTruss>()
                .Where(i => i.IsActive && i.is_visible)
                .ToDictionary(i => (ModelElement)i, i => i.nII * forceFactor);
            DrawColoredAxis_ValueElement1D(model, stateSelectorSet, element1DValues,
                "NII" + uForce.unitB,
                "legend_colors", "legend_nii_number_fmt",
                out element1DColors, out legendColors, out legendTags);
        }

        /// <summary>
        /// Runs the beam utilization check for the visible trusses with the EN1993 settings from
        /// model.dp.beam. Each element's list of items is reduced to one number with utilSelector
        /// and Max, and the axes are colored by that value, with a color range that is not centered
        /// on zero.
        /// </summary>
        static void DrawColoredAxis_UtilizationPropertiesElement1D(
            Model model,
            StateSelectorSet stateSelectorSet,
            Func<UtilizationResults_Item, double> utilSelector,
            string legendHeader,
            string legendColorSchemeName,
            string legendNumberFmt,
            out IEnumerable<(PolyLine3 elementGeom, Color color)> element1DColors,
            out IEnumerable<Color> legendColors,
            out IEnumerable<string> legendTags)
        {
            // Guids of active, visible trusses; ToHashSet drops duplicate guids before the list
            // goes to solve.
            var visIdxs = model.elems.OfType<ModelTruss>()
                .Where(i => i.IsActive && i.is_visible)
                .Select(i => i.BuilderElement().guid)
                .ToHashSet()
                .ToList();

            BeamDisplay beam_dp = model.dp.beam;

            List<List<UtilizationResults_Item>> utilization;
            // The code below pairs utilization[idx] with model.elems[elemIdxsList[idx]], so these
            // two outputs must line up index by index.
            Utilization_Beam.solve(model, new List<string>(), visIdxs, stateSelectorSet,
                beam_dp.EN1993_nSamples,
                beam_dp.EN1993_elasticDesign,
                beam_dp.EN1993_gammaM0,
                beam_dp.EN1993_gammaM1,
                beam_dp.EN1993_swayFrame, false,
                out utilization, out _, out _, out var elemIdxs);

            // Materialized once so that indexing by idx does not enumerate elemIdxs again. Max
            // needs every element's item list to be non-empty, and ToDictionary needs each element
            // index to appear only once.
            var elemIdxsList = elemIdxs.ToList();

            // convert utilizations to max values per displayed element
            Dictionary<ModelElement, double> element1DValues = Enumerable.Range(0, elemIdxsList.Count)
                .ToDictionary(
                idx => model.elems[elemIdxsList[idx]],
                idx => utilization[idx].Select(utilSelector).Max()
                );

            DrawColoredAxis_ValueElement1D(model, stateSelectorSet, element1DValues, legendHeader,
                legendColorSchemeName, legendNumberFmt,
                out element1DColors, out legendColors, out legendTags,
                centerColorRangeOnZero: false);
        }

        /// <summary>
        /// Utilization as a percentage: util 0.85 shows as 85.
        /// </summary>
        public static void DrawColoredAxis_Utilization_Element1D(Model model, StateSelectorSet stateSelectorSet, out IEnumerable<(PolyLine3, Color)> element1DColors, out IEnumerable<Color> legendColors, out IEnumerable<string> legendTags)
        {
            Func<UtilizationResults_Item, double> utilSelector = i => i.util * 100;
            string legendHeader = "Util[%]";
            DrawColoredAxis_UtilizationPropertiesElement1D(model, stateSelectorSet, utilSelector,
                legendHeader,
                "beam_utilization_legend_colors", "legend_beam_utilization_number_fmt",
                out element1DColors, out legendColors, out legendTags);
        }

        /// <summary>
        /// util_N component, times 100.
        /// </summary>
        public static void DrawColoredAxis_Utilization_N_Element1D(Model model, StateSelectorSet stateSelectorSet, out IEnumerable<(PolyLine3, Color)> element1DColors, out IEnumerable<Color> legendColors, out IEnumerable<string> legendTags)
        {
            Func<UtilizationResults_Item, double> utilSelector = i => i.util_N * 100;
            string legendHeader = "Util-N[%]";
            DrawColoredAxis_UtilizationPropertiesElement1D(model, stateSelectorSet, utilSelector,
                legendHeader,
                "beam_utilization_legend_colors", "legend_beam_utilization_number_fmt",
                out element1DColors, out legendColors, out legendTags);
        }

        /// <summary>
        /// util_Vy component, times 100.
        /// </summary>
        public static void DrawColoredAxis_Utilization_Vy_Element1D(Model model, StateSelectorSet stateSelectorSet, out IEnumerable<(PolyLine3, Color)> element1DColors, out IEnumerable<Color> legendColors, out IEnumerable<string> legendTags)
        {
            Func<UtilizationResults_Item, double> utilSelector = i => i.util_Vy * 100;
            string legendHeader = "Util-Vy[%]";
            DrawColoredAxis_UtilizationPropertiesElement1D(model, stateSelectorSet, utilSelector,
                legendHeader,
                "beam_utilization_legend_colors", "legend_beam_utilization_number_fmt",
                out element1DColors, out legendColors, out legendTags);
        }

        /// <summary>
        /// util_Vz component, times 100.
        /// </summary>
        public static void DrawColoredAxis_Utilization_Vz_Element1D(Model model, StateSelectorSet stateSelectorSet, out IEnumerable<(PolyLine3, Color)> element1DColors, out IEnumerable<Color> legendColors, out IEnumerable<string> legendTags)
        {
            Func<UtilizationResults_Item, double> utilSelector = i => i.util_Vz * 100;
            string legendHeader = "Util-Vz[%]";
            DrawColoredAxis_UtilizationPropertiesElement1D(model, stateSelectorSet, utilSelector,
                legendHeader,
                "beam_utilization_legend_colors", "legend_beam_utilization_number_fmt",
                out element1DColors, out legendColors, out legendTags);
        }

        /// <summary>
        /// util_Mt component, times 100.
        /// </summary>
        public static void DrawColoredAxis_Utilization_Mt_Element1D(Model model, StateSelectorSet stateSelectorSet, out IEnumerable<(PolyLine3, Color)> element1DColors, out IEnumerable<Color> legendColors, out IEnumerable<string> legendTags)
        {
            Func<UtilizationResults_Item, double> utilSelector = i => i.util_Mt * 100;
            string legendHeader = "Util-Mt[%]";
            DrawColoredAxis_UtilizationPropertiesElement1D(model, stateSelectorSet, utilSelector,
                legendHeader,
                "beam_utilization_legend_colors", "legend_beam_utilization_number_fmt",
                out element1DColors, out legendColors, out legendTags);
        }

        /// <summary>
        /// util_My component, times 100.
        /// </summary>
        public static void DrawColoredAxis_Utilization_My_Element1D(Model model, StateSelectorSet stateSelectorSet, out IEnumerable<(PolyLine3, Color)> element1DColors, out IEnumerable<Color> legendColors, out IEnumerable<string> legendTags)
        {
            Func<UtilizationResults_Item, double> utilSelector = i => i.util_My * 100;
            string legendHeader = "Util-My[%]";
            DrawColoredAxis_UtilizationPropertiesElement1D(model, stateSelectorSet, utilSelector,
                legendHeader,
                "beam_utilization_legend_colors", "legend_beam_utilization_number_fmt",
                out element1DColors, out legendColors, out legendTags);
        }

        /// <summary>
        /// util_Mz component, times 100.
        /// </summary>
        public static void DrawColoredAxis_Utilization_Mz_Element1D(Model model, StateSelectorSet stateSelectorSet, out IEnumerable<(PolyLine3, Color)> element1DColors, out IEnumerable<Color> legendColors, out IEnumerable<string> legendTags)
        {
            Func<UtilizationResults_Item, double> utilSelector = i => i.util_Mz * 100;
            string legendHeader = "Util-Mz[%]";
            DrawColoredAxis_UtilizationPropertiesElement1D(model, stateSelectorSet, utilSelector,
                legendHeader,
                "beam_utilization_legend_colors", "legend_beam_utilization_number_fmt",
                out element1DColors, out legendColors, out legendTags);
        }

        /// <summary>
        /// The outputs returned come from the final DrawColoredAxis_ValueElement1D call, which
        /// colors each visible truss by the index of its governing utilization item.
        /// </summary>
        public static void DrawColoredAxis_LcInd_Element1D(Model model, StateSelectorSet stateSelectorSet, out IEnumerable<(PolyLine3, Color)> element1DColors, out IEnumerable<Color> legendColors, out IEnumerable<string> legendTags)
        {
            Func<UtilizationResults_Item, double> lcIndSelector = i => i.ElemInd;
            string legendHeader = "Util-LcInd";
            DrawColoredAxis_UtilizationPropertiesElement1D(model, stateSelectorSet, lcIndSelector,
                legendHeader,
                "beam_utilization_legend_colors", "legend_load_case_index_number_fmt",
                out element1DColors, out legendColors, out legendTags);

            // Same visible-truss guid set and solve call as in
            // DrawColoredAxis_UtilizationPropertiesElement1D.
            var visIdxs = model.elems.OfType<ModelTruss>()
                .Where(i => i.IsActive && i.is_visible)
                .Select(i => i.BuilderElement().guid)
                .ToHashSet()
                .ToList();

            BeamDisplay beam_dp = model.dp.beam;

            List<List<UtilizationResults_Item>> utilization;
            Utilization_Beam.solve(model, new List<string>(), visIdxs, stateSelectorSet,
                beam_dp.EN1993_nSamples,
                beam_dp.EN1993_elasticDesign,
                beam_dp.EN1993_gammaM0,
                beam_dp.EN1993_gammaM1,
                beam_dp.EN1993_swayFrame, false,
                out utilization, out _, out _, out var elemIdxs);

            // IndexOfMaxUtilization returns the first index with the strictly greatest util. Ties
            // keep the earlier index, and a list whose values are all zero or below gives 0. For
            // utils 0.4, 0.9 and 0.9 the value is 1.
            var elemIdxsList = elemIdxs.ToList();

            // convert utilizations to the governing load case index per displayed element
            Dictionary<ModelElement, double> element1DValues = Enumerable.Range(0, elemIdxsList.Count)
                .ToDictionary(
                idx => model.elems[elemIdxsList[idx]],
                idx => (double)IndexOfMaxUtilization(utilization[idx])
                );

            // The index is cast to double to fit the shared dictionary type, and the range is not
            // centered on zero.
            DrawColoredAxis_ValueElement1D(model, stateSelectorSet, element1DValues, legendHeader,
                "beam_utilization_legend_colors", "legend_load_case_index_number_fmt",
                out element1DColors, out legendColors, out legendTags,
                centerColorRangeOnZero: false);
        }

        /// <summary>
        /// SigMax scaled into material stress units, with the unit label in the header.
        /// </summary>
        public static void DrawColoredAxis_SigMax_Element1D(Model model, StateSelectorSet stateSelectorSet, out IEnumerable<(PolyLine3, Color)> element1DColors, out IEnumerable<Color> legendColors, out IEnumerable<string> legendTags)
        {
            UnitConversion uSig = UnitsConversionFactory.Conv().MaterialStress();
            double sigFactor = uSig.toUnit(1.0);
            Func<UtilizationResults_Item, double> utilSelector = i => i.SigMax * sigFactor;
            string legendHeader = "Sig-Max" + uSig.unitB;
            DrawColoredAxis_UtilizationPropertiesElement1D(model, stateSelectorSet, utilSelector,
                legendHeader,
                "beam_stress_legend_colors", "legend_stress_number_fmt",
                out element1DColors, out legendColors, out legendTags);
        }

        /// <summary>
        /// Colors by SigMin in stress units, under the header Sig-Min.
        /// </summary>
        public static void DrawColoredAxis_TauMax_SigMin_Element1D(Model model, StateSelectorSet stateSelectorSet, out IEnumerable<(PolyLine3, Color)> element1DColors, out IEnumerable<Color> legendColors, out IEnumerable<string> legendTags)
        {
            UnitConversion uSig = UnitsConversionFactory.Conv().MaterialStress();
            double sigFactor = uSig.toUnit(1.0);
            Func<UtilizationResults_Item, double> utilSelector = i => i.SigMin * sigFactor;
            string legendHeader = "Sig-Min" + uSig.unitB;
            DrawColoredAxis_UtilizationPropertiesElement1D(model, stateSelectorSet, utilSelector,
                legendHeader,
                "beam_stress_legend_colors", "legend_stress_number_fmt",
                out element1DColors, out legendColors, out legendTags);
        }

        /// <summary>
        /// TauMax scaled into material stress units.
        /// </summary>
        public static void DrawColoredAxis_TauMax_Element1D(Model model, StateSelectorSet stateSelectorSet, out IEnumerable<(PolyLine3, Color)> element1DColors, out IEnumerable<Color> legendColors, out IEnumerable<string> legendTags)
        {
            UnitConversion uSig = UnitsConversionFactory.Conv().MaterialStress();
            double sigFactor = uSig.toUnit(1.0);
            Func<UtilizationResults_Item, double> utilSelector = i => i.TauMax * sigFactor;
            string legendHeader = "Tau-Max" + uSig.unitB;
            DrawColoredAxis_UtilizationPropertiesElement1D(model, stateSelectorSet, utilSelector,
                legendHeader,
                "beam_stress_legend_colors", "legend_stress_number_fmt",
                out element1DColors, out legendColors, out legendTags);
        }

        /// <summary>
        /// Colors straight-line element axes by each element's maximum displacement from a
        /// displacement visitor, and builds the legend from all the collected maxima.
        /// </summary>
        public static void DrawColoredAxis_Displacements_Element1D(Model model, StateSelectorSet stateSelectorSet, out IEnumerable<(PolyLine3, Color)> element1DColors, out IEnumerable<Color> legendColors, out IEnumerable<string> legendTags)
        {
            ElementDisplacedGeometryVisitorParallel visitor = new ElementDisplacedGeometryVisitorParallel(model, stateSelectorSet, 0);
            visitor.VisitElements((List<string>)null);
            
            var resCurves = new List<Quadaria.Geometry.PolyLine3>();
            var resSegments = new List<Quadaria.Geometry.IMesh>(); // not used here
            visitor.result(resCurves, resSegments, out _);

            ResultsRenderLimits renderLimits = model.dp.basic.resRenderRange;
            // The legend scale and its unit label both come from the cm conversion.
            double resScale = UnitsConversionFactory.Conv().cm().toUnit(1.0);
            ResultsLegend Legend =
                new ResultsLegend(model, renderLimits, resScale, "|Disp|" + UnitsConversionFactory.Conv().cm().unitB,
                    IniConfigData.IniConfig["legend_resdisp_number_fmt"].AsFormat("{0,9:0.00e+00}"))
                { ColorSchemeName = "resultant_disp_legend_colors" };
            // Every element's maximum is added to the legend before any ColorAt lookup runs.
            Legend.AddRange(visitor.maxDisps.Values);

            // This is a deferred LINQ query: it runs each time the caller enumerates
            // element1DColors, reading the visitor and legend captured here. Only active, visible
            // elements with an entry in maxDisps are included, and each one uses the first curve
            // stored for it in resCurves.
            element1DColors = model.elems.OfType<ModelElementStraightLine>().Where(i => i.IsActive && i.is_visible
                && visitor.maxDisps.ContainsKey(i))
                .Select(i => (visitor.resCurves[i][0], Legend.ColoredNumberRange.ColorAt(visitor.maxDisps[i])));
            legendColors = Legend.Colors;
            legendTags = Legend.Tags;
        }

        /// <summary>
        /// Scans the requested reaction components across all selectors and supports for the
        /// smallest and largest value, notes whether forces and moments are involved, and builds
        /// the reaction ColorRange. On an early return, plotColors and colorRange stay null.
        /// </summary>
        internal static void GetReactionsColorRange(
            Model model,
            IList<IList<Vector3>> stateForceResults,
            IList<IList<Vector3>> stateMomentResults,
            out double minValue,
            out double maxValue,
            out bool hasForces,
            out bool hasMoments,
            out IList<Color> plotColors,
            out ColorRange colorRange)
        {
            ReactionDisplay collectedReactions = model.dp.reaction;

             // Starting sentinels; the first component scanned replaces both.
             minValue = double.MaxValue;
             maxValue = double.MinValue;
             hasForces = false;
             hasMoments = false;
            plotColors = null;
            colorRange = null;

            foreach (ReactionForcesDisplay resultToDisplay in collectedReactions.ResultsToDisplay)
            {
                // Entries ordered before MxGlob count as forces. A force uses its enum value as
                // the vector component and a moment subtracts 3, so the index stays within 0 to 2
                // only if forces take the values 0 to 2 and moments 3 to 5.
                bool isForce = resultToDisplay < ReactionForcesDisplay.MxGlob;

                if (isForce)
                    hasForces = true;
                else
                    hasMoments = true;

                IList<IList<Vector3>> stateResults = isForce
                    ? stateForceResults
                    : stateMomentResults;
                // Empty results for the current kind, or both sign filters off, end the method
                // with null outputs; CollectReactionsAtSupports then builds no legend.
                if (stateResults.Count == 0 || (!collectedReactions.DisplayPositiveValues && !collectedReactions.DisplayNegativeValues))
                    return;
                int componentIndex = isForce ? (int)resultToDisplay : (int)resultToDisplay - 3;
                // Min and max run over the flattened vectors of every selector, so one range
                // covers all states. For example, component values 2 and -4 from one selector and
                // 7 from another give min -4 and max 7.
                double stateMin = stateResults
                    .SelectMany(array => array).Min(v => v[componentIndex]);
                minValue = stateMin < minValue ? stateMin : minValue;
                double stateMax = stateResults
                    .SelectMany(array => array).Max(v => v[componentIndex]);
                maxValue = stateMax > maxValue ? stateMax : maxValue;
            }

            // Centering defaults to true unless the ini setting says otherwise.
            bool centerColorRangeOnZero = IniConfigData.IniConfig["center_color_range_on_zero"].Like<bool>(true);

            plotColors = ColorRange.Colors(model, "reaction_legend_colors");

            // If ResultsToDisplay is empty, the loop never runs and the sentinels double.MaxValue
            // and double.MinValue reach the ColorRange unchanged.
            colorRange = new ColorRange(
                minValue,
                maxValue,
                centerColorRangeOnZero,
                plotColors,
                100
                );
        }

        /// <summary>
        /// Variant that takes the components to display as an argument and keeps forces and moments
        /// apart. Slot 0 of the min and max arrays is forces, slot 1 is moments, and
        /// resultRangePerReaction returns both intervals in that order. A slot with no requested
        /// component keeps its sentinels. Each requested kind needs at least one vector, because
        /// Min and Max throw on an empty sequence.
        /// </summary>
        internal static void GetReactionsColorRange(
            Model model,
            IList<IList<Vector3>> stateForceResults,
            IList<IList<Vector3>> stateMomentResults,
            IEnumerable<ReactionForcesDisplay> reactionsToDisplay,
            out IList<Interval3> resultRangePerReaction,
            out IList<Color> plotColors,
            out ColorRange colorRange)
        {
            (bool hasForces, bool hasMoment) hasSomeReactions = (false, false);

            double[] minVals = new double[2] { double.MaxValue, double.MaxValue };
            double[] maxVals = new double[2] { double.MinValue, double.MinValue };
            foreach (ReactionForcesDisplay resultToDisplay in reactionsToDisplay)
            {
                bool isForce = resultToDisplay < ReactionForcesDisplay.MxGlob;
                int min_max_ind = isForce ? 0 : 1;
                if (isForce)
                    hasSomeReactions.hasForces = true;
                else
                    hasSomeReactions.hasMoment = true;

                int reactCompInd = isForce ? (int)resultToDisplay : (int)resultToDisplay - 3;
                IList<IList<Vector3>> stateResults = isForce ? stateForceResults : stateMomentResults;
                double stateMin = stateResults.SelectMany(array => array).Min(v => v[reactCompInd]);
                double stateMax = stateResults.SelectMany(array => array).Max(v => v[reactCompInd]);

                minVals[min_max_ind] = Math.Min(minVals[min_max_ind], stateMin);
                maxVals[min_max_ind] = Math.Max(maxVals[min_max_ind], stateMax);
            }

            // There are always two intervals, forces first and moments second.
            resultRangePerReaction = Enumerable.Range(0, 2).Select(i => new Interval3(minVals[i], maxVals[i])).ToList();


            bool centerColorRangeOnZero = IniConfigData.IniConfig["center_color_range_on_zero"].Like<bool>(true);

            plotColors = ColorRange.Colors(model, "reaction_legend_colors");

            bool hasAllReactionResults = hasSomeReactions.hasForces && hasSomeReactions.hasMoment;
            // Color range bounds: when both kinds are present the overall extremes are used,
            // otherwise the force slot if forces were requested, else the moment slot. For
            // example, forces -3 to 8 and moments -10 to 2 give a range of -10 to 8.
            double minValue = hasAllReactionResults
                                    ? minVals.Min()
                                    : (hasSomeReactions.hasForces
                                        ? minVals[0]
                                        : minVals[1]) ;

            double maxValue = hasAllReactionResults
                                    ? maxVals.Max()
                                    : (hasSomeReactions.hasForces
                                    ? maxVals[0]
                                    : maxVals[1]);

            colorRange = new ColorRange(
                minValue,
                maxValue,
                centerColorRangeOnZero,
                plotColors,
                100
            );
        }
    }
}
