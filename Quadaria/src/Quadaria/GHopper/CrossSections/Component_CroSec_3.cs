/*
 * Builds a cross-section through one switcher component that hosts several sub-components, each
 * offered as its own evaluation unit. RegisterEvaluationUnits fills _subcomponents once and lets
 * each entry register its unit; OnComponentLoaded and SolveInstance walk that same list.
 * SolveInstance hands the data access to the first sub-component whose name() equals the selected
 * unit's Name. The class registers the four shared inputs (family, name, element or identifier,
 * colour) at indices 0 to 3. Its two static helpers read those four inputs plus the shape-specific
 * ones that follow, filling in defaults for anything not supplied.
 */
using Grasshopper.GUI;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Materials;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Quadaria.GHopper.CrossSections
{
    public class Component_CroSec_3 : GH_SwitcherComponent
    {
        #region fields

        /// <summary>
        /// Default for the Family input (index 0), used when the user connects nothing.
        /// </summary>
        private const string DefaultFamily = "DefaultCroSec";
        /// <summary>
        /// Filled only in RegisterEvaluationUnits. The order of entries sets the order in which
        /// SolveInstance compares names, so the first entry with a matching name wins.
        /// </summary>
        private readonly List<SubComponent> _subcomponents = new List<SubComponent>();
        private static readonly String DefaultName = String.Empty;
        /// <summary>
        /// Put into the identifier list when no usable identifier was read, so callers always get
        /// exactly one entry.
        /// </summary>
        private static readonly String DefaultID = String.Empty;

        #endregion

        #region constructor

        public Component_CroSec_3()
        : base(
            Properties.Resources._Cross_minus_Section_Quadaria3D_,
            Properties.Resources._CroSec,
            Properties.Resources._CreatesAllTypesOfCross_minus_Sections,
            CategoryName.name(),
            SubCategoryName.crosec()) 
        {
            // Hidden switches off preview drawing for this component by default.
            Hidden = true;
        }

        #endregion

        #region properties

        public override string UnitMenuName => "Cross Section:";

        public override Guid ComponentGuid
            => new Guid("{F201E873-4DF8-400F-9D75-92E1963AD371}");

        public override GH_Exposure Exposure 
            => GH_Exposure.primary;

        protected override Bitmap Icon
            => Properties.Resources.CrossSections;

        #endregion

        #region IO

        /// <summary>
        /// Reads the shared inputs 0 to 5, then one number per entry of defaultValues from input 6
        /// onward. For example, three defaults read inputs 6, 7 and 8. Each number starts as its
        /// default and is only overwritten when GetData succeeds. beamIds always holds exactly one
        /// entry. color and localEccentricity are null when not supplied. material falls back to
        /// the default steel when no material is given or its Value is null. msg and level are set
        /// to empty and Blank and are not changed later.
        /// </summary>
        public static void ReadCroSecDataFromComponent(
            IGH_DataAccess da,
            double[] defaultValues, out 
            List<String> beamIds,
            out double[] inParams,
            out String family,
            out String name,
            out System.Drawing.Color? color,
            out FemMaterial material,
            out Vector3d? localEccentricity,
            out String msg,
            out GH_RuntimeMessageLevel level)
        {
            msg = String.Empty;
            level = GH_RuntimeMessageLevel.Blank;


            GH_String gh_family = new GH_String(String.Empty);
            da.GetData(0, ref gh_family);

            GH_String gh_name = new GH_String(String.Empty);
            da.GetData(1, ref gh_name);

            IGH_Goo gh_id = null;
            bool b_beamid = da.GetData(2, ref gh_id);

            var gh_color = new GH_Colour();
            bool b_color = da.GetData(3, ref gh_color);

            GH_FemMaterial gh_material = null;
            // The && short-circuit skips reading Value when GetData failed and gh_material is
            // still null.
            bool b_material = da.GetData(4, ref gh_material) && gh_material.Value != null;

            var gh_eccentricity = new GH_Vector();
            bool b_eccentricity = da.GetData(5, ref gh_eccentricity);

            var inCount = defaultValues.Length;
            inParams = new double[inCount];

            for (int i = 0; i < inCount; i++)
            {
                inParams[i] = defaultValues[i];
                // Passing the array element by ref lets a failed read leave the default already
                // stored there.
                da.GetData(i + 6, ref inParams[i]);
            }

            beamIds = new List<String>();
            // Falls back to DefaultID both when the input is absent and when the value cannot be
            // converted.
            if (b_beamid && gh_id.TryConvertElementIDOld(out string id))
            {
                beamIds.Add(id);
            }
            else
            {
                beamIds.Add(DefaultID);
            }

            family = gh_family.Value;
            name = gh_name.Value;
            color = b_color ? (Color?)gh_color.Value : null;
            material = b_material ? gh_material.Value : Material_Default.Instance().steel;
            localEccentricity = b_eccentricity ? (Vector3d?)gh_eccentricity.Value : null;
        }

        /// <summary>
        /// Overload for sections with a material and a height. isConst picks single-item reads (one
        /// material, one height) or list reads, where each null material in the list becomes
        /// defaultMaterial. Missing inputs produce one-element lists holding the defaults. Heights
        /// come in centimetres and are returned converted to base units. ecceZ is always a
        /// one-element list holding 0. elemIds always holds exactly one entry.
        /// </summary>
        public static void ReadCroSecDataFromComponent(
            IGH_DataAccess da,
            double defaultEcceZ,
            double defaultHeight,
            FemMaterial defaultMaterial,
            bool isConst, out 
            String msg,
            out GH_RuntimeMessageLevel level,
            out String familyName,
            out String crosecName,
            out List<String> elemIds,
            out System.Drawing.Color? color,
            out List<FemMaterial> materials,
            out List<Double> ecceZ,
            out List<double> heights)
        {
            familyName = String.Empty;
            crosecName = String.Empty;
            msg = String.Empty;
            level = GH_RuntimeMessageLevel.Blank;

            // Centimetre converter. Its toBase call turns the collected heights into base units at
            // the end.
            var lengthConv = UnitsConversionFactory.Conv().cm();

            GH_String gh_family = new GH_String(String.Empty);
            da.GetData(0, ref gh_family);

            GH_String gh_name = new GH_String(String.Empty);
            da.GetData(1, ref gh_name);

            IGH_Goo gh_id = null;
            bool b_beamid = da.GetData(2, ref gh_id);

            color = null;
            GH_Colour gh_color = new GH_Colour();
            bool b_color = da.GetData(3, ref gh_color);

            List<GH_FemMaterial> gh_materials;
            List<double> hs = new List<double>();
            materials = new List<FemMaterial>();
            if (isConst)
            {
                GH_FemMaterial gh_material = null;
                if (da.GetData(4, ref gh_material))
                {
                    materials.Add(gh_material.Value ?? defaultMaterial);
                }
                else
                {
                    materials.Add(defaultMaterial);
                }

                // Seeding the goo with defaultHeight means a failed GetData still adds the default
                // height.
                GH_Number gh_height = new GH_Number(defaultHeight);
                da.GetData(5, ref gh_height);
                hs.Add(gh_height.Value);

            }
            else
            {
                gh_materials = new List<GH_FemMaterial>();
                if (da.GetDataList(4, gh_materials))
                {
                    // Replaces each null material with defaultMaterial. Two inputs where the
                    // second is null give [m1, defaultMaterial].
                    materials =
                        FromGH.Values(gh_materials)
                        .Select(
                            m => m ?? defaultMaterial)
                        .ToList();
                }
                else
                {
                    materials.Add(defaultMaterial);
                }

                // An absent or empty height list yields the single default height.
                if (!da.GetDataList(5, hs))
                {
                    hs.Add(defaultHeight);
                }
            }

            elemIds = new List<String>();
            if (b_beamid && gh_id.TryConvertElementIDOld(out String id))
            {
                elemIds.Add(id);
            }
            else
            {
                elemIds.Add(DefaultID);
            }

            ecceZ = new List<double>() { 0 };
            heights = lengthConv.toBase(hs);

            familyName = gh_family.Value;
            crosecName = gh_name.Value;
            color = b_color ? (Color?)gh_color.Value : null;

        }

        /// <summary>
        /// Indices 0 to 3 registered here are the same indices the static helpers read as family,
        /// name, identifier and colour. Reordering these registrations would make the helpers read
        /// the wrong data.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter(
                Properties.Resources._FamilyNameOfCross_minus_Section,
                Properties.Resources._Family,
                Properties.Resources._FamilyNameOfCross_minus_SectionDefinesAGroupOfCross_minus_SectionsForCross_minus_SectionOptimization,
                GH_ParamAccess.item,
                DefaultFamily);

            // Optional is set right after each add, because Params.Input[n] refers to the
            // parameter just registered.
            Params.Input[0].Optional = true;

            pManager.AddTextParameter(
                Properties.Resources._NameOfCross_minus_Section,
                Properties.Resources._Name,
                Properties.Resources._TheNameServesToIdentifyACross_minus_SectionUniquelyUponSelectionFromAListOfCross_minus_Sections,
                GH_ParamAccess.item,
                DefaultName);

            Params.Input[1].Optional = true;

            pManager.AddGenericParameter(
           Properties.Resources._Element_or_Identifier,
             Properties.Resources._Elem_or_Id,
           Properties.Resources._IdentifierOfBeamOrBeamWithIdentifierToAttachCross_minus_SectionTo,
           GH_ParamAccess.item);

            Params.Input[2].Optional = true;

            pManager.AddColourParameter(
                Properties.Resources._Color,
              Properties.Resources._Color,
                Properties.Resources._ColourOfTheCrossSection,
                GH_ParamAccess.item);

            Params.Input[3].Optional = true;

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
            new Param_CrossSection(),
                    Properties.Resources._Cross_minus_Section,
                    Properties.Resources._CroSec,
                    Properties.Resources._Cross_minus_SectionWhichWasCreated);
        }

        #endregion

        #region inherited methods

        /// <summary>
        /// Adds every sub-component before letting each register its units, so the list order
        /// decides both the order of units and the matching order in SolveInstance. The Shell and
        /// RCStandard types are added twice, once with true and once with false.
        /// </summary>
        protected override void RegisterEvaluationUnits(EvaluationUnitManager manager)
        {
            _subcomponents.Add(new SubComponent_CroSec_I(this));
            _subcomponents.Add(new SubComponent_CroSec_Box(this));
            _subcomponents.Add(new SubComponent_CroSec_Circle(this));

            _subcomponents.Add(new SubComponent_CroSec_Shell(this, true));
            _subcomponents.Add(new SubComponent_CroSec_Shell(this, false));

            _subcomponents.Add(new SubComponent_CroSec_Shell_RCStandard(this, true));
            _subcomponents.Add(new SubComponent_CroSec_Shell_RCStandard(this, false));

            _subcomponents.Add(new SubComponent_CroSec_Spring(this));
            _subcomponents.Add(new SubComponent_CroSec_Trapezoid(this));

            foreach (var component in _subcomponents)
            {
                component.registerEvaluationUnits(manager);
            }
        }

        protected override void OnComponentLoaded()
        {
            // The base runs first, then every sub-component gets its own load hook.
            base.OnComponentLoaded();

            foreach (var component in _subcomponents)
            {
                component.OnComponentLoaded();
            }
        }

        /// <summary>
        /// Does nothing when no unit is selected. Otherwise it delegates to the matching
        /// sub-component and returns at once. A non-empty message is shown with a downstream
        /// warning appended. A unit name that no sub-component matches throws.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess da, EvaluationUnit unit)
        {
            if (unit != null)
            {
                foreach (var component in _subcomponents)
                {
                    if (unit.Name.Equals(component.name()))
                    {
                        component.SolveInstance(
                            da, out string msg, out GH_RuntimeMessageLevel level);
                        if (msg != String.Empty)
                        {
                            AddRuntimeMessage(
                                level, msg + " May cause errors further downstream.");
                        }

                        return;
                    }
                }

                throw new Exception("Invalid sub-component");
            }
        }

        #endregion
    }
}
