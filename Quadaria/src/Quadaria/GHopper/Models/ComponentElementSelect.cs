/*
 * A Grasshopper component that takes an assembled model and picks out its active elements that
 * meet every criterion given: identifiers, colours, cross sections, materials, length intervals
 * and element types. A criterion left empty filters nothing. The filters are chained as deferred
 * LINQ queries, so nothing is evaluated until the output loop enumerates the final query. Each
 * chosen element is turned into a builder element with a point-based position, and beams also get
 * buckling-length estimates from the model's finite element model. The model is passed through
 * next to the selection, and the element-type input's value list is refreshed before every solve.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;

namespace Quadaria.GHopper.Models
{
    public class ComponentElementSelect : GH_Component
    {
        private static readonly string default_id = String.Empty;
        /// <summary>
        /// Labels for the element-type input, in the order of the integer codes SolveInstance maps
        /// (0 truss, 1 beam, 2 membrane, anything else shell). BeforeSolveInstance and
        /// ExpandValueLists both use them for input index 6, so reordering them breaks that
        /// mapping.
        /// </summary>
        private readonly List<string> _elementTypes = new List<string> { "Truss", "Beam", "Membrane", "Shell" };

        public ComponentElementSelect()
            : base(Resources._SelectElements_Quadaria3D_,
                  Resources._SelectElems, Resources._SelectElementsBasedOnGivenCriteria,
                  CategoryName.name(), SubCategoryName.model())
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.quarternary;

        public override Guid ComponentGuid => new Guid("03E16041-BEC0-49C1-8801-63E490CEA49A");

        protected override Bitmap Icon => Resources.ElementSelect;

        protected override void RegisterInputParams(
            GH_InputParamManager pManager)
        {
            // model unit system
            UnitConversion units = UnitsConversionFactory.Conv().m();

            pManager.AddParameter(
                new Param_Model(),
               Resources._Model, Resources._Model, Resources._AssembledModel,
               GH_ParamAccess.item);

            pManager.AddTextParameter(
                Resources._ElementIdentifiers, Resources._ElemIds,
                Resources._IdentifiersOfTheElementsToBeSelectedThereIsAnAnd_minus_RelationInPlaceWithRespectToTheOtherCriteria,
                GH_ParamAccess.list);
            // Every criterion input is optional; in SolveInstance an empty list skips that filter
            // rather than selecting nothing.
            pManager[1].Optional = true;

            pManager.AddColourParameter(
                Resources._Colors, Resources._Colors,
                Resources._ColorsOfTheElementsToBeSelectedThereIsAnAnd_minus_RelationInPlaceWithRespectToTheOtherCriteria,
                GH_ParamAccess.list);
            pManager[2].Optional = true;

            pManager.AddParameter(
                new Param_CrossSection(),
                Resources._Cross_minus_Sections, Resources._CroSecs,
                Resources._Cross_minus_SectionsOfTheElementsToBeSelectedThereIsAnAnd_minus_RelationInPlaceWithRespectToTheOther,
                GH_ParamAccess.list);
            pManager[3].Optional = true;

            pManager.AddParameter(
                new Param_FemMaterial(),
                Resources._Materials, Resources._Materials,
                Resources._MaterialsOfTheElementsToBeSelectedThereIsAnAnd_minus_RelationInPlaceWithRespectToTheOtherCriteria,
                GH_ParamAccess.list);
            pManager[4].Optional = true;

            // Intervals are entered in model units and converted to base units in SolveInstance
            // before lengths are compared.
            pManager.AddIntervalParameter(
               Resources._LengthIntervals,
               Resources._LenInter,
               String.Format(Resources._LengthIntervals0OfTheElementsToBeSelectedThereIsAnAnd_minus_RelationInPlaceWithRespectToTheOtherCrit, units.unitB),
               GH_ParamAccess.list);
            pManager[5].Optional = true;

            pManager.AddIntegerParameter(
                Resources._ElementTypes, Resources._ElemTypes,
                Resources._TypesOfElementsToBeSelected0Trusses1Beams2MembranesOtherwiseShellsThereIsAnAnd_minus_RelationInPlace,
                GH_ParamAccess.list);
            pManager[6].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(
                new Param_Model(), Resources._Model, Resources._Model,
                Resources._ModelFromWhichElementsWereSelected, GH_ParamAccess.item);

            pManager.AddParameter(
                new Param_Element(), Resources._Elements, Resources._Elems,
                Resources._ElementsConformingToTheSelectionCriteria, GH_ParamAccess.list);
        }

        /// <summary>
        /// Before every solve, the element-type input (index 6) and its labels go to the value-list
        /// helper in drop-down mode, so a value list attached there uses the same code order as the
        /// switch in SolveInstance.
        /// </summary>
        protected override void BeforeSolveInstance()
        {
            ValueListUtils.updateValueLists(
                this,
                6,
                _elementTypes,
                null,
                GH_ValueListMode.DropDown);
        }

        protected override void AppendAdditionalComponentMenuItems(
            ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);

            // The menu entry calls ExpandValueLists, which switches the element-type list to
            // checklist mode.
            Menu_AppendItem(
                menu,
                "Expand ValueLists",
                ExpandValueLists);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // the unit system of the model
            UnitsConversionFactory uFactory =
                UnitsConversionFactory.Conv();
            UnitConversion uInt = uFactory.m();

            // model
            GH_Model gh_model = null;
            DA.GetData(0, ref gh_model);
            // Without a model the component returns early and sets no outputs.
            if (gh_model == null) { return; }
            Model model = gh_model.Value;

            // element ids
            List<GH_String> in_gh_names = new List<GH_String>();
            // element colors
            List<GH_Colour> in_gh_colours = new List<GH_Colour>();
            // element crosssections
            List<GH_CrossSection> in_gh_crosecs = new List<GH_CrossSection>();
            //  element materials
            List<GH_FemMaterial> in_gh_materials = new List<GH_FemMaterial>();
            // element length intervals in model units
            List<GH_Interval> in_intervalsGH = new List<GH_Interval>();
            // element types
            List<GH_Integer> in_gh_types = new List<GH_Integer>();

            DA.GetDataList(1, in_gh_names);
            DA.GetDataList(2, in_gh_colours);
            DA.GetDataList(3, in_gh_crosecs);
            DA.GetDataList(4, in_gh_materials);
            DA.GetDataList(5, in_intervalsGH);
            // interval data in model units
            List<Tuple<double, double>> intervals =
                in_intervalsGH.Select(i => new Tuple<double, double>(
                    uInt.toBase(i.Value.Min),
                    uInt.toBase(i.Value.Max))).ToList();

            // element types
            DA.GetDataList(6, in_gh_types);

            List<Type> sel_types = new List<Type>();
            // Any integer other than 0, 1 or 2 (for example 3 or -1) selects shells. Duplicate
            // codes only add repeated entries, which Contains ignores.
            foreach (GH_Integer et in in_gh_types)
                switch (et.Value)
                {
                    case 0:
                        sel_types.Add(typeof(ModelTruss));
                        break;
                    case 1:
                        sel_types.Add(typeof(ModelBeam));
                        break;
                    case 2:
                        sel_types.Add(typeof(ModelMembrane));
                        break;
                    default:
                        sel_types.Add(typeof(ModelShell));
                        break;
                }

            /// a selection procedure

            // all active elements
            IEnumerable<ModelElement> elements_a = model
                .Elements(FromGH.Values(in_gh_names).Select(StringUtil.RemoveInvisibleChars))
                .Where(e => e.IsActive);

            // elements of a given colors
            IEnumerable<ModelElement> elements_ac = in_gh_colours.Count == 0
                ? elements_a
                : elements_a
                    .Where(
                        e => e.color.HasValue &&
                        (from c in FromGH.Values(in_gh_colours) select c).Contains(e.color.Value));

            // elements of a given cross section
            IEnumerable<ModelElement> elements_ace = in_gh_crosecs.Count == 0
                ? elements_ac
                : elements_ac
                    .Where(e => (from c in FromGH.Values(in_gh_crosecs) select c).Contains(e.crosec));

            // elements of a given material
            IEnumerable<ModelElement> elements_acem = in_gh_materials.Count == 0
                ? elements_ace
                : elements_ace
                    .Where(e => (from m in FromGH.Values(in_gh_materials) select m).Contains(e.crosec.material));

            // elements of length within a given interval
            IEnumerable<ModelElement> elements_acemi = intervals.Count == 0
                ? elements_acem
                : elements_acem
                    .Where(e => ElemLengthInIntervals(e, model.nodes, intervals));

            // elements of a given element type
            IEnumerable<ModelElement> elements_acemit = sel_types.Count == 0
                ? elements_acemi
                : elements_acemi
                    .Where(e => sel_types.Contains(e.GetType()));

            // fE model based on selection
            List<BuilderElement> selected_builder_elements =
                new List<BuilderElement>();
            // Collects messages from resolving element positions against the nodes. It is not
            // reported through the component.
            MessageLogger log = new MessageLogger();
            // Built once from the model's finite element model, then queried for each beam by its
            // fe_id.
            feb.BucklingLength bkl_estimate = new feb.BucklingLength(model.febmodel);
            // Enumerating here runs the whole filter chain. It starts from the elements matching
            // the identifiers, with invisible characters stripped from each name, and keeps only
            // the active ones. When colours are given, elements without a colour drop out. Then
            // come the cross section, the cross section's material, the length and the exact
            // runtime type. GetType must equal a listed type, so subclasses do not match.
            foreach (ModelElement me in elements_acemit)
            {
                BuilderElement b = me.clonedBuilderElement();
                // The position is replaced by one built from the points the old position resolves
                // to against the model's nodes. This gives the output element explicit
                // coordinates.
                b.Pos = new BuilderElementPositionByPoints(
                    b.Pos.Points(model.nodes, log));

                if (b is BuilderBeam bb)
                {
                    // Three estimates are set: about the Y axis, about the Z axis and for
                    // lateral-torsional buckling, each looked up by the element's fe_id.
                    bb.BucklingLength_SetEstimate(BuilderElementStraightLine.BucklingDir.bklY, bkl_estimate.bklLengthY(me.fe_id));
                    bb.BucklingLength_SetEstimate(BuilderElementStraightLine.BucklingDir.bklZ, bkl_estimate.bklLengthZ(me.fe_id));
                    bb.BucklingLength_SetEstimate(BuilderElementStraightLine.BucklingDir.bklLT, bkl_estimate.bklLengthLT(me.fe_id));

                    selected_builder_elements.Add(bb);
                    continue;
                }
                // Shell builders are added unchanged. Builders that are neither beam nor shell
                // builders are skipped and never reach the output.
                if (b is BuilderShell bs)
                {
                    selected_builder_elements.Add(bs);
                    continue;
                }
            }

            // output
            DA.SetData(0, new GH_Model(model));
            // Each builder element is wrapped for Grasshopper; the order follows the filtered
            // model order.
            DA.SetDataList(
                1, selected_builder_elements.Select(e => new GH_Element(e)));
        }

        private void ExpandValueLists(
            object sender,
            EventArgs e)
        {
            ValueListUtils.ExpandValueList(
                this,
                6,
                GH_ValueListMode.CheckList,
                _elementTypes);

            // Expiring the solution makes the component recompute with the changed value list.
            ExpireSolution(true);
        }

        /// <summary>
        /// Length is the element's characteristic length computed from the model nodes. Every
        /// interval is half-open (lower bound included, upper excluded), and matching any one
        /// interval is enough.
        /// </summary>
        private bool ElemLengthInIntervals(
            ModelElement elem,
            List<Node> nodes,
            List<Tuple<double, double>> intervals)
        {
            var elem_len = elem.characteristic_length(nodes);
            // For the interval (2, 5), lengths 2 and 4.99 pass and 5 fails. Adding (5, 8) makes a
            // length of 5 pass through the second interval.
            return intervals.Any(i =>
                elem_len >= i.Item1 && elem_len < i.Item2);
        }
    }
}
