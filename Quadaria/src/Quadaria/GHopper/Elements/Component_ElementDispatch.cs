/*
 * Splits an input list of elements into selected and rejected outputs by matching identifier
 * patterns against each element's primary and secondary ids. On the first iteration, or when the
 * element list differs from the one kept from the last rebuild, the component builds an IdMapper
 * from ids to list positions. It caches that mapper and the list in two fields and reuses them
 * otherwise. The matched positions are sorted and walked alongside the element list, so each
 * element goes into exactly one of the two trees. Each element's branch is the target path
 * extended by its index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using Quadaria.GHopper.Utilities;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Elements {
  public class Component_ElementDispatch : GH_Component {
    /// <summary>
    /// These hold the element list and the IdMapper built from it during the most recent rebuild.
    /// They are read only in the reuse branch of SolveInstance.
    /// </summary>
    List<GH_Element> _in_gh_beams_prev_iteration;
    IdMapper _elem_select_prev_iteration;

    public Component_ElementDispatch()
      : base(Resources._DispatchElementsFromListOfElements_Quadaria3D_,
        Resources._DispatchElements,
        Resources._DispatchesElementsFromAListOfElementsAccordingToGivenCriteriaToTwoGroupsSelectedOrRejected,
        CategoryName.name(),
        SubCategoryName.model()) {
      Hidden = true;
    }

    public override Guid ComponentGuid {
      get { return new Guid("{63CE504A-EA13-4F2D-B38E-B563A0F59CFF}"); }
    }

    public override GH_Exposure Exposure { get { return GH_Exposure.quarternary; } }

    protected override Bitmap Icon { get { return Resources.DispatchElement; } }

    protected override void RegisterInputParams(GH_InputParamManager pManager) {
      pManager.AddParameter(new Param_Element(), Resources._Elements, Resources._Elems, Resources._ListOfElementsToDispatchFrom, GH_ParamAccess.list);
      pManager.AddTextParameter(Resources._ElementIdentifiers, Resources._ElemIds, Resources._ListOfIdentifiersOfElementsWhichShallBeUsedForSelection, GH_ParamAccess.list);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
      pManager.RegisterParam(new Param_Element(), Resources._SelectedElements, Resources._SElem, Resources._ElementsWhichWereSelected);
      pManager.RegisterParam(new Param_Element(), Resources._RejectedElements, Resources._RElem, Resources._ElementsWhichWereRejected);
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">
    /// The DA object can be used to retrieve data from input parameters and
    /// to store data in output parameters.
    /// </param>
    protected override void SolveInstance(IGH_DataAccess DA) {
      // input data
      List<GH_Element> in_gh_beams = new List<GH_Element>();
      // Both list inputs must be readable; if either fails, nothing is written to the outputs.
      if (!DA.GetDataList(0, in_gh_beams))
        return;
      List<GH_String> in_gh_selections = new List<GH_String>();
      if (!DA.GetDataList(1, in_gh_selections))
        return;
      List<string> in_selections = new List<string>();
      foreach (GH_String in_gh_selection in in_gh_selections) {
        string st = StringUtil.RemoveInvisibleChars(in_gh_selection.Value);
        // filter out weird chars
        st = System.Text.RegularExpressions.Regex.Replace(st, @"[^\x20-\x7F]", string.Empty);
        if (st != "")
          in_selections.Add(st);
      }

      IdMapper elem_selector;
      if (DA.Iteration == 0 || !in_gh_beams.Equals(this._in_gh_beams_prev_iteration)) {
        // create new collector
        elem_selector = new IdMapper();
        for (int e_index = 0; e_index < in_gh_beams.Count; e_index++) {
          string primary_id = in_gh_beams[e_index].Value.id;
          IEnumerable<string> secondary_ids = in_gh_beams[e_index].Value.ids_secondary;
          // The primary id and every secondary id are mapped to the same list index. A pattern
          // that hits any of them therefore selects that element.
          elem_selector.Enlist(primary_id, e_index);
          elem_selector.Enlist(secondary_ids, e_index);
        }
        // save this GH beam for comparison with next iteration
        this._in_gh_beams_prev_iteration = in_gh_beams;
        this._elem_select_prev_iteration = elem_selector;
      }
      else {
        // reuse previous collector
        elem_selector = this._elem_select_prev_iteration;
      }

      List<int> match_inds = elem_selector.Select(in_selections);
      DataTree<GH_Element> selected = new DataTree<GH_Element>();
      DataTree<GH_Element> rejected = new DataTree<GH_Element>();

      // rebranch ouput datatree for both outputs
      GH_Path branch = DA.ParameterTargetPath(0);
      // Sorting is needed because the loop below consumes match_inds in ascending order. The
      // appended -1 never equals an index, so once every match is used, the comparison keeps
      // failing without reading past the list. Example: Select returns {2, 0}, which becomes {0,
      // 2, -1}; for four elements, 0 and 2 are selected and 1 and 3 are rejected.
      match_inds.Sort();
      match_inds.Add(-1); // To enable distributing the last element of match_inds to one of the trees.
      for (int e_index = 0, match_index = 0; e_index < in_gh_beams.Count; e_index++) {
        // Both trees use the same path for a given element. With target path {0}, the fourth
        // element goes to {0;3}, whichever tree receives it.
        GH_Path new_path = branch.AppendElement(e_index);

        if (match_inds[match_index] == e_index) {
          match_index++;
          selected.Add(in_gh_beams[e_index], new_path);
        }
        else {
          rejected.Add(in_gh_beams[e_index], new_path);
        }
      }
      // Each output receives its own tree, so an element's branch shows up in only one of the two
      // outputs.
      DA.SetDataTree(0, selected);
      DA.SetDataTree(1, rejected);
    }
  }
}
