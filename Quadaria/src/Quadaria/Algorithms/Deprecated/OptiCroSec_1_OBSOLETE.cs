/*
 * Grasshopper component, hidden from the toolbar, that picks a cross section from a given list for
 * each selected beam. SolveInstance clones the model and groups the candidate sections by family
 * id. It then builds an feb Deform and Response and an elastic or plastic designer, registers
 * single elements and uniform groups, and runs the optimization. After recomputing displacements
 * and member forces, it writes the chosen sections back into the model's elements and outputs the
 * model, a message, the mass, and per-load-case displacements and elastic energies. The private
 * helpers fill the designer and build the family mapping, and SolveInstance calls them in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.CrossSections;
using Quadaria.Utilities;

namespace Quadaria.Algorithms.Deprecated
{
  public class OptiCroSec_1_OBSOLETE : GH_Component
  {
    #region default parameters

    /// <summary>
    /// An empty id is the default for both the beam-id and group-id inputs; entries equal to "" are
    /// skipped when ids are collected.
    /// </summary>
    private static string default_beamId = "";
    private static int default_max_iter = 5;
    private static bool default_elast_design = true;
    private static int default_n_samples = 3;
    /// <summary>
    /// A negative limit means no displacement limit, as the MaxDisp input states.
    /// </summary>
    private static double default_max_deform = -1.0;

    #endregion

    public OptiCroSec_1_OBSOLETE()
      : base("Optimize Cross Section  Deprecated! (quadaria)", "OptiCroSec Depr.!"
            , "Selects optimum cross sections for beams in the model"
            , "Quadaria", "Algorithms")
    {
    }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      var conv = UnitsConversionFactories.Conv();
      pManager.AddParameter(new Models.Param_Model(), "Model", "Model", "Model for which to calculate deflections", GH_ParamAccess.item);
      // Each Optional flag is set by position, so the pManager index has to match the order in
      // which the inputs are registered (0 Model through 7 MaxDisp).
      pManager.AddIntegerParameter("Iterations", "Iter", "Maximum number of iterations to be used for the cross section optimization. Cross section optimization as implemented here is an iterative process. If stopped prematurely results do not converge and may be incorrect.", GH_ParamAccess.item, default_max_iter); pManager[1].Optional = true;
      pManager.AddIntegerParameter("Number of sample points", "nSamples", "Number of sample points where cross section forces and resistance are compared for cross section design.", GH_ParamAccess.item, default_n_samples); pManager[2].Optional = true;
      pManager.AddTextParameter("Beam Ids", "BeamIds", "List of identifiers of beams that take part in cross section design. By default the whole structure is included.", GH_ParamAccess.list, default_beamId); pManager[3].Optional = true;
      pManager.AddParameter(new CrossSections.Param_CrossSection(), "Cross sections", "CroSecs", "List of cross sections for the optimization.\nMake sure that the more preferable (lighter) profiles come first in the list.\nSearch for sufficient cross section starts at the beginning of the list and ends as soon as a sufficient cross section is found.The beams you want to optimize must have an initial cross section whose family attribute matches that of the cross sections in the list you want to use for optimization.", GH_ParamAccess.list);
      pManager.AddBooleanParameter("Elastic design of cross sections", "elast?", "True: elastic cross section design; false: plastic cross section design. Default: true.", GH_ParamAccess.item, default_elast_design); pManager[5].Optional = true;
      pManager.AddTextParameter("Group Ids", "GroupIds", "list of identifiers of beams that shall have uniform cross section.", GH_ParamAccess.list, default_beamId); pManager[6].Optional = true;
      pManager.AddNumberParameter("Maximum displacement" + conv.m().unitB, "MaxDisp", "Maximum admissible displacement " + conv.m().unitB + " for all load cases. If negative no limit exists.", GH_ParamAccess.item, default_max_deform); pManager[7].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      var conv = UnitsConversionFactories.Conv();
      pManager.RegisterParam(new Param_Model(), "model with optimized cross sections", "Model", "Model with optimized cross sections");
      pManager.Register_StringParam("Info", "Info", "Information regarding the cross section design process");
      pManager.Register_DoubleParam("Mass" + conv.kg().unitB, "Mass", "Mass of structure in " + conv.kg().unitB);
      pManager.Register_DoubleParam("maximum displacement" + conv.m().unitB, "Disp", "Maximum displacement " + conv.m().unitB + " of each load-case of the model at end-points and mid-points of elements");
      pManager.Register_DoubleParam("elastic energy" + conv.kNm().unitB, "Energy", "Internal elastic energy " + conv.kNm().unitB + " of each load-cases of the model");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {

      this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");

      GH_Model gh_model = null;
      if (!DA.GetData(0, ref gh_model)) return;

      var in_gh_crosec = new List<GH_CrossSection>();
      // The component stops without output if no cross-section list is connected.
      if (!DA.GetDataList(4, in_gh_crosec)) return;

      Dictionary<string, int> family_ids;
      // family_ids maps each family string to an integer id starting at 1; the model uses it below
      // to tag its elements.
      var feb_crosecs = groupCrossSections(in_gh_crosec, out family_ids);

      GH_Boolean elast_design_ = new GH_Boolean(default_elast_design);
      DA.GetData(5, ref elast_design_);

      GH_Integer max_iter_ = new GH_Integer(default_max_iter);
      DA.GetData(1, ref max_iter_);

      GH_Integer n_samples_ = new GH_Integer(default_n_samples);
      DA.GetData(2, ref n_samples_);

      string msg = "";

      // The optimization runs on a clone whose FE model is deep-cloned, so resizing sections does
      // not act on the input model's FE data.
      Model mdl_opt = (Model)gh_model.Value.Clone();
      mdl_opt.deepCloneFEModel();

      mdl_opt.setCroSecGroupIds(family_ids);

      if (!optiCroSecsApplyToModel(mdl_opt, family_ids))
      {
        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "None of the elements in the model belongs to a cross section family given for optimization.");
      }

      if (in_gh_crosec.Count == 1)
      {
        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "There is only one cross section in input-plug 'CroSecs' to select from. Define a list of cross sections for the optimizer to select from.");
      }

      feb.Deform febDeform = new feb.Deform(mdl_opt.febmodel);
      feb.Response febResp = new feb.Response(febDeform);

      // Declared as the elastic type; the plastic designer is assigned to it below, so
      // ElemSLDimPlastic derives from ElemSLDimElastic.
      feb.ElemSLDimElastic designer;

      // At least two sample points are used; an input of 1 becomes 2.
      uint n_samples = Math.Max(2, (uint)n_samples_.Value);

      if (elast_design_.Value)
      {
        // The same maximum iteration count is passed for both of the two iteration arguments.
        designer = new feb.ElemSLDimElastic(
                febResp,
                (uint)max_iter_.Value,
                (uint)max_iter_.Value,
                0,
                n_samples
            );
      }
      else
      {
        designer = new feb.ElemSLDimPlastic(
                febResp,
                (uint)max_iter_.Value,
                (uint)max_iter_.Value,
                0,
                n_samples
            );
      }

      // The candidate sections have to be added before elements are registered or optimize runs.
      designer.add(feb_crosecs);
      UnitsConversionFactory conv = UnitsConversionFactories.Conv();
      double max_deform = default_max_deform;
      bool have_max_deform = DA.GetData(7, ref max_deform);
      // Only a supplied value is converted from display units to base units; the default -1 stays
      // -1 and so keeps meaning no limit.
      if (have_max_deform) max_deform = conv.m().toBase(max_deform);
      designer.maxDeformationTarget(max_deform);

      List<GH_String> gh_elems_on_id = new List<GH_String>();
      DA.GetDataList(3, gh_elems_on_id);
      addElementsToBeOptimized(mdl_opt, gh_elems_on_id, designer);

      List<GH_String> gh_elems_grp_id = new List<GH_String>();
      DA.GetDataList(6, gh_elems_grp_id);
      addGroupsToBeOptimized(mdl_opt, gh_elems_grp_id, designer);

      double penalty;
      try
      {
        // The returned penalty is reported as the number of cross sections that would need to
        // exceed the biggest member of their family.
        penalty = designer.optimize();

        if (penalty != 0)
        {
          msg += penalty + " cross sections need to be bigger than their biggest family member.";
        }
      }
      catch
      {
        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Could not optimize cross sections.");
        return;
      }

      try
      {
        // Displacements and forces are recomputed so the outputs below reflect the optimized
        // sections rather than the last design iteration.
        febResp.updateNodalDisplacements();
        febResp.updateMemberForces();
      }
      catch
      {
        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Could not calculate deformed model after optimization of cross sections.");
        return;
      }

      mdl_opt.maxDisp = 0.0;

      var disps = new List<double>();
      var energies = new List<double>();

      for (int i = 0; i < mdl_opt.numLC; i++)
      {
        var disp = febResp.maxDisplacement(i);
        mdl_opt.maxDisp = Math.Max(mdl_opt.maxDisp, disp);
        disps.Add(disp);

        // Elastic energy per load case is half its compliance, the same as in the second-order
        // analysis component.
        var energy = febResp.compliance(i) * 0.5;
        energies.Add(energy);
      }

      // nr_res maps a position in the input section list to the index of its copy in
      // mdl_opt.crosecs; -1 marks a section not yet copied.
      int[] nr_res = new int[in_gh_crosec.Count];
      for (int i = 0; i < nr_res.Length; i++) { nr_res[i] = -1; }

      // New list instances are made before entries are replaced, so the replacements below go into
      // lists that belong to mdl_opt.
      mdl_opt.elems = new List<ModelElement>(mdl_opt.elems);
      mdl_opt.crosecs = new List<CroSec>(mdl_opt.crosecs);

      for (int i = 0; i < mdl_opt.elems.Count; i++)
      {
        ModelElement el = mdl_opt.elems[i];
        // ipool is used as a position in in_gh_crosec and nr_res; -1 means the designer did not
        // handle this element, which then keeps its section.
        int ipool = designer.crosecElemInd2PoolInd(el.fe_id);
        if (ipool == -1) continue;

        if (nr_res[ipool] == -1)
        {
          // Each chosen section is cloned and added once; later elements with the same choice
          // reuse index j and only add their id.
          CroSec crosec = (CroSec)in_gh_crosec[ipool].Value.Clone();
          crosec.clearElemIds();
          nr_res[ipool] = crosec.addTo(mdl_opt.crosecs);
        }
        int j = nr_res[ipool];
        // The element's list index, as a string, is recorded as an element id on the section.
        mdl_opt.crosecs[j].AddElemId(i + "");

        // The element is cloned before its section is changed, so the element object taken over
        // from the input model is not modified.
        mdl_opt.elems[i] = (ModelElement)mdl_opt.elems[i].Clone();
        mdl_opt.elems[i].crossection = mdl_opt.crosecs[j];
      }

      // The native feb objects are disposed before output; none of them is used after this point.
      febDeform.Dispose();
      febResp.Dispose();
      designer.Dispose();

      DA.SetData(0, new GH_Model(mdl_opt));
      DA.SetData(1, msg);
      // Mass is taken from the updated model, so it reflects the newly assigned sections.
      DA.SetData(2, conv.kg().toUnit(mdl_opt.mass()));
      DA.SetDataList(3, conv.m().toUnit(disps));
      DA.SetDataList(4, conv.kNm().toUnit(energies));
    }

    /// <summary>
    /// Returns true as soon as one active element has a family present in family_ids, and false for
    /// an empty element list.
    /// </summary>
    private bool optiCroSecsApplyToModel(Model model, Dictionary<string, int> family_ids)
    {
      foreach (var elem in model.elems)
      {
        if (elem.is_active && family_ids.ContainsKey(elem.crossection.familyID)) return true;
      }
      return false;
    }

    /// <summary>
    /// Registers single elements with the designer. If every id is empty (the default input is ""),
    /// mixed_in_ids stays false and all active elements are added. For example ["", "A"] adds only
    /// the active elements that match "A". canBuckle is passed with each element.
    /// </summary>
    private void addElementsToBeOptimized(Model model, List<GH_String> gh_elems_on_id, feb.ElemSLDimElastic designer)
    {
      bool mixed_in_ids = false;
      if (gh_elems_on_id.Count != 0)
      {
        //get list of element sets
        List<string> elems_id = new List<string>();
        foreach (var ghb_el in gh_elems_on_id)
        {
          if (ghb_el.Value != "")
          {
            mixed_in_ids = true;
            elems_id.Add(ghb_el.Value);
          }
        }
        // Inactive elements among the selected indices are skipped.
        List<int> el_inds = model.element_selector.select(elems_id);
        foreach (int i in el_inds)
        {
          if (model.elems[i].is_active)
            designer.add(model.febmodel.element(model.elems[i].fe_id)
                , model.elems[i].canBuckle
                );
        }
      }
      if (!mixed_in_ids)
      {
        foreach (ModelElement me in model.elems)
        {
          if (me.is_active)
            designer.add(model.febmodel.element(me.fe_id)
                , me.canBuckle
                );
        }
      }
    }


    /// <summary>
    /// Each non-empty group id becomes one element vector that the designer treats as a unit, so
    /// all of its members receive one section.
    /// </summary>
    private void addGroupsToBeOptimized(Model model, List<GH_String> gh_elems_grp_id, feb.ElemSLDimElastic designer)
    {
      if (gh_elems_grp_id.Count == 0) return;

      List<string> elems_grp_id = new List<string>();
      foreach (var ghb_el in gh_elems_grp_id)
      {
        if (ghb_el.Value != "")
        {
          elems_grp_id.Add(ghb_el.Value);
        }
      }

      foreach (var grp_id in elems_grp_id)
      {
        var select = model.element_selector.select(grp_id);
        feb.VectElem fe_elemgroup = new feb.VectElem();
        // A group counts as able to buckle if any of its active members can buckle.
        bool buckle_issue = false;
        foreach (var se in select)
        {
          if (!model.elems[se].is_active) continue;
          if (model.elems[se].canBuckle) buckle_issue = true;
          fe_elemgroup.Add(model.febmodel.element(model.elems[se].fe_id));
        }
        designer.add(fe_elemgroup, buckle_issue);
      }
    }

    /// <summary>
    /// The cross sections have to be grouped by the families that will use
    /// them when evaluating the optimal section.
    /// </summary>
    /// <param name="family_ids">Receives the mapping to the groups of cross sections in the families</param>
    private feb.VectCroSec groupCrossSections(
        List<GH_CrossSection> in_gh_crosec,
        out Dictionary<string, int> family_ids)
    {
      feb.VectCroSec feb_crosecs = new feb.VectCroSec();
      family_ids = new Dictionary<string, int>();
      for (int i = 0; i < in_gh_crosec.Count; i++)
      {
        int family_id;
        CroSec value = in_gh_crosec[i].Value;

        // If a crosssection with no resistance is supplied the optimizator
        // can't converge so we rule this out:
        string id;
        bool noResistance = value.crossSectionHasNoResistance(out id);
        if (noResistance)
        {
          this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, id);
          break;
        }

        // Create new family ID or reuse one already made, the family ID is
        // a string supplied in cross section creation or modification:
        string family = value.familyID;
        if (family_ids.ContainsKey(family))
        {
          family_id = family_ids[family];
        }
        else
        {
          family_id = family_ids.Count + 1;
          family_ids[family] = family_id;
        }

        // The family id is used as cross section ID then the index of the
        // section is added to make review easier later:
        feb.ElementCroSec crosec = value.FECroSecs(family_id)[0];
        // The list position is stored on the FE section so that it can later be mapped back to the
        // input list.
        crosec.ind((uint)i);
        feb_crosecs.Add(crosec); ;
      }
      return feb_crosecs;
    }

    /// <summary>
    /// Provides an Icon for the component.
    /// </summary>
    protected override System.Drawing.Bitmap Internal_Icon_24x24
    {
      get
      {
        return Properties.Resources.QuadariaIcon_OptimizeCrossSection;
      }
    }

    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{EFD58D9A-5AAD-48DC-A760-DED83E7EC626}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }
  }
}
