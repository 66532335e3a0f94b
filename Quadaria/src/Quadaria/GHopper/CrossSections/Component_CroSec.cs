/*
 * Builds cross sections in Grasshopper through one switchable component that hands its work to
 * sub-components. The Beam and Shell classes fill the shared _subcomponents list inside
 * RegisterEvaluationUnits and then call the base version, which registers each sub-component's
 * evaluation units. SolveInstance later runs the sub-component whose name matches the active unit.
 * The static ReadCroSecDataFromComponent overloads read inputs at fixed indices. The simplest
 * reads the four common inputs 0 to 3 registered here. Each larger overload calls a smaller one
 * first, then reads material, eccentricity, heights or numeric parameters from higher indices.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Quadaria.GHopper.CrossSections
{
    public abstract class Component_CroSec : GH_SwitcherComponent
    {
        /// <summary>
        /// Filled by the derived classes in RegisterEvaluationUnits. The loaded hook, unit
        /// registration and SolveInstance all iterate it in insertion order.
        /// </summary>
        protected readonly List<SubComponent> _subcomponents = new List<SubComponent>();
        private const string DefaultFamily = "DefaultCroSec";
        private static readonly string DefaultName = string.Empty;
        private static readonly string DefaultID = string.Empty;

        public Component_CroSec(string name, string nickname)
            : base(name, nickname, Resources._CreatesAllTypesOfCross_minus_Sections, CategoryName.name(), SubCategoryName.crosec())
        { Hidden = true; }

        public override GH_Exposure Exposure => GH_Exposure.hidden;



        public override string UnitMenuName => "Cross Section:";

        protected override Bitmap Icon => Resources.CrossSections;



        /// <summary>
        /// Reads the common inputs 0 to 3. elementIds always ends up with exactly one entry: either
        /// the converted identifier or DefaultID. color stays null when input 3 delivers nothing.
        /// </summary>
        public static void ReadCroSecDataFromComponent(
            IGH_DataAccess da,
            out string family,
            out string name,
            out IList<string> elementIds,
            out Color? color)
        {
            family = name = string.Empty;
            elementIds = new List<string>();
            color = null;

            // The wrappers are created before reading, so a failed read still leaves a non-null
            // GH_String whose Value can be taken below.
            GH_String ghFamily = new GH_String(string.Empty);
            da.GetData(0, ref ghFamily);
            GH_String ghName = new GH_String(string.Empty);
            da.GetData(1, ref ghName);
            IGH_Goo iGoo = null;
            bool hasElemID = da.GetData(2, ref iGoo);
            GH_Colour ghColor = new GH_Colour();
            bool hasColor = da.GetData(3, ref ghColor);

            // The && means the conversion is only attempted when input 2 actually delivered data.
            if (hasElemID && iGoo.TryConvertElementIDOld(out string elId))
                elementIds.Add(elId);
            else
                elementIds.Add(DefaultID);

            family = ghFamily.Value;
            name = ghName.Value;
            color = !hasColor ? null : (Color?)ghColor.Value;
        }

        /// <summary>
        /// Extends the common read with the material at input 4. It falls back to the default steel
        /// when the input is missing or its wrapper holds a null value.
        /// </summary>
        public static void ReadCroSecDataFromComponent(
          IGH_DataAccess da,
          out string family,
          out string name,
          out IList<string> elementIds,
          out Color? color,
          out FemMaterial material)
        {
            ReadCroSecDataFromComponent(da, out family, out name, out elementIds, out color);
            GH_FemMaterial ghmaterial = null;
            bool hasMat = da.GetData(4, ref ghmaterial) && ghmaterial.Value != null;
            material = hasMat ? ghmaterial.Value
                : Material_Default.Instance().steel;
        }

        /// <summary>
        /// Adds the eccentricity at input 5 and one number per entry of defaultValues, starting at
        /// input 6. For example, defaultValues {10, 5} reads inputs 6 and 7. msg and level are
        /// returned blank.
        /// </summary>
        public static void ReadCroSecDataFromComponent
          (IGH_DataAccess da,
            double[] defaultValues,
            out IList<string> beamIds,
            out double[] inParams,
            out string family,
            out string name,
            out Color? color,
            out FemMaterial material,
            out Vector3d? localEccentricity,
            out string msg,
            out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Blank;

            ReadCroSecDataFromComponent(
                da, out family, out name, out beamIds, out color, out material);

            GH_Vector ghEcce = new GH_Vector();
            bool hasEcce = da.GetData(5, ref ghEcce);

            int n = defaultValues.Length;
            inParams = new double[n];
            for (int i = 0; i < n; i++)
            {
                // Preset to the default so an input that delivers no data keeps it.
                inParams[i] = defaultValues[i];
                da.GetData(i + 6, ref inParams[i]);
            }

            // The eccentricity is null when input 5 is empty, which lets callers tell "not given"
            // apart from a zero vector.
            localEccentricity = !hasEcce ? null : (Vector3d?)ghEcce.Value;
        }


        /// <summary>
        /// Reads shell-style inputs. isConst chooses between single-item reads and list reads of
        /// material (input 4) and thickness (input 5). The thicknesses are read in centimetres and
        /// converted to base units at the end.
        /// </summary>
        public static void ReadCroSecDataFromComponent(
            IGH_DataAccess da,
            double defaultEcceZ,
            double defaultHeight,
            FemMaterial defaultMaterial,
            bool isConst,
            out string msg,
            out GH_RuntimeMessageLevel level,
            out string familyName,
            out string crosecName,
            out IList<string> elemIds,
            out Color? color,
            out List<FemMaterial> materials,
            out List<double> ecceZ,
            out List<double> heights)
        {
            familyName = string.Empty;
            crosecName = string.Empty;
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Blank;

            var cm = UnitsConversionFactory.Conv().cm();

            ReadCroSecDataFromComponent(
                da, out familyName, out crosecName, out elemIds, out color);

            var _heights = new List<double>();
            materials = new List<FemMaterial>();

            if (isConst)
            {
                GH_FemMaterial inputMaterial = null;
                // A connected input whose wrapper holds a null value also falls back to
                // defaultMaterial.
                if (da.GetData(4, ref inputMaterial))
                    materials.Add(inputMaterial.Value ?? defaultMaterial);
                else
                    materials.Add(defaultMaterial);

                // Preset with defaultHeight so a missing input 5 yields the default.
                GH_Number ghHeight = new GH_Number(defaultHeight);
                da.GetData(5, ref ghHeight);
                _heights.Add(ghHeight.Value);
            }
            else
            {
                var individualInputMaterials = new List<GH_FemMaterial>();
                if (da.GetDataList(4, individualInputMaterials))
                {
                    // The null replacement keeps the list the same length as the input, with each
                    // empty entry replaced by defaultMaterial.
                    materials = FromGH.Values(individualInputMaterials)
                        .Select(m => m ?? defaultMaterial).ToList();
                }
                else
                    materials.Add(defaultMaterial);

                // When the list read fails, a single default thickness is used, so heights always
                // has at least one entry.
                if (!da.GetDataList(5, _heights))
                    _heights.Add(defaultHeight);
            }

            // wall thickness eccentricity
            ecceZ = new List<double> { 0.0 };
            // wall thickness
            heights = cm.toBase(_heights);
        }

        /// <summary>
        /// Runs the base loading first, then gives every registered sub-component its own loading
        /// step.
        /// </summary>
        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
            foreach (var subc in _subcomponents)
                subc.OnComponentLoaded();
        }

        /// <summary>
        /// These indices 0 to 3 are the ones hard-coded in ReadCroSecDataFromComponent, so
        /// reordering or inserting parameters here would shift every read.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter(
                Resources._FamilyNameOfCross_minus_Section,
                Resources._Family,
                Resources._FamilyNameOfCross_minus_SectionDefinesAGroupOfCross_minus_SectionsForCross_minus_SectionOptimization,
                GH_ParamAccess.item,
                DefaultFamily);
            Params.Input[0].Optional = true;

            pManager.AddTextParameter(
                Resources._NameOfCross_minus_Section,
                Resources._Name,
                Resources._TheNameServesToIdentifyACross_minus_SectionUniquelyUponSelectionFromAListOfCross_minus_Sections,
                GH_ParamAccess.item,
                DefaultName);
            Params.Input[1].Optional = true;

            pManager.AddGenericParameter(
                Resources._Element_or_Identifier,
                Resources._Elem_or_Id,
                Resources.IdentifierOfElementOrElementToAttachAMaterialTo,
                GH_ParamAccess.item);
            Params.Input[2].Optional = true;

            pManager.AddColourParameter(
                Resources._Color,
                Resources._Color,
                Resources._ColourOfTheCrossSection,
                GH_ParamAccess.item);
            Params.Input[3].Optional = true;
        }

        /// <summary>
        /// Output 0 is the cross section and output 1 is the centre of gravity. SolveInstance
        /// presets index 1 before delegating.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            var cm = UnitsConversionFactory.Conv().cm();
            pManager.RegisterParam(
                new Param_CrossSection(),
                Resources._Cross_minus_Section,
                Resources._CroSec,
                Resources._Cross_minus_SectionWhichWasCreated);
            pManager.RegisterParam(
                new Param_Vector(),
                Resources._CenterOfGravity,
                Resources._COG,
                $"Center of gravity of the cross section with respect to the reference axis given in {cm.unitB}.");
        }

        /// <summary>
        /// Derived classes must add their sub-components before calling this, otherwise nothing is
        /// registered.
        /// </summary>
        protected override void RegisterEvaluationUnits(EvaluationUnitManager manager)
        {
            foreach (var subc in _subcomponents)
                subc.registerEvaluationUnits(manager);
        }

        /// <summary>
        /// Dispatches to the first sub-component whose name equals the active unit's name.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess da, EvaluationUnit unit)
        {
            if (unit == null)
                return; // an error was encountered during the loading of the evaluation unit

            foreach (var subc in _subcomponents)
            {
                if (unit.Name.Equals(subc.name()))
                {
                    // to avoid subsequent errors of reading vector components
                    da.SetData(1, new GH_Vector(default(Vector3d)));

                    // The sub-component writes the outputs and may report a message together with
                    // its severity.
                    subc.SolveInstance(
                        da, out string msg, out GH_RuntimeMessageLevel level);

                    // A non-empty message is raised at the level chosen by the sub-component, with
                    // a downstream warning appended.
                    if (msg != string.Empty)
                        AddRuntimeMessage(level, $"{msg} May cause errors further downstream.");

                    return;
                }
            }

            // Reached only when no registered sub-component name matches the unit.
            throw new Exception("Invalid sub-component");
        }
    }


    /// <summary>
    /// Beam variant offering eleven sub-components, from I-profiles to composite sections.
    /// </summary>
    public class Component_CroSec_Beam : Component_CroSec
    {
        public Component_CroSec_Beam()
            : base($"{Resources._Cross_minus_Sections} Beam (Quadaria3D)",
                   $"{Resources._CroSecs} Beam (Quadaria3D)")
        { }

        public override Guid ComponentGuid => new Guid("31C1BBA0-2F7E-4926-8775-656337344785");

        protected override void RegisterEvaluationUnits(EvaluationUnitManager manager)
        {
            // The list is filled before base.RegisterEvaluationUnits, which iterates it to
            // register each unit.
            _subcomponents.Add(new SubComponent_CroSec_I(this));
            _subcomponents.Add(new SubComponent_CroSec_Box(this));
            _subcomponents.Add(new SubComponent_CroSec_Circle(this));
            _subcomponents.Add(new SubComponent_CroSec_Spring(this));
            _subcomponents.Add(new SubComponent_CroSec_Trapezoid(this));
            _subcomponents.Add(new SubComponent_CroSec_L(this));
            _subcomponents.Add(new SubComponent_CroSec_C(this));
            _subcomponents.Add(new SubComponent_CroSec_ThinWalled(this));
            _subcomponents.Add(new SubComponent_CroSec_Polygon(this));
            _subcomponents.Add(new SubComponent_CroSec_Points(this));
            _subcomponents.Add(new SubComponent_CroSec_Composite(this));

            base.RegisterEvaluationUnits(manager);
        }
    }


    /// <summary>
    /// Shell variant that registers two sub-component types, each added once with true and once
    /// with false.
    /// </summary>
    public class Component_CroSec_Shell : Component_CroSec
    {
        public Component_CroSec_Shell()
            : base($"{Resources._Cross_minus_Sections} Shell (Quadaria3D)",
                   $"{Resources._CroSecs} Shell (Quadaria3D)")
        { }

        public override Guid ComponentGuid => new Guid("78E38B14-96BC-4116-B3BE-097901DEEA8E");

        protected override Bitmap Icon => Resources.ShellCrossSection;

        protected override void RegisterEvaluationUnits(EvaluationUnitManager manager)
        {
            // Added ahead of the base call, which registers whatever the list holds at that
            // moment.
            _subcomponents.Add(new SubComponent_CroSec_Shell(this, true));
            _subcomponents.Add(new SubComponent_CroSec_Shell(this, false));
            _subcomponents.Add(new SubComponent_CroSec_Shell_RCStandard(this, true));
            _subcomponents.Add(new SubComponent_CroSec_Shell_RCStandard(this, false));

            base.RegisterEvaluationUnits(manager);
        }
    }
}
