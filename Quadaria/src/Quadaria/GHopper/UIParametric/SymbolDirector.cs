/*
 * Builds Grasshopper preview geometry for a structural model: joint symbols at beam ends, load
 * arrows per selected load case, support symbols and support reaction arrows and moments. A caller
 * sets the four Show flags, then calls ConstructSymbols with a SymbolsBuilder and reads the
 * results through the Get properties. Each result is a list of lists, with one inner list per
 * symbol or group of symbols. The builder is kept in a field because every private create method
 * draws through it. Element loads go through a LoadRenderer that fills a nested GH_ModelPreview
 * subclass, whose collected lines are turned back into arrow symbols.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.Joints;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.PreviewData;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Supports;
using Quadaria.Utilities;

#endregion

namespace Quadaria.GHopper.UIParametric
{
    public class SymbolDirector
    {
        /// <summary>
        /// Source of the joints, elements, loads, supports, nodes and display settings; every
        /// create method reads it.
        /// </summary>
        private readonly Model model;
        private SymbolsBuilder symbolBuilder;

        private const double OffsetMoment = -0.5;

        private static readonly int PathGravity = 0;
        private static readonly int PathPload = 1;
        private static readonly int PathPloadMoment = 2;
        private static readonly int PathUnifromlyDload = 3;
        private static readonly int PathReactF = 0;
        private static readonly int PathReactM = 1;

        //Joints
        private List<List<IGH_GeometricGoo>> jointSymbols;

        //Loads
        private List<List<IGH_GeometricGoo>> loadSymbols;

        //Supports
        private List<List<IGH_GeometricGoo>> supportSymbols;

        //Reactions
        private List<List<IGH_GeometricGoo>> reactionsSymbols;

        /// <summary>
        /// Stores the model only; no symbols exist until ConstructSymbols runs.
        /// </summary>
        public SymbolDirector(Model amodel)
        {
            model = amodel;
        }

        /// <summary>
        /// Null until ConstructSymbols has run at least once, since the backing field has no
        /// initialiser.
        /// </summary>
        public List<List<IGH_GeometricGoo>> GetJoints => jointSymbols;

        public List<List<IGH_GeometricGoo>> GetLoads => loadSymbols;

        public List<List<IGH_GeometricGoo>> GetSupports => supportSymbols;

        public List<List<IGH_GeometricGoo>> GetReactions => reactionsSymbols;

        public bool ShowJoints { get; set; }

        public bool ShowLoads { get; set; }

        public bool ShowSupports { get; set; }

        public bool ShowReactions { get; set; }

        /// <summary>
        /// Rebuilds all four categories on each call.
        /// </summary>
        public void ConstructSymbols(SymbolsBuilder symbolBuilder)
        {
            // Every list is reset first, so a category whose flag is off returns an empty list
            // instead of the result of an earlier call.
            jointSymbols = new List<List<IGH_GeometricGoo>>();
            loadSymbols = new List<List<IGH_GeometricGoo>>();
            reactionsSymbols = new List<List<IGH_GeometricGoo>>();
            supportSymbols = new List<List<IGH_GeometricGoo>>();

            // Must be assigned before the create methods below run, because they read the field
            // rather than the parameter.
            this.symbolBuilder = symbolBuilder;

            if (ShowJoints) jointSymbols = createJointGeometry();
            if (ShowLoads) loadSymbols = createLoadGeometry();
            if (ShowReactions) reactionsSymbols = createReactionsGeometry();
            if (ShowSupports) supportSymbols = createSupportsGeometry();
        }

        /// <summary>
        /// Returns an empty list when the model has no joints, no beams or no finite-element model.
        /// </summary>
        private List<List<IGH_GeometricGoo>> createJointGeometry()
        {
            List<List<IGH_GeometricGoo>> res = new List<List<IGH_GeometricGoo>>();

            if (!model.joints.Any() || !model.elems.OfType<ModelBeam>().Any())
                return res;

            feb.Element feele1, feele2;
            if (model.febmodel is null)
                return res;

            LoadCase loadCase = null;
            int caseIndex = 0;

            // Only beam elements are visited here; the earlier beam check only proves at
            // least one beam exists.
            foreach (ModelBeam b in model.elems.OfType<ModelBeam>())
            {
                feele1 = model.febmodel?.element(b.fe_id);
                // Beams without a joint, hidden or inactive beams, and beams with no matching
                // finite-element element get no symbol.
                if ((b.joint is null) || !b.is_visible || !b.IsActive || (feele1 is null))
                    continue;

                feele2 = model.febmodel.element(b.fe_id);
                List<double> locations = new List<double>() { 0.0, feele2.characteristicLength() };
                int i = 0;
                // Each position produced for the beam's length gives one symbol, and i is the
                // index passed to joint.condition for that position.
                foreach (double x in Interval3.Create(0.0, b.elementLength(feele1)))
                {
                    // The state selector sets loadCase and caseIndex (out arguments) on each call.
                    CoordinateSystem3 cs = b.GetState1D(x, model, model.dp.StateSelectorSet.StateElement1DSelector, false, out loadCase, out caseIndex).DisplacedCoordinateSystem(true, model.dp.basic.DisplacementScale, model.dp.basic.dispProjector.febProjector);
                    // Release flags for this position, passed to the builder as they are.
                    bool[] conds = b.joint.condition(i).ToArray();

                    CoordinateSystem3 cs_t = cs;
                    // After the first position, X and Y are reversed and Z is kept. Negating two
                    // axes keeps the frame right-handed, so the symbol is drawn in a frame
                    // pointing the other way along the beam.
                    if (i != 0)
                        cs_t = new CoordinateSystem3(cs.Origin, -cs.X, -cs.Y, cs.Z);

                    res.Add(symbolBuilder.BuildJointSymbol(cs_t, conds));
                    i++;
                }
            }

            return res;
        }

        /// <summary>
        /// Repeats the whole pass for each load case the selector offers. A load that contributes
        /// to several selected cases is drawn once per case.
        /// </summary>
        private List<List<IGH_GeometricGoo>> createLoadGeometry()
        {
            List<List<IGH_GeometricGoo>> res = new List<List<IGH_GeometricGoo>>();

            UnitsConversionFactory conv = UnitsConversionFactory.Conv();

            IStateLoadCaseSelector stateLoadCaseSelector = model.dp.StateSelectorSet.StateLoadCaseSelector;

            foreach (LoadCase state in stateLoadCaseSelector.LoadCases)
            {
                // Maps each leaf load case name to its factor within this case. For example, in a
                // case built as 1.35 times case G, a load in G gets factor 1.35, and a load in no
                // contributing case is skipped below.
                Dictionary<string, double> factors = state.GetLoadLeafContributions(1.0).ToDictionary(i => i.Item1.Name, i => i.Item2);

                foreach (GravityLoad load in model.gravities.Values)
                {
                    if (!factors.ContainsKey(load.LcName))
                        continue;

                    // Zero-length gravity vectors produce no arrow.
                    if (load.force.Length <= 0)
                        continue;

                    double factor = factors[load.LcName];
                    // Here the factor scales the vector itself. A force of (0,0,-2) with factor
                    // 1.35 becomes (0,0,-2.7).
                    Vector3 resForce = load.force * factor;
                    // The arrow is placed at an offset from the origin along the scaled force.
                    // With LoadScale 0.5, (0,0,-2.7) gives location (0,0,-1.35).
                    Point3 location = new Point3(0, 0, 0) + resForce * symbolBuilder.LoadScale;

                    res.Add(symbolBuilder.BuildArrowSymbol(location, resForce, symbolBuilder.LoadScale));
                }

                foreach (PointLoad p in model.ploads)
                {
                    if (!factors.ContainsKey(p.LcName))
                        continue;

                    double factor = factors[p.LcName];

                    drawPointLoad(p, factor, stateLoadCaseSelector, res);
                }

                // A new preview collector is made for each load case, so element-load arrows of
                // one case are appended after that case's gravity and point-load symbols.
                PreviewData previewData = new PreviewData(symbolBuilder);
                LoadRenderer loadRenderer = new LoadRenderer(previewData);

                RenderSettings settings = new RenderSettings();

                // The load scale is set on a cloned display object, so element-load previews use
                // the builder's scale.
                ModelDisplay modelDisplay = (ModelDisplay)model.dp.Clone();
                modelDisplay.basic.LoadScale = symbolBuilder.LoadScale;
                RenderArg arg = new RenderArg(model, modelDisplay, settings, model.dp.StateSelectorSet);

                // Only visible, active elements contribute element loads.
                foreach (ModelElement element in model.elems.Where(element => element.is_visible && element.IsActive))
                    foreach (ElementLoad load in element.Elem_loads)
                    {
                        if (!factors.ContainsKey(load.LcName))
                            continue;

                        double factor = factors[load.LcName];

                        loadRenderer.AddPreviewData(load, factor, new Tuple<RenderArg, ModelElement>(arg, element));
                    }

                res.AddRange(previewData.Symbols());
            }

            return res;
        }

        /// <summary>
        /// Draws at the node's displaced position. Unlike gravity loads, the factor changes the
        /// symbol size (LoadScale times factor), not the direction vector.
        /// </summary>
        private void drawPointLoad(PointLoad load, double factor, IStateLoadCaseSelector stateLoadCaseSelector, List<List<IGH_GeometricGoo>> res)
        {
            UnitsConversionFactory conv = UnitsConversionFactory.Conv();

            Point3 position = model.nodes[load.node_ind].pos_disp;

            double size = symbolBuilder.LoadScale * factor;

            if (load.force.Length > 0)
            {
                // The force is multiplied by the display-unit conversion of one base unit, which
                // expresses it in display units.
                Vector3 dir = conv.PointLoad().toUnit(1) * load.force;
                // Loads given in node-local axes are turned into global axes before drawing.
                if (load.local)
                    dir = Node.localToGlobal(model, stateLoadCaseSelector, load.node_ind, dir);

                res.Add(symbolBuilder.BuildArrowSymbol(position, dir, size));
            }

            // Force and moment are checked separately, so one point load adds zero, one or two
            // symbols.
            if (load.moment.Length > 0)
            {
                Vector3 dir = conv.PointLoad().toUnit(1) * load.moment;
                if (load.local)
                    dir = Node.localToGlobal(model, stateLoadCaseSelector, load.node_ind, dir);

                res.Add(symbolBuilder.BuildMomentSymbol(position, dir, size));
            }
        }

        private void drawElementLoad(ElementLoad eload, ModelElement elem, double factor, IStateLoadCaseSelector stateLoadCaseSelector, List<List<IGH_GeometricGoo>> res)
        {
        }

        /// <summary>
        /// One symbol group per support, skipping null entries.
        /// </summary>
        private List<List<IGH_GeometricGoo>> createSupportsGeometry()
        {
            List<List<IGH_GeometricGoo>> res = new List<List<IGH_GeometricGoo>>();

            List<Support> supports = model.supports;

            foreach (Support sup in supports)
            {
                if (sup is null)
                    continue;

                res.Add(symbolBuilder.BuildSupportSymbol(model, sup));
            }

            return res;
        }

        /// <summary>
        /// For each support, reads its reaction state and draws each nonzero component as its own
        /// symbol.
        /// </summary>
        private List<List<IGH_GeometricGoo>> createReactionsGeometry()
        {
            List<List<IGH_GeometricGoo>> res = new List<List<IGH_GeometricGoo>>();
            UnitsConversionFactory unitsConversion = UnitsConversionFactory.Conv();

            UnitConversion unitFrc = unitsConversion.ReactionMoment();
            UnitConversion unitMsm = unitsConversion.ReactionForce();

            UnitConversion uFactor = unitsConversion.m();

            LoadCase loadCase = null;
            int caseIndex = 0;

            foreach (Support s in model.supports)
            {
                if (s is null)
                    continue;

                // As with joints, the state selector sets loadCase and caseIndex on each call.
                IStateSupport0D state = model.dp.StateSelectorSet.StateSupport0DSelector.GetState(s, model, out loadCase, out caseIndex);

                Point3 position = model.nodes[s.node_ind].pos_disp;
                // Reactions are drawn in the support's local axes when it has them, otherwise in
                // global X and Y, at the displaced node position.
                CoordinateSystem3 cs = s.hasLocalCoosys ? new CoordinateSystem3(position, s.local_coosys.XAxis, s.local_coosys.YAxis) : new CoordinateSystem3(position, Vector3.XAxis, Vector3.YAxis);

                Vector3 frc = unitMsm.toUnit(state.GetLocalForce(out caseIndex));
                Vector3 mss = unitFrc.toUnit(state.GetLocalMoment(out caseIndex));

                // Each nonzero component becomes a separate arrow along its own local axis. A
                // force of (0,5,-3) gives two arrows, one along local Y and one along local Z,
                // each turned into global axes.
                for (int i = 0; i < 3; i++)
                {
                    if (frc[i] == 0)
                        continue;

                    Vector3 dir = new Vector3(); dir[i] = frc[i];
                    res.Add(symbolBuilder.BuildArrowSymbol(cs.Origin, cs.LocalToGlobal(dir), symbolBuilder.ReactionScale)); 
                }
                double offsetMoment = uFactor.toBase(OffsetMoment);
                // Moments follow the same rule as forces, one moment symbol per nonzero component.
                for (int i = 0; i < 3; i++)
                {
                    if (mss[i] == 0)
                        continue;

                    Vector3 dir = new Vector3(); dir[i] = mss[i];
                    res.Add(symbolBuilder.BuildMomentSymbol(cs.Origin, cs.LocalToGlobal(dir), symbolBuilder.ReactionScale));
                }
            }

            return res;
        }

        #region Nested type: PreviewData

        /// <summary>
        /// Receives the lines that LoadRenderer adds to the inherited _arrows store, grouped by
        /// colour.
        /// </summary>
        private class PreviewData : GH_ModelPreview
        {
            private SymbolsBuilder symbolBuilder;

            public PreviewData(SymbolsBuilder symbolBuilder)
            {
                this.symbolBuilder = symbolBuilder;
            }

            /// <summary>
            /// Returns one inner list per colour. Each stored line becomes an arrow ending at its
            /// end point, pointing along its direction, at scale 1.0. The colour itself is not
            /// carried into the symbols.
            /// </summary>
            public List<List<IGH_GeometricGoo>> Symbols()
            {
                List<List<IGH_GeometricGoo>> res = new List<List<IGH_GeometricGoo>>();

                foreach (KeyValuePair<System.Drawing.Color, System.Collections.Concurrent.ConcurrentBag<Rhino.Geometry.Line>> rawArrows in _arrows)
                {
                    List<IGH_GeometricGoo> list = new List<IGH_GeometricGoo>();

                    foreach (Rhino.Geometry.Line arrow in rawArrows.Value)
                    {
                        // Rhino points and vectors are converted to the library's own types before
                        // they are handed to the builder.
                        list.AddRange(symbolBuilder.BuildArrowSymbol(ToSynoRo.Convert(arrow.To), ToSynoRo.Convert(arrow.Direction), 1.0));
                    }

                    res.Add(list);
                }

                return res;
            }
        }

        #endregion


    }
}
