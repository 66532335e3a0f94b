/*
 * Builds a finite element model from the same nine optional inputs as the earlier assemble
 * component, and additionally outputs the model's ordered load case ids. Labels and descriptions
 * come from the Resources strings. Through IObsoleteComponent, AdjustNewComponent rewires each old
 * input's sources onto the matching input of a replacement component, and SetNewGuid makes this
 * instance report the GUID of Component_AssembleModel_6. SolveInstance reads the inputs, converts
 * the limit distance to base units and calls AssembleModel.solve inside a try block. On a
 * PositionException it reports an error and writes the position to the Info output instead of
 * producing a model.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Joints;
using Quadaria.GHopper.Loads;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Supports;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Utilities;
using static Quadaria.Utilities.IniConfigData;
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Math;
using Quadaria.Geometry;

namespace Quadaria.GHopper.Models.Deprecated
{
    /// <summary>
    /// Assemble Model from the basic entities given in the finite element model. Does not contain point masses.
    /// </summary>
    public class Component_AssembleModel_5_OBSOLETE : GH_Component, IObsoleteComponent
    {
        private static double default_limit_dist = 0.005;
        /// <summary>
        /// This is an instance field rather than a constant because SetNewGuid replaces it; until
        /// then it holds this component's own GUID.
        /// </summary>
        private Guid _guid = new Guid("F4053134-6190-4CC3-B6B4-F1F50A1B6A5B");

        public Component_AssembleModel_5_OBSOLETE() : base(
            $" {Resources._AssembleModel_Quadaria3D_}",
            Resources._Assemble,
            Resources._CreatesAFiniteElementModelFromGivenEntities_PointsBeamsSupportsLoadsCrossSectionsMaterials_,
            CategoryName.name(), SubCategoryName.model())
        {
            Hidden = true;
        }

        /// <summary>
        /// Copies the wiring from an old component to a new one whose inputs are ordered
        /// differently. Indices up to 8 are accessed on both components, so each needs at least
        /// nine inputs.
        /// </summary>
        public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent)
        {
            // Each pair is (old input index, new input index). For example, the points at old
            // index 0 move to new index 6, and the elements at old index 1 move to new index 0.
            List<(int, int)> inputs = new List<(int, int)>
            {
                (0,6),
                (1,0),
                (2,1),
                (3,2),
                (4,7),
                (5,8),
                (6,3),
                (7,4),
                (8,5),
            };
            foreach ((int oldComponentId, int newComponentId) in inputs)
            {
                // Clearing first makes the new input end up with exactly the old input's sources,
                // rather than adding them to wires that were already connected.
                newComponent.Params.Input[newComponentId].RemoveAllSources();
                // Each source is wired to the same upstream parameter as before; no upstream
                // component is copied.
                foreach (IGH_Param source in oldComponent.Params.Input[oldComponentId].Sources)
                    newComponent.Params.Input[newComponentId].AddSource(source);
            }
        }

        public void SetNewGuid()
        {
            // Builds a Component_AssembleModel_6 only to read its GUID. After this call,
            // ComponentGuid reports that GUID instead of this class's own.
            _guid = (new Component_AssembleModel_6()).ComponentGuid;
        }

        /// <summary>
        /// Reads the field, so the reported GUID depends on whether SetNewGuid has been called.
        /// </summary>
        public override Guid ComponentGuid => _guid;

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resources.FEModul;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            UnitConversion uc_len = UnitsConversionFactory.Conv().base_length;
            pManager.AddPointParameter(Resources._Point, Resources._Pt,
                Resources._InputNodesOfTheModelThatMayBeConnectedByElementsMayContainDuplicatePointsTheEliminationOfDuplicateNo, GH_ParamAccess.list);
            pManager.AddParameter(new Param_Element(), Resources._Elem, Resources._Elem,
                Resources._InputBeams_or_ShellsOfTheModel, GH_ParamAccess.list);
            pManager.AddParameter(new Param_Support(), Resources._Support, Resources._Support, Resources._InputSupports,
                GH_ParamAccess.list);
            pManager.AddParameter(new Param_Load(), Resources._Load, Resources._Load, Resources._InputLoads,
                GH_ParamAccess.list);
            pManager.AddParameter(new Param_CrossSection(), Resources._Cross_minus_Section, Resources._CroSec,
                Resources._InputCross_minus_SectionsOfTheModel, GH_ParamAccess.list);
            pManager.AddParameter(new Param_FemMaterial(), Resources._Material, Resources._Mat,
                Resources._InputMaterialsOfTheModel, GH_ParamAccess.list);
            pManager.AddParameter(new Param_Joint(), Resources._Joint, Resources._Joint, Resources._InputElementJoints,
                GH_ParamAccess.list);
            pManager.AddParameter(new Param_ElemSet(), Resources._BeamSet, Resources._Set, Resources._InputSetsOfBeams,
                GH_ParamAccess.list);
            // The INI default is registered as is; SolveInstance later treats the input as a value
            // in the displayed length unit.
            double limit_dist = IniConfig.LimitDist;
            pManager.AddNumberParameter(string.Format(Resources._LimitDistance0,
                uc_len.unitB), Resources._LDist, string.Format(Resources._LimitDistance0ForCoincidentPoints_ForPoint_minus_LoadsSupportsGivenWithCoordinates_,uc_len.unitB),
                GH_ParamAccess.item,limit_dist);

            // All nine inputs are optional, so the component solves with any subset of them
            // connected.
            Params.Input[0].Optional = true;
            Params.Input[1].Optional = true;
            Params.Input[2].Optional = true;
            Params.Input[3].Optional = true;
            Params.Input[4].Optional = true;
            Params.Input[5].Optional = true;
            Params.Input[6].Optional = true;
            Params.Input[7].Optional = true;
            Params.Input[8].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            UnitConversion uc_mass = UnitsConversionFactory.Conv().kg();
            pManager.RegisterParam(new Param_Model(), Resources._Model, Resources._Model, Resources._ModelBasedOnInputs);
            pManager.Register_StringParam(Resources._Info, Resources._Info,
                Resources._InformationRegardingTheAssemblyOfTheModel);
            pManager.Register_DoubleParam(string.Format(Resources._Mass0,
                uc_mass.unitB), Resources._Mass,
                string.Format(Resources._MassOfStructureIn0PointMassesAreNotIncludedSinceVersion200,uc_mass.unitB));
            pManager.Register_PointParam(Resources._CenterOfGravity, Resources._COG,
                Resources._CenterOfGravityOfTheModelPointMassesAreNotIncludedSinceVersion200);
            // The fifth output is filled with the model's load case ids in their collection order.
            pManager.Register_StringParam(Resources._LoadCaseNames, Resources._LCNames, Resources._ListOfLoadCaseNames);

        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The factory is fetched once and used both to convert the limit distance and to
            // convert the mass output.
            UnitsConversionFactory conv_factory = UnitsConversionFactory.Conv();
            UnitConversion uc_len = conv_factory.base_length;

            List<GH_Point> gh_points = new List<GH_Point>();
            List<GH_Support> gh_supports = new List<GH_Support>();
            List<GH_Load> gh_loads = new List<GH_Load>();
            List<GH_Element> gh_elements = new List<GH_Element>();
            List<GH_CrossSection> gh_cs = new List<GH_CrossSection>();
            List<GH_FemMaterial> gh_mat = new List<GH_FemMaterial>();
            List<GH_Joint> gh_joints = new List<GH_Joint>();
            List<GH_ElemSet> gh_elem_sets = new List<GH_ElemSet>();

            DA.GetDataList(0, gh_points);
            List<Point3> pts = FromGH.Values(gh_points);

            DA.GetDataList(1, gh_elements);
            if (gh_elements.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "There are no elements in the model.");
            }
            DA.GetDataList(2, gh_supports);
            DA.GetDataList(3, gh_loads);
            DA.GetDataList(4, gh_cs);
            DA.GetDataList(5, gh_mat);
            DA.GetDataList(6, gh_joints);
            DA.GetDataList(7, gh_elem_sets);
            double limit_dist = IniConfig.LimitDist;
            DA.GetData(8, ref limit_dist);
            // The solver works in base length units, so the user's value is scaled from the
            // display unit before it is checked or used.
            limit_dist = uc_len.toBase(limit_dist);

            List<Quadaria.Materials.FemMaterial> materials = FromGH.Values(gh_mat);
            List<Quadaria.CrossSections.CroSec> cross_sections = FromGH.Values(gh_cs);
            List<Quadaria.Joints.Joint> joints = FromGH.Values(gh_joints);
            List<Quadaria.Elements.BuilderElement> builder_elems = FromGH.Values(gh_elements);
            List<Quadaria.Elements.ElemSet> elem_sets = FromGH.Values(gh_elem_sets);
            List<Quadaria.Loads.Load> loads = FromGH.Values(gh_loads);
            List<Quadaria.Supports.Support> supports = FromGH.Values(gh_supports);

            if (limit_dist < 0)
            {
                // A negative value is still passed on; the message only points to the changed
                // handling of zero-length elements.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The way to generate zero length elements has changed from Quadaria3D 1.2.2 to the current version. See input-plug 'Points' or the manual for details.");
            }

            GH_RuntimeMessageLevel grml = GH_RuntimeMessageLevel.Blank;

            // The try block covers both solving and writing the outputs, so a PositionException
            // thrown during assembly skips every SetData call below.
            try
            {
                AssembleModel.solve(pts, builder_elems, supports, loads, cross_sections, materials, elem_sets, joints, limit_dist,
                    out Model fem_model, out string info, out double mass, out Point3 cog, out string err, out bool error);
                // The solver's flag marks logged warnings; the model is still built, so they are
                // shown as warnings and the outputs are written.
                if (error) grml = GH_RuntimeMessageLevel.Warning;

                if (err != string.Empty)
                {
                    // The message level is a warning when the solver set its flag and a blank
                    // message otherwise; the outputs are still written.
                    AddRuntimeMessage(grml, err);
                    if (grml == GH_RuntimeMessageLevel.Error) return;
                }

                GH_Model gh_model = new GH_Model(fem_model);

                DA.SetData(0, gh_model);
                DA.SetData(1, new GH_String(info));
                DA.SetData(2, conv_factory.kg().toUnit(mass));
                DA.SetData(3, new GH_Point(GHopper.Geometry.ToRhino.Convert(cog)));
                // The ordered load case ids of the model's combination collection supply the load
                // case names output.
                DA.SetDataList(4,fem_model.lcCombinationCollection.OrderedLoadCaseIds);
            }
            catch (Quadaria.Utilities.PositionException pe)
            {
                // A position error becomes an error message. Only the Info output is set, holding
                // the position as text, while Model, Mass, COG and the load case names stay empty.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, pe.Message);
                DA.SetData(1, new GH_String(pe.Position.ToString()));
            }
        }

    }
}
