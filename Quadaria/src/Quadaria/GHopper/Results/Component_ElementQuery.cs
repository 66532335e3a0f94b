/*
 * Grasshopper component that queries the elements of a structural model through two switchable
 * sub-components, one for 1D and one for 2D elements. RegisterEvaluationUnits creates both
 * sub-components, stores each under its name in _subComponents, and lets each one register its
 * evaluation unit. SolveInstance picks the sub-component whose name matches the active unit and
 * hands it the data access. The static ReadDefaultInputParams reads the shared inputs (the model
 * on input 0 and element identifiers on input 1) and turns them into active model elements.
 * OnComponentLoaded forwards to every stored sub-component, so it relies on registration having
 * filled the dictionary first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Special;

using Quadaria.Elements;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Results
{
    public class Component_ElementQuery : GH_SwitcherComponent
    {
        private const GH_Exposure _defaultExposure = GH_Exposure.primary;
        private const String DefaultElementId = "";
        /// <summary>
        /// Maps each sub-component name to its instance; a name must equal the EvaluationUnit.Name
        /// that SolveInstance looks up. The capacity of 2 matches the two sub-components added in
        /// RegisterEvaluationUnits.
        /// </summary>
        private readonly Dictionary<String, SubComponent> _subComponents = 
            new Dictionary<string, SubComponent>(2);

        public Component_ElementQuery()
          : base(
              Properties.Resources._ElementQuery_Quadaria3D_,
              $"{Properties.Resources._ElemQuery}{StringUtil.EnglishNickname("ElemQuery")}",
              Properties.Resources._QueryElementPropertiesForGivenElements,
              CategoryName.name(),
              SubCategoryName.results())
        {
            Hidden = true;
        }

        public override Guid ComponentGuid => new Guid("7701B795-0686-4E03-AE8D-1D7E59F1AAC8");

        public override GH_Exposure Exposure => _defaultExposure;
        public override String UnitMenuName => "Element Type:";

        #region Icon
        protected override Bitmap Icon => Properties.Resources.ElementQuery;
        #endregion

        #region Component_IElementQuery

        /// <summary>
        /// Leaves both outputs null when input 0 has no data or holds a model with no value, so
        /// callers must test model before using elements. Otherwise the identifiers from input 1
        /// are split into ids and guids, each list is mapped to element indices, and only elements
        /// whose IsActive is true are kept.
        /// </summary>
        public static void ReadDefaultInputParams(IGH_DataAccess da, out Model model, out ModelElement[] elements)
        {
            model = null;
            elements = null;

            GH_Model inGHModel = null;
            if (!da.GetData(0, ref inGHModel))
                return;
            if (inGHModel?.Value == null)
                return;
            model = inGHModel.Value;

            List<IGH_Goo> inElementInput = new List<IGH_Goo>();
            var (elemIDs, elemGuids) = ComponentUtilities.GetElementIds(
                da.GetDataList(1, inElementInput), DefaultElementId, inElementInput);
            // Concat keeps the indices from both lookups without removing repeats, so an element
            // matched by both an id and a guid is returned twice.
            elements = model.ElementInds(elemIDs)
                .Concat(model.ElementInds(elemGuids))
                .Select(elemInd => inGHModel.Value.elems[elemInd])
                .Where(elem => elem.IsActive)
                .ToArray();
        }

        #endregion

        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();

            foreach (var item in _subComponents)
            {
                item.Value.OnComponentLoaded();
            }
        }

        protected override void RegisterEvaluationUnits(EvaluationUnitManager manager)
        {
            SubComponent subComponent = null;

            subComponent = new SubComponent_Element1dQuery(this);
            // Dictionary.Add throws on a repeated key, so each sub-component must report a
            // distinct name and this method must not fill the dictionary twice.
            _subComponents.Add(subComponent.name(), subComponent);

            subComponent = new SubComponent_Element2dQuery(this);
            _subComponents.Add(subComponent.name(), subComponent);

            foreach (var item in _subComponents)
            {
                item.Value.registerEvaluationUnits(manager);
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(
                parameter: new Param_Model(), 
                name: Properties.Resources._Model, 
                nickname: Properties.Resources._Model, 
                description: Properties.Resources._ModelFromWhichToQueryTheElements, 
                access: GH_ParamAccess.item);

            pManager.AddGenericParameter(
                name: Properties.Resources._Elements_or_Identifiers, 
                nickname: Properties.Resources._Elems_or_Ids, 
                description: Properties.Resources._ElementsOrIdentifiersOfElementsToBeQueriedByDefaultAllElementsAreIncluded, 
                access: GH_ParamAccess.list);
            // Marking input 1 optional lets the component solve with only a model connected.
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // These conversions supply the unit labels (unitB) that appear in the mass and volume
            // output names and descriptions.
            UnitsConversionFactory conv = UnitsConversionFactory.Conv();
            UnitConversion massConv = conv.kg();
            UnitConversion areaConv = conv.m2();
            UnitConversion volConv = conv.m3();

            pManager.AddParameter(new Param_Model(), Properties.Resources._Model, Properties.Resources._Model, 
                Properties.Resources._QueriedModel, GH_ParamAccess.item);
            pManager.AddParameter(new Param_Element(), Properties.Resources._Element, Properties.Resources._Elem, 
                "Querried elements.", GH_ParamAccess.list);

            pManager.AddNumberParameter(
                name: string.Format(Properties.Resources._Mass0, massConv.unitB),
                nickname: Properties.Resources._Mass,
                description: string.Format(Properties.Resources._MassOfTheElements0, massConv.unitB),
                access: GH_ParamAccess.list
                );

            pManager.AddNumberParameter(
                name: string.Format(Properties.Resources._Volume0, volConv.unitB),
                nickname: Properties.Resources._Volume,
                description: string.Format(Properties.Resources._VolumeOfTheElements0, volConv.unitB),
                access: GH_ParamAccess.list
                );

            pManager.AddMeshParameter(
                name: Properties.Resources._Meshes,
                nickname: Properties.Resources._Meshes,
                description: Properties.Resources._MeshesOfTheElements,
                access: GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess da, EvaluationUnit unit)
        {
            // With no active evaluation unit nothing is solved and the outputs stay unset.
            if (unit == null)
                return;

            // unit.Name selects the sub-component; a name missing from _subComponents throws
            // rather than producing empty outputs.
            if (!_subComponents.TryGetValue(unit.Name, out var subComponent))
            {
                throw new Exception("Invalid sub-component");
            }

            subComponent.SolveInstance(da, out var errorMessage, out var messageLevel);

            // The sub-component reports problems through errorMessage and messageLevel, and a
            // non-empty message becomes a runtime message at that level.
            if (errorMessage != string.Empty)
            {
                AddRuntimeMessage(messageLevel, $"{errorMessage} May cause errors further downstream.");
                return;
            }
        }
    }
}
