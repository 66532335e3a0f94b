using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using Quadaria.Elements;
using System;
using System.Collections.Generic;
using feb;
using Model = Quadaria.Models.Model;

namespace Quadaria.Algorithms.Deprecated {
  /// <summary>
  /// The earlier selector, which uses the native serviceability designer directly and maps the
  /// results back through pool indices.
  /// </summary>
  public class OptiCroSec_Depr_2
  {
    /// <summary>
    /// Method solving for optimized cross sections.
    /// </summary>
    /// <param name="in_model">The base model containing elements, supports and cross sections.</param>
    /// <param name="n_samples">The number of samples for computing a numerical spatial integral for forces in straight elements.</param>
    /// <param name="elast_design">True: uses elastic design.\n
    /// False: uses plastic design.</param>
    /// <param name="uls_iter">The number of iterations in the first optimization phase.</param>
    /// <param name="sls_iter">The number of iterations in the second optimization phase.</param>
    /// <param name="max_deform">The maximal allowed deformation in any load case.</param>
    /// <param name="elem_ids">A list of strings identifying the elements to be optimized individually.</param>
    /// <param name="elem_grp_ids">A list of element group ids.</param>
    /// <param name="in_crosec">A list of cross sections to select from during optimization.</param>
    /// <param name="max_displacements">The maximum displacement in each load case of the re-dimensioned model.</param>
    /// <param name="compliances">The compliances of the model in the different load cases.</param>
    /// <param name="message">The error message in case of failure.</param>
    /// <param name="model">The output model containing the re-dimensioned elements.</param>
    [Obsolete]
    public static void solve(Model               in_model,
      int                 n_samples,
      bool                elast_design,
      int                 uls_iter,
      int                 sls_iter,
      double              max_deform,
      List<string>        elem_ids,
      List<string>        elem_grp_ids,
      List<CroSec>        in_crosec,
      out List<double>    max_displacements,
      out List<double>    compliances,
      out string          message,
      out Model           model) {
      string errMsg;
      if (!Licenses.License.license_is_valid(in_model, out errMsg)) {
        throw new Exception(errMsg);
      }

      if (in_crosec.Count == 1) {
        throw new Exception("There is only one cross section in " +
                            "input-plug 'CroSecs' to select from. " +
                            "Define a list of cross sections for the " +
                            "optimizer to select from.");
      }

      message = string.Empty;

      model = in_model.Clone();
      model.cloneMaterialList();
      
      // Build FE model
      foreach (var crosec in in_crosec) {
        model.setCroSecMaterial(crosec);
      }
      model.buildFEModel(true);

      // create loads and supports.
      ModelBuilderFEB.AddLoadsAndSupports(model , model.lcActivation);
      
      var deform = new feb.DeformThII(model.febmodel);
      var response = new feb.Response(deform);
      
      // Make cross section groups to be iterated over.
      var cro_secs = groupCrossSections(model , in_crosec);

      // Create a Designer for re-dimensioning elements.
      int n = Math.Max(2 , Math.Abs(n_samples));
      // ElemSLDimPlastic is assigned to a variable of type ElemSLDimElastic, so it has to be a
      // subtype of it. Negative iteration counts are made positive.
      feb.ElemSLDimElastic elemDesigner;
      if (elast_design) 
        elemDesigner = new feb.ElemSLDimElastic(
          model.febmodel ,
          response,
          Math.Abs(uls_iter),
          Math.Abs(sls_iter),
          0.0,
          n);
      else 
        elemDesigner = new feb.ElemSLDimPlastic(
          model.febmodel ,
          response ,
          Math.Abs(uls_iter) ,
          Math.Abs(sls_iter) ,
          0.0,
          n);
      elemDesigner.add(cro_secs);
      elemDesigner.maxDeformationTarget(max_deform);

      // Add elements, sort them and create element states in each step
      addElementsToBeOptimized(model, elem_ids, elemDesigner);
      addGroupsToBeOptimized(model, elem_grp_ids, elemDesigner);

      // Optimize
      try {
        // Any nonzero value, negative values included, is reported as undersized sections.
        double buckled_groups = elemDesigner.optimize();
        if (buckled_groups != 0) {
          message += string.Empty
                     + buckled_groups.ToString() +
                     " cross sections need to be bigger than their biggest family member.";
        }
      }
      catch {
        throw new Exception("Could not optimize cross sections.");
      }

      // Update response analysis (so that max displacements are updated)
      try {
        response.update();
      } catch {
        throw new Exception("Could not calculate deformed model " +
                            "after optimization of cross sections.");
      }
      model.maxDisp = 0;
      max_displacements = new List<double>();
      compliances = new List<double>();
      for (int loadCase = 0 ; loadCase < model.lcActivation.NumberOfLoadCases ; loadCase++ ) {
        var energy = new feb.EnergyVisitor(
          model.febmodel ,
          model.febmodel.state(loadCase) ,
          loadCase);
        energy.visit(model.febmodel);

        double maxdisp = response.maxLoadCaseDisplacement(loadCase , 1);
        model.maxDisp = Math.Max(model.maxDisp , maxdisp);
        max_displacements.Add(maxdisp);

        double compliance = energy.elasticEnergy();
        compliances.Add(compliance);
      }

      // Maps a position in the candidate list to the index of the cloned section in the model. A
      // value of -1 means no clone has been made yet.
      int[] pool_ind_to_model_crosec = new int[in_crosec.Count];
      for (int i = 0; i < pool_ind_to_model_crosec.Length; i++)
      {
        pool_ind_to_model_crosec[i] = -1;
      }

      // Create new copies on existing model!
      model.elems = new List<ModelElement>(model.elems);
      model.crosecs = new List<CroSec>(model.crosecs);
      
      for (int elem_i = 0; elem_i < model.elems.Count; elem_i++) {
        var elem = model.elems[elem_i];      

        // The pool index equals the position in in_crosec, because groupCrossSections sets ind(i)
        // to that position.
        int pool_index = 
          elemDesigner.crosecElemInd2PoolInd(elem.fe_id);

        // New cross section!
        if (pool_index != -1) {
          int model_ind;
          if (pool_ind_to_model_crosec[pool_index] == -1) {
            // We have a cross section family to be cloned..
            var clone = in_crosec[pool_index].Clone();
            clone.clearElemIds();
            pool_ind_to_model_crosec[pool_index] = model.crosecs.Count;
            model.crosecs.Add(clone);
          }

          model_ind = pool_ind_to_model_crosec[pool_index];
          model.crosecs[model_ind].AddElemId(string.Empty + elem_i.ToString());
          model.elems[elem_i] = model.elems[elem_i].Clone();
          model.elems[elem_i].crosec = model.crosecs[model_ind];
        }
      }
      // Rebuilds the material and cross-section lists after new sections have been added.
      model.initMaterialCroSecLists();

      GC.KeepAlive(deform);
      GC.KeepAlive(response);
      GC.KeepAlive(elemDesigner);
    }

    /// <summary>
    /// Groups the given cross sections by family and assigns family indices to the model's cross sections.
    /// </summary>
    /// <param name="model">Model to be optimized.</param>
    /// <param name="in_crosec">Cross sections to select from.</param>
    /// <returns>The cross sections converted for the finite element model.</returns>
    private static VectCroSec groupCrossSections(Model model , List<CroSec> in_crosec) {
      // Families are numbered from 1 in the order they first appear, so 0 is free to mean "not
      // optimised". For example, families A, B, A become 1, 2, 1.
      var cro_secs = new feb.VectCroSec();
      var familyID2crosec_ind = new Dictionary<string , int>();
      for (int i = 0 ; i < in_crosec.Count ; i++) {
        var cs = in_crosec[i];
        string msg;
        if (cs.crossSectionHasNoResistance(out msg)) {
          throw new Exception(msg);
        }

        string famName = cs.familyID;
        int cs_index;
        if (familyID2crosec_ind.ContainsKey(famName)) {
          cs_index = familyID2crosec_ind[famName];
        } else {
          cs_index = familyID2crosec_ind.Count + 1;
          familyID2crosec_ind[famName] = cs_index;
        }
        var feb_cs = cs.febCroSec(model , model.febmodel , cs_index);
        // Ownership passes to the native vector that the designer keeps.
        feb_cs.swigCMemOwn = false;
        feb_cs.ind(i);
        cro_secs.Add(feb_cs);
      }

      // At least one active element must use a given family, otherwise the optimisation would have
      // nothing to act on.
      bool hit = false;
      foreach (var me in model.elems) {
        if (!me.IsActive) continue;

        if (familyID2crosec_ind.ContainsKey(me.crosec.familyID)) {
          hit = true;
          break;
        }
      }
      if (!hit) {
        throw new Exception("None of the elements in the model belongs to " +
                            "a cross section family given for optimization.");
      }

      // This assumes the index of model.crosecs matches the index of elemCroSec. A family that was
      // not given gets index 0.
      for (int i = 0 ; i < model.crosecs.Count ; i++) {
        int family_index = 0;
        familyID2crosec_ind.TryGetValue(model.crosecs[i].familyID, out family_index);
        model.febmodel.elemCroSec(i).setFamilyIndex(family_index);
      }

      return cro_secs;
    }

    private static void addElementsToBeOptimized(
      Model model, List<string> elem_ids,
      feb.ElemSLDimElastic designer) {
      // True when the list is empty or contains only empty strings. In either case every active
      // element is optimised.
      bool hasNotBeenSet(List<string> e_ids) {
      foreach (string sub_str in e_ids) {
        if (sub_str != String.Empty) {
          return false;
        }
      }
      return true;
    }
      if (!hasNotBeenSet(elem_ids)) {
        foreach (var elem_id in elem_ids) {
          if (elem_id == string.Empty) {
            continue;
          }
          foreach (int elem_ind in model.element_selector.Select(elem_id)) {
            if (!model.elems[elem_ind].IsActive) {
              continue;
            }
            // Each selected element is added one by one. An element chosen by several ids is added
            // again for each id.
            designer.add(
              model.febmodel.element(model.elems[elem_ind].fe_id) ,
              model.elems[elem_ind].canBuckle);
          }
        }
      } else {
        foreach (var elem in model.elems) {
          if (!elem.IsActive) {
            continue;
          }
          designer.add(model.febmodel.element(elem.fe_id), elem.canBuckle);
        }
      }
    }
    private static void addGroupsToBeOptimized(
      Model model, List<string> elem_grp_ids, feb.ElemSLDimElastic designer) {
      foreach (var elem_grp_id in elem_grp_ids) {
        if (elem_grp_id == string.Empty) {
          continue;
        }
        // Select elements from group
        var elemIndSubset = model.element_selector.Select(elem_grp_id);
        var febElemSubset = new VectElem();
        bool canBuckle = false;
        foreach (var elem_ind in elemIndSubset) {
          if (!model.elems[elem_ind].IsActive)
            continue;

          if (model.elems[elem_ind].canBuckle)
            canBuckle = true;

          febElemSubset.Add(model.febmodel.element(model.elems[elem_ind].fe_id));
        }

        // A group of only inactive elements is still added, with an empty subset.
        designer.add(febElemSubset, canBuckle);
      }
    }
  }
}
