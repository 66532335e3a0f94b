/*
 * For each input model, this Grasshopper component repeatedly switches off selected non-shell
 * elements whose axial force in one load case has the unwanted sign, so that either a
 * compression-only or a tension-only set survives. Each pass first deactivates elements in sorted
 * order of axial force and re-solves. It then reactivates removed elements whose force, computed
 * with the inactive material, now has the wanted sign, re-solves again and checks whether every
 * kept element carries the wanted sign. Removed elements are not deleted: their material is
 * swapped between the original and an inactive material, and the FE model is rebuilt after each
 * swap so forces reflect the new stiffness. Per model it outputs the maximum displacement, the
 * modified model, a statistics line and per-element activity flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Rhino.Geometry;

using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Materials;
using Quadaria.Elements;

namespace Quadaria.Algorithms.Deprecated {
  public class TenComElim_0_OBSOLETE : GH_Component {
    /// <summary>
    /// Empty default for the Beam Ids input. Empty ids are skipped in SolveInstance, so this
    /// default selects nothing by itself.
    /// </summary>
    static string default_beamId = "";
    /// <summary>
    /// Default cap on passes per model. It is used both as the maxIter input default and when that
    /// input yields no data.
    /// </summary>
    static int default_max_iter = 20;

    public TenComElim_0_OBSOLETE()
      : base("Tension/Compression Eliminator Deprecated!", "TenComElim Depr.!", "Deprecated: Removes elements under axial tension or compression. By default compression members will be removed.", "Quadaria", "Algorithms") {
    }

    // Inputs
    protected override void RegisterInputParams(GH_InputParamManager pManager) {
      // Model is a list input. Every other list input is read per model by the loop counter, so
      // each model can have its own iteration cap, load case and mode.
      pManager.AddParameter(new Quadaria.Models.Param_Model(), "Model", "Model", "input model", GH_ParamAccess.list);
      pManager.AddIntegerParameter("Iterations", "maxIter", "Maximum number of iterations", GH_ParamAccess.list, default_max_iter);
      pManager.AddIntegerParameter("Indexes of active elements", "Inds", "List of indexes of elements that take part in the process. By default the whole structure is included.", GH_ParamAccess.list);
      pManager.AddTextParameter("Beam Ids", "Beam Ids", "List of identifier of beams that take part in the ESO. By default the whole structure is included.", GH_ParamAccess.list, default_beamId);
      pManager.AddIntegerParameter("Load case to consider", "LC", "Index of load case to consider. Indexing starts from 0.", GH_ParamAccess.list, 0);
      pManager.AddBooleanParameter("Make structure consist of compression elements", "Compr", "True (default) if compression members shall survive.", GH_ParamAccess.item, true);
      // Only the model input is required; the five inputs after it may be left unconnected.
      Params.Input[1].Optional = true;
      Params.Input[2].Optional = true;
      Params.Input[3].Optional = true;
      Params.Input[4].Optional = true;
      Params.Input[5].Optional = true;
    }

    // Outputs
    protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
      pManager.Register_DoubleParam("maximum displacement", "max.disp", "maximum displacement [m] of the model after process.");
      pManager.RegisterParam(new Quadaria.Models.Param_Model(), "optimized model", "Model", "Model after process");
      pManager.Register_StringParam("Info to process", "Info", "Statistics about design process");
      // Filled as a tree with one branch per model, holding one flag per element of the processed
      // model.
      pManager.Register_BooleanParam("element is active", "is active", "List of boolean values corresponding to each element in the model. True if the element is active.");
    }

    // Comparer for sorting lists of Key-Value pairs
    // where the value is of type double and represents an element's axial force.
    static Comparison<KeyValuePair<int, double>> energiesComparer_down =
    new Comparison<KeyValuePair<int, double>>(delegate (KeyValuePair<int, double> x, KeyValuePair<int, double> y) {
      // Sorts ascending by axial force, so the most negative value comes first. Callers reverse
      // the list when they need the largest positive value first.
      return x.Value.CompareTo(y.Value);
    }
    );

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">The DA object can be used to retrieve data from inputen parameters and
    /// to store data in output parameters.</param>
    protected override void SolveInstance(IGH_DataAccess DA) {

      List<GH_Model> modelsParam = new List<GH_Model>();
      // Without any model, nothing is solved and no outputs are set.
      if (!DA.GetDataList(0, modelsParam)) return;

      List<double> maxdisp = new List<double>();
      List<GH_Model> ghmodels = new List<GH_Model>();
      DataTree<bool> active = new DataTree<bool>();

      List<GH_Integer> no_of_procIters = new List<GH_Integer>();
      if (!DA.GetDataList(1, no_of_procIters)) {
        no_of_procIters.Add(new GH_Integer(default_max_iter));
      }
      // Each per-model list is passed to blowUp with the model count and afterwards read at index
      // i for every model, so it must then offer an entry for each model.
      Utils<GH_Integer>.blowUp(no_of_procIters, modelsParam.Count);


      // vector of load cases - one for each input model
      List<int> lcases = new List<int>();
      if (!DA.GetDataList(4, lcases)) {
        lcases.Add(0);
      }
      Utils<int>.blowUp(lcases, modelsParam.Count);

      // Maximize compression members or maximize tensile members
      List<bool> maxCompr = new List<bool>();
      if (!DA.GetDataList(5, maxCompr)) {
        // If no value is obtained, false is used, which keeps tension members.
        maxCompr.Add(false);
      }
      Utils<bool>.blowUp(maxCompr, modelsParam.Count);


      // info messages: statistics of the process for each model.
      List<string> stat = new List<string>();
      // One statistics entry per model, appended to inside the model loop.
      stat.Add("");
      Utils<string>.blowUp(stat, modelsParam.Count);


      for (int i = 0; i < modelsParam.Count; i++) {
        GH_Path ghp = new GH_Path(i);
        // Works on a clone of the model and of its FE model.
        Model model = (Model)modelsParam[i].Value.Clone();
        model.deepCloneFEModel();

        List<int> elementsToBeRemoved = new List<int>();
        List<int> potential = new List<int>();
        bool categorize_elements = false;

        // Indices 
        List<GH_Integer> inds = new List<GH_Integer>();
        if (DA.GetDataList(2, inds)) {
          foreach (GH_Integer ind in inds) {
            if (ind.Value >= model.elems.Count) {
              AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Element index " + ind.Value + " is out of range");
              // An index at or above the element count ends the whole solve, not just this model,
              // and no outputs are set.
              return;
            }
            // Shell elements are never candidates, so they keep their state throughout the
            // process.
            if (!(model.elems[ind.Value] is ModelShell)) {
              categorize_elements = true;
              potential.Add(ind.Value);
            }
          }
        }

        // BeamIDs of ESO
        List<GH_String> beamIds = new List<GH_String>();
        if (DA.GetDataList(3, beamIds)) {
          List<string> ids = new List<string>();
          foreach (GH_String bid in beamIds) {
            // Empty ids are dropped, so the default of the Beam Ids input contributes nothing to
            // the selection.
            if (bid.Value != "") {
              ids.Add(bid.Value);
            }
          }
          List<int> elem_inds = model.element_selector.select(ids);
          foreach (int ind in elem_inds) {
            if (!(model.elems[ind] is ModelShell)) {
              potential.Add(ind);
              categorize_elements = true;
            }
          }
        }

        // if neither indices nor beamIDs selected any element
        // take all active non-shell elements
        if (!categorize_elements) {
          // Fallback selection takes only elements that are already active. Explicit indices and
          // ids are accepted regardless of the element's current state.
          for (int b = 0; b < model.elems.Count; b++) {
            if (model.elems[b].is_active && !(model.elems[b] is ModelShell)) {
              potential.Add(b);
            }
          }
        }

        // Clone the model's list of elements. Needed for later.
        List<ModelElement> model_elemsclone = new List<ModelElement>();
        List<ModelElement> model_elems_origin = new List<ModelElement>();
        // Makes two independent clones. One replaces model.elems and gets its materials swapped;
        // the other keeps the original materials so removed elements can be restored later.
        for (int ii = 0; ii < model.elems.Count; ii++) {
          model_elemsclone.Add((ModelElement)model.elems[ii].Clone());
          model_elems_origin.Add((ModelElement)model.elems[ii].Clone());
        }
        model.elems = model_elemsclone;
        // has to rebuild febmodel because it's clone has other pointers
        model.febmodel = model.buildFEModel();
        feb.Deform def = new feb.Deform(model.febmodel);
        feb.Response res = new feb.Response(def);

        // passed holds the candidates that are currently active; their forces are evaluated at the
        // start of each pass.
        List<int> passed = new List<int>(potential);


        int cIterations = 0;
        int elemRemoved = 0;
        int elementsAdded = 0;
        int nElements = 0;



        model.buildFEModel();

        def = new feb.Deform(model.febmodel);
        res = new feb.Response(def);


        // Build a KeyValuePair type in order to retrieve the
        // element ids after sorting their energies.
        List<KeyValuePair<int, double>> remainEnergies = new List<KeyValuePair<int, double>>();
        // Removed elements get this material instead of being deleted, so element indices and
        // fe_id lookups stay valid.
        FemMaterial zeroMaterial = model.inactive_material();

        // Starts true, so with an iteration cap of zero the loop never runs and the statistics
        // report convergence.
        bool bl_convReached = true;

        // select iterations procedure
        for (cIterations = 0; cIterations < no_of_procIters[i].Value; ++cIterations) {

          int remainingElems = 0;

          // Phase 1: gathers the axial forces of the currently active candidates for this model's
          // load case.
          res.updateMemberForces();

          remainEnergies.Clear();
          for (int k = 0; k < model.elems.Count; k++) {
            if (!passed.Contains(k)) continue;
            try {
              remainEnergies.Add(new KeyValuePair<int, double>(k,
                  model.febmodel.element(model.elems[k].fe_id).
                      axialNormalForce(lcases[i])));
            }
            catch (Exception ex) {
              // A failed force lookup clears the outputs collected so far, but break only leaves
              // this inner loop. The pass continues with the forces gathered up to that element.
              AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Not able to retrieve element energy of element " + k + "[Error: " + ex.Message);
              maxdisp.Clear();
              ghmodels.Clear();
              break;
            }
          }


          // Sort remaining elements' energies and ids.
          remainEnergies.Sort(energiesComparer_down);

          if (maxCompr[i]) {
            // When keeping compression, the list is reversed to descending, so the largest tensile
            // forces come first. When keeping tension, the ascending order puts the largest
            // compression first.
            remainEnergies.Reverse();
          }


          int loop_i = 0;
          bool reachedEnds = false;

          // remove elements from potential until we reach an element with tensile energy
          while (!reachedEnds && loop_i < remainEnergies.Count) {
            if (!maxCompr[i]) {
              if (remainEnergies[loop_i].Value > 0) {
                reachedEnds = true;
              }
            }
            else {
              if (remainEnergies[loop_i].Value < 0) {
                reachedEnds = true;
              }
            }

            // Removal stops at the first element with the wanted sign and never marks more than
            // passed.Count - 1 elements. Example, keeping compression with sorted forces 8, 3, -2,
            // -5: 8 and 3 are marked, and -2 stops the loop.
            if (loop_i < passed.Count - 1 && !reachedEnds) {
              // elementsToBeRemoved accumulates across passes; nElements counts every element
              // newly marked.
              if (!elementsToBeRemoved.Contains(remainEnergies[loop_i].Key)) {
                elementsToBeRemoved.Add(remainEnergies[loop_i].Key);
                remainingElems++;
                nElements++;
              }
            }
            else {
              reachedEnds = true;
            }
            loop_i++;
          }


          // passed will be the vector of indexes in the next FEM
          passed.Clear();

          // Reactivate every potentially removed element.
          // Then deactivate everything to be removed.
          foreach (int ind in potential) {
            if (!elementsToBeRemoved.Contains(ind)) {
              // use setter functions for material! They update automatically.
              model.elems[ind].material = model_elems_origin[ind].material;
              model.elems[ind].is_active = true;
              passed.Add(ind);
            }
            else {
              // Removed elements stay in the model but carry the inactive material and are flagged
              // inactive.
              model.elems[ind].material = zeroMaterial;
              model.elems[ind].is_active = false;
            }
          }

          // Rebuilding the feb model should update the 
          // local elements' stiffness matrices as well.
          model.buildFEModel();
          // Deform and Response are recreated after every rebuild, so the next force update uses
          // the new FE model.
          def = new feb.Deform(model.febmodel);
          res = new feb.Response(def);

          // Forces a blocking garbage collection, including pending finalizers, before the next
          // solve.
          System.GC.Collect();
          System.GC.WaitForPendingFinalizers();



          // 2. iteration
          elemRemoved = 0;
          // Phase 2: reads forces for the removed elements, which are still in the FE model with
          // the inactive material.
          res.updateMemberForces();

          // update energies
          remainEnergies.Clear();
          for (int k = 0; k < model.elems.Count; k++) {
            if (!elementsToBeRemoved.Contains(k)) continue;
            try {

              remainEnergies.Add(new KeyValuePair<int, double>(k, model.febmodel.element(model.elems[k].fe_id).axialNormalForce(lcases[i])));
            }
            catch (Exception ex) {
              AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Not able to retrieve element energy of element " + k + "[Error: " + ex.Message);
              maxdisp.Clear();
              ghmodels.Clear();
              break;
            }
          }

          // Sort remaining elements' energies and ids.
          remainEnergies.Sort(energiesComparer_down);

          if (!maxCompr[i]) {
            // Here the order is flipped relative to phase 1. Keeping compression, ascending puts
            // the most compressed removed elements first; keeping tension, descending puts the
            // most tensile first.
            remainEnergies.Reverse();
          }

          loop_i = 0;
          reachedEnds = false;
          while (!reachedEnds && loop_i < remainEnergies.Count) {
            if (!maxCompr[i]) {
              if (remainEnergies[loop_i].Value < 0) {
                reachedEnds = true;
              }
            }
            else {
              if (remainEnergies[loop_i].Value > 0) {
                reachedEnds = true;
              }
            }

            // Elements with the wanted sign return to passed until the first unwanted sign, at
            // most elementsToBeRemoved.Count - 1 of them. elementsAdded counts every re-added
            // element.
            if (loop_i < elementsToBeRemoved.Count - 1 && !reachedEnds) {
              if (!passed.Contains(remainEnergies[loop_i].Key)) {
                passed.Add(remainEnergies[loop_i].Key);
                elemRemoved++;
                elementsAdded++;
              }
            }
            else {
              reachedEnds = true;
            }
            loop_i++;
          }

          


          // elementsToBeRemoved is rebuilt as every candidate not in passed, so it carries into
          // the next pass. The material swap below applies the phase 2 result.
          elementsToBeRemoved.Clear();
          foreach (int ind in potential) {
            if (passed.Contains(ind)) {
              // use setter functions for material! They update automatically.
              model.elems[ind].material = model_elems_origin[ind].material;
              model.elems[ind].is_active = true;
            }
            else {
              model.elems[ind].material = zeroMaterial;
              model.elems[ind].is_active = false;
              elementsToBeRemoved.Add(ind);
            }
          }

          // Rebuilding the feb model should update the 
          // local elements' stiffness matrices as well.
          model.buildFEModel();
          def = new feb.Deform(model.febmodel);
          res = new feb.Response(def);



          res.updateMemberForces();

          // Convergence check: every kept element must carry the wanted sign, and zero force is
          // accepted in both modes.
          bl_convReached = true;
          for (int k = 0; k < model.elems.Count; k++) {
            if (passed.Contains(k)) {
              try {
                if (maxCompr[i]) {
                  if (model.febmodel.element(model.elems[k].fe_id).
                      axialNormalForce(lcases[i]) > 0 ) {
                    bl_convReached = false;
                    break;
                  }

                }
                else {
                  if (model.febmodel.element(model.elems[k].fe_id).
                      axialNormalForce(lcases[i]) < 0 ) {
                    bl_convReached = false;
                    break;
                  }
                }
              }
              catch (Exception ex) {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Not able to retrieve element energy of element " + k + "[Error: " + ex.Message);
                maxdisp.Clear();
                ghmodels.Clear();
                break;
              }
            }
          }

          
          // On convergence the loop exits before the increment, so cIterations holds the
          // zero-based index of the converging pass. Without convergence it equals the iteration
          // cap.
          if (bl_convReached) break;

          System.GC.Collect();
          System.GC.WaitForPendingFinalizers();

        }

        string conv_string = "false";
        if (bl_convReached) {
          conv_string = "true";
        }

        // Reports net removals as marked minus re-added, with both counts in brackets. Example: 5
        // marked and 2 re-added give "Elements removed: 3 [-5/+2]".
        stat[i] += "Convergence reached: " + conv_string +
                   " after " + cIterations + " iterations \n" +
                   " Elements removed: " + (nElements - elementsAdded) +
                   " [-" + nElements + "/+" + elementsAdded + "]";


        try {
          // Solves the last rebuilt model here; a singular stiffness matrix makes this throw.
          double maxdisp_ = res.maxDisplacement();
          maxdisp.Add(maxdisp_);
        }
        catch {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Singular Stiffnessmatrix: Can not solve static system. Make sure that boundary conditions are set so that the structure can not move in rigid body modes.");
          maxdisp.Clear();
          ghmodels.Clear();
          // This break leaves the model loop, so later models are not processed and the cleared
          // output lists stay empty.
          break;
        }

        res.updateMemberForces();

        // Appending i to the path {i} gives {i;i}, for example {2;2} for the third model.
        GH_Path path = ghp.AppendElement(i);

        active.EnsurePath(path);

        for (int k = 0; k < model.elems.Count; k++) {
          // Adds one flag per element, shells included, in element index order.
          active.Add(model.elems[k].is_active, path);
        }

        GH_Model modelOut = new GH_Model(model);
        ghmodels.Add(modelOut);
      }

      DA.SetDataList(0, maxdisp);
      DA.SetDataList(1, ghmodels);
      DA.SetDataList(2, stat);
      DA.SetDataTree(3, active);
    }

    /// <summary>
    /// Fixed id through which saved definitions recreate this component, so it has to stay
    /// unchanged.
    /// </summary>
    public override Guid ComponentGuid {
      get { return new Guid("{aea352ea-25b8-4131-b06b-bc42f0a0a914}"); }
    }

    public override GH_Exposure Exposure {
      // Hidden from the component tabs; instances already placed in documents still load.
      get { return GH_Exposure.hidden; }
    }

    protected override System.Drawing.Bitmap Internal_Icon_24x24 {
      get { return Properties.Resources.QuadariaIcon_RemoveByNormalForce; }
    }
  }
}
