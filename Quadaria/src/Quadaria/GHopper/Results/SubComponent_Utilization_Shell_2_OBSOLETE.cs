/*
 * Reports per-face utilization of shell elements for one load case as the "Shells" subcomponent of
 * a component with evaluation units. Its evaluation unit declares no extra parameters, so
 * SolveInstance reads only the model, elements and load-case inputs at 0 to 2. SolveInstance
 * resolves the load case, collects element ids with a fallback, and records the model's
 * combination names in _loadCaseOptions. BeforeSolveInstance hands those names to the value lists
 * on input 2 at the next solve. The model is cloned, prepared with fe2model and passed to
 * Utilization_Shell.solve. The per-face maxima are written as a data tree.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Special;

using Quadaria.GHopper.Models;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using Quadaria.GHopper.Utilities;


namespace Quadaria.GHopper.Results
{
    /// <summary>
    /// This subcomponent reports the utilization of a model's shell elements for a given load case.
    /// </summary>
    public class SubComponent_Utilization_Shell_2_OBSOLETE : SubComponent
    {
        #region members

                /// <summary>
                /// Fallback element id used when no usable element input is given.
                /// </summary>
                readonly string _defaultId = String.Empty;
                /// <summary>
                /// Replaced in each SolveInstance that passes the load-case check, so
                /// BeforeSolveInstance always offers the names from the previous solve.
                /// </summary>
                List<string> _loadCaseOptions = new List<string>();
        #endregion

        #region public interface

        public SubComponent_Utilization_Shell_2_OBSOLETE(IGH_Component component) : base(component)
        { }

        public override string name()
        {
            return "Shells";
        }
        public override string display_name()
        {
            return "Shells";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager manager)
        {
            EvaluationUnit evalUnt = 
                new EvaluationUnit(
                    name(), 
                    display_name(), 
                    "Returns for shells the ratio between Van Mises Stress and yield stress " +
                    "for each face is returned. Buckling is not considered. " +
                    "'1' means 100%",
                    subSubCategory:null)
                    { Icon = Properties.Resources.Utilisation };
            manager.RegisterUnit(evalUnt);
        }

        /// <summary>
        /// Fills the value lists attached to input 2 with the last stored combination names, in
        /// check-list mode.
        /// </summary>
        public override void BeforeSolveInstance(GH_Component component)
        {
            const GH_ValueListMode GH_VALUELIST_MODE_MULTI_SELECT = GH_ValueListMode.CheckList;
            ValueListUtils.updateValueLists(
                component,
                2,
                _loadCaseOptions,
                null,
                GH_VALUELIST_MODE_MULTI_SELECT);
        }

        /// <summary>
        /// The out parameters are assigned first so every early return still hands back a level and
        /// message.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
        {
            level = GH_RuntimeMessageLevel.Warning;
            msg = string.Empty;

            // input

            GH_Model gh_mdl = null;
            if (!da.GetData(0, ref gh_mdl)) return;
            if (gh_mdl?.Value == null) return;

            List<IGH_Goo> obj_ids = new List<IGH_Goo>();
            bool objectsToCheckPresent = da.GetDataList(1, obj_ids);

            // read optional load case Id
            IGH_Goo load_case_i = null;
            bool loadCaseGiven = da.GetData(2, ref load_case_i);

            // perform some checks

            bool abortFlag = false;

            string loadCaseName = null;
            // A given load case is matched by index or name against the combination names;
            // otherwise the first combination is used, and First throws when there are none.
            if (loadCaseGiven)
            {
                IEnumerable<string> lcCbNames = gh_mdl.Value?.lcActivation.LoadCaseCombinationNames;
                if (!IGHGooExtensions.TryConvertToLoadCase(load_case_i, lcCbNames, out loadCaseName))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The load case input is neither a valid index or name.");
                    abortFlag = true;
                }
            }
            else
                loadCaseName = gh_mdl.Value?.lcActivation.LoadCaseCombinationNames.First();

            if (abortFlag)
                return;

            // process input

            #region element Ids

            List<string> elemids = new List<string>();
            if (objectsToCheckPresent)
                foreach (var id in obj_ids)
                    if (id.TryConvertToElementId(out string curId))
                        elemids.Add(curId);

            // if there is no usable input then use default id for all shell
            if (!elemids.Any())
                elemids.Add(_defaultId);

            #endregion

            // Stored after the load-case check, so a rejected load case leaves the previous names
            // in place.
            _loadCaseOptions =
                gh_mdl.Value?.lcActivation.LoadCaseCombinationNames.ToList();

            Model quadariaModel = gh_mdl.Value.Clone();
            // fe2model is applied to the object returned by Clone, and that object is what output
            // 0 returns.
            quadariaModel.fe2model();

            // calculate shell utilization
            List<List<List<double>>> util = new List<List<List<double>>>();
            List<List<List<int>>> ids = new List<List<List<int>>>();                       
            IEnumerable<int> cloadIdcs;
            try
            {
                // util is nested as shell, then face, then values per face. The solver message
                // only raises the level here and reaches the caller through msg.
                Utilization_Shell.solve(quadariaModel, elemids, loadCaseName, out util, out ids, out msg, out cloadIdcs);

                if (msg != string.Empty) 
                    level = GH_RuntimeMessageLevel.Warning;
            }
            catch (Exception e)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Model of iteration #{da.Iteration}: {e.Message}");
                return;
            }
                        
            // extract max utils per element
            var ret = util.Select(shellUtil => shellUtil.Select(faceUtil => faceUtil.Max()).ToList()).ToList();

            // The target path of output 0 for this iteration serves as the base path that
            // ToGH.DataTree combines with the load-case indices from solve.
            GH_Path path = da.ParameterTargetPath(0);
            // assign output
            da.SetData(0, new GH_Model(quadariaModel));
            da.SetDataTree(1, ToGH.DataTree(ret, cloadIdcs, path));
        }
    }

    #endregion
}
