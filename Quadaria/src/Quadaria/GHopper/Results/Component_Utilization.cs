/*
 * Provides a switchable Grasshopper component that reports element utilization for either beams or
 * shells. It owns one beam sub-component and one shell sub-component and registers their
 * evaluation units. Loading, pre-solve and solve calls are routed to the sub-component whose name
 * matches the selected unit. The component itself only declares the shared inputs and the model
 * output. A context menu entry expands the value lists on input 2 and re-runs the solution.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.CodeChecker;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using Rhino.Geometry;
using GH_IO.Serialization;
using Quadaria.Properties;

namespace Quadaria.GHopper.Results
{
    public class Component_Utilization : GH_SwitcherComponent
    {
        /// <summary>
        /// Filled in RegisterEvaluationUnits. Lookups by unit name take the first match, in the
        /// order beam then shell.
        /// </summary>
        private readonly List<SubComponent> _subcomponents = new List<SubComponent>();
        /// <summary>
        /// Default for the details input; with 0, intermediate results are not requested.
        /// </summary>
        private const int DefaultWithDetails = 0;

        public Component_Utilization()
            : base(
                Resources._UtilizationOfElements_Quadaria3D_,
                Resources._Utilization + StringUtil.EnglishNickname("Utilization"),
                Resources._ReturnsTheUtilizationOfBeamsOrShellsForEachLoadCaseAccordingToEurocode3ForShellsTheRatioBetweenVanMi,
                CategoryName.name(),
                SubCategoryName.results()
            )
        {
            Hidden = true;
        }

        /// <summary>
        /// Caption shown above the unit selection of the switcher.
        /// </summary>
        public override string UnitMenuName => "Utilization of:";

        public override Guid ComponentGuid => new Guid("AAF32025-4960-40E9-AEFA-0D620A549262");
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resources.Utilisation;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), Resources._AnalyzedModel, Resources._Model, Resources._ModelWithCalculatedDisplacements, GH_ParamAccess.item);
            pManager.AddParameter(new Param_CheckerBuilder(), "Checker", "Checker", "Cross-section checking procedures for structural elements. By default Beams get checked according to Eurocode 3, Shells are checked with respect to their material's strength properties.", GH_ParamAccess.list);
            Params.Input[1].Optional = true;
            pManager.AddGenericParameter(Resources._Elements_or_Identifiers, Resources._Elems_or_Ids, Resources._ElementsOrIdentifiersOfElementsForWhichToRetrieveUtilizationValuesByDefaultAllElementsAreIncluded, GH_ParamAccess.list);
            Params.Input[2].Optional = true;
            pManager.AddIntegerParameter(Resources._WithDetails_questionmark_, Resources._Details_questionmark_, Resources._IfTrueDetailsRegardingIntermediateResultsAreOutputAtDetails, GH_ParamAccess.item, DefaultWithDetails);
            Params.Input[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Model(), Resources._Model, Resources._Model, Resources._ModelFromWhichUtilizationValuesWereRetrieved);
        }

        protected override void RegisterEvaluationUnits(EvaluationUnitManager manager)
        {
            // The sub-components are created here, and each then registers its evaluation units
            // with the manager.
            _subcomponents.Add(new SubComponent_UtilizationBeam(this));
            _subcomponents.Add(new SubComponent_UtilizationShell(this));

            foreach (var subcomponent in _subcomponents)
            {
                subcomponent.registerEvaluationUnits(manager);
            }
        }

        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
            // Lets every sub-component react to loading after the base class has handled the
            // event.
            foreach (var subcomponent in _subcomponents)
            {
                subcomponent.OnComponentLoaded();
            }
        }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            base.AppendAdditionalComponentMenuItems(menu);
            Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
        }

        protected override void BeforeSolveInstance()
        {
            // Only the sub-component matching the active unit is prepared, and the return stops
            // the loop after the first match.
            foreach (var subComponent in _subcomponents.Where(subComponent => ActiveUnit.Name.Equals(subComponent.name())))
            {
                subComponent.BeforeSolveInstance(this);
                return;
            }
        }

        protected override void SolveInstance(IGH_DataAccess da, EvaluationUnit unit)
        {
            // With no selected unit there is nothing to compute.
            if (unit == null) return;
            // The unit passed in, not ActiveUnit, decides which sub-component solves.
            var c = _subcomponents.FirstOrDefault(subComponent => unit.Name.Equals(subComponent.name()));
            if (c == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid sub-component");
                return;
            }
            string msg;
            GH_RuntimeMessageLevel lvl;
            c.SolveInstance(da, out msg, out lvl);
        }

        /// <summary>
        /// from the existing value lists synthesize selection lists and 
        /// overwrite the value lists with the selection lists.
        /// </summary>
        private void ExpandValueLists(object sender, EventArgs e)
        {
            // Index 2 is the elements-or-identifiers input. Expiring the solution with recompute
            // set makes the expanded lists take effect at once.
            ValueListUtils.ExpandValueList(this, 2, GH_ValueListMode.DropDown, null);
            ExpireSolution(true);
        }
    }
}
