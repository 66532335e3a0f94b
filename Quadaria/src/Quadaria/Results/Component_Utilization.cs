/*
 * Computes Eurocode 3 (EN 1993-1-1) utilization for the active selected elements of an already
 * calculated model and collects it in a UtilizationResults object. A feb.Deform and feb.Response
 * pair updates member forces, a feb.ActionVisitor gathers actions for the chosen load cases, and a
 * feb.BucklingLength supplies buckling lengths. Each element is then evaluated with an elastic or
 * plastic EC3 cross-section state. For beams, a CroSecStateVisitor_EC3 additionally splits the
 * result into axial, bending, shear and torsion shares and can produce a semicolon-joined detail
 * string. The feb objects are disposed explicitly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.Supports;
using Quadaria.Results;
using Quadaria.GHopper.Models;
using Quadaria.Algorithms;
using Quadaria.Materials;
using Quadaria.Support;
using Quadaria.GHopper.Support;
using System.Linq;
using Quadaria.CrossSections;

namespace Quadaria.Results
{
  public class Component_Utilization
  {
    /// <summary>
    /// Throws when the model has no displacement results or the load case index is too large; a
    /// negative ret_lc_ind selects all load cases. Warnings about class 4 sections go to msg, which
    /// otherwise stays empty.
    /// </summary>
    public static void solve
    (
     Model model,
     List<string> ret_elem_ids,
     int ret_lc_ind,
     uint res_num,
     bool elast_design,
     double gamma_m0,
     double gamma_m1,
     bool with_details,
     out UtilizationResults model_util,
     out string msg
    )
    {
      msg = "";
      
      // Warning for category 4 cross sections.
      var MAXLINES = 20;
      // Counts class 4 beams so that only the first MAXLINES get their own line in msg. For
      // example, 25 such sections give 20 lines plus one closing total line.
      var class4_count = 0;

      if (model.febmodel == null || !model.febmodel.displacementsReady())
        throw new Exception("There are no calculated results available for the model. " +
                            "Did you forget to calculate the model?");

      // Only the upper bound is checked here, because negative indices are valid and mean all load
      // cases.
      if (ret_lc_ind >= model.numLC)
        throw new Exception("Load case index " + ret_lc_ind + " does not exist in the model.");

      // construct the visitor stuff
      //
      feb.Deform fd = new feb.Deform(model.febmodel);
      feb.Response fr = new feb.Response(fd);
      fr.updateMemberForces();

      model_util = new UtilizationResults();
      // If member forces are still not available, the caller receives an empty result object
      // rather than an exception.
      if (!model.febmodel.memberForcesReady())
        return;

      // Select loadcases
      //
      int lc_min = 0;
      int lc_max = model.numLC;
      // For example, numLC = 3 with ret_lc_ind = 1 gives only load case 1, while ret_lc_ind = -1
      // gives load cases 0, 1 and 2.
      if (ret_lc_ind >= 0)
      {
        lc_min = ret_lc_ind;
        lc_max = ret_lc_ind + 1;
      }
      feb.VectSizeT loadcases = new feb.VectSizeT();
      for (uint i = (uint)lc_min; i < lc_max; i++)
        loadcases.Add(i);

      // Select load factors per loadcase
      //
      // N.B. to minimize memory footprint we will bother
      // with at least two factors per loadcase this visitor visits
      uint factor_ct = res_num > 2 ? res_num : 2;
      // factor_ct is res_num when that is above 2, otherwise 2: res_num 0 or 1 gives 2, and
      // res_num 5 gives 5.
      feb.ActionVisitor av = new feb.ActionVisitor(loadcases, factor_ct);
      av.visit(model.febmodel.elements());

      var bl = new feb.BucklingLength(model.febmodel);

      List<int> elem_ids = model.element_selector.select(ret_elem_ids);
      foreach (int eid in elem_ids)
      {
        // Inactive elements add nothing, so the result lists hold one entry per active selected
        // element in selection order, not one per model element.
        if (model.elems[eid].is_active)
        {
          // Single member
          feb.Element felem = model.febmodel.element(model.elems[eid].fe_id);
          feb.VectElem felems = new feb.VectElem();
          felems.Add(felem);
          feb.ElementCroSec prop = felem.crosec();
          
          // epsilon = sqrt(235000 / fy), so fy = 235000 gives 1.0 and fy = 355000 gives about
          // 0.81.
          double epsilon = Math.Sqrt(235000/model.elems[eid].material.fy);

          double zg = 0.0;

          // zg is read only from beams; every other element is evaluated with 0.
          ModelBeam mb = (model.elems[eid] as ModelBeam);
          if (mb != null)
            zg = mb.zg;

          // calculate cross section stress state
          bool canbuckle = model.elems[eid].canBuckle;
          var cs_visitor = new feb.CroSecStateVisitor_EC3();

          feb.CroSecState cs;
          if (elast_design)
            cs = new feb.ElasticCroSecState_EC3(felems, canbuckle, 1.0, gamma_m0,
                                                gamma_m1, zg, epsilon);
          else
            cs = new feb.PlasticCroSecState_EC3(felems, canbuckle, 1.0, gamma_m0,
                                                gamma_m1, zg, epsilon);

          var utilization = cs.utilization(av, bl, prop);
          // Non-beam elements keep the total utilization from the state and get zero for every
          // share.
          if (model.elems[eid] as ModelBeam == null)
          {
            model_util.util.Add(utilization);
            model_util.util_N.Add(0.0);
            model_util.util_My.Add(0.0);
            model_util.util_Mz.Add(0.0);
            model_util.util_Vz.Add(0.0);
            model_util.util_Vy.Add(0.0);
            model_util.util_Mt.Add(0.0);
            model_util.details.Add("");
          }
          else
          {
            // apply stress state visitor
            cs.accept(cs_visitor);

            // Add Eurocode utilities to UtilizationResults
            model_util.util.Add(cs_visitor.util.util());
            
            // The shares come from whichever bending check, about y or about z, has the higher
            // utilization; on a tie, the z check is used.
            if (cs_visitor.util.bending_Y.util() > cs_visitor.util.bending_Z.util())
            {
              model_util.util_N.Add(cs_visitor.util.bending_Y.fac_N);
              model_util.util_My.Add(cs_visitor.util.bending_Y.fac_My);
              model_util.util_Mz.Add(cs_visitor.util.bending_Y.fac_Mz);
            }
            else
            {
              model_util.util_N.Add(cs_visitor.util.bending_Z.fac_N);
              model_util.util_My.Add(cs_visitor.util.bending_Z.fac_My);
              model_util.util_Mz.Add(cs_visitor.util.bending_Z.fac_Mz);
            } 
            model_util.util_Vz.Add(cs_visitor.util.shear.fac_Vz);
            model_util.util_Vy.Add(cs_visitor.util.shear.fac_Vy);
            model_util.util_Mt.Add(cs_visitor.util.shear.fac_Mt);

            if (cs_visitor.calc.crosec_class == 4)
            {
              class4_count++;
              if (class4_count <= MAXLINES)
                msg += "Cross section class 4 detected at element #" + eid + ". May lead to local buckling.\n";
            }

            UnitsConversionFactory conv = Quadaria.Utilities.UnitsConversionFactories.Conv();
            UnitConversion fkNm = conv.kNm();
            UnitConversion fkN = conv.kN();

            if (with_details)
            {
              // Forces are converted to the factory's kN unit and moments to its kNm unit and
              // printed with up to two decimals; dimensionless factors get up to four.
              var impl = new List<string>(23)
              {
                "EN 1993-1-1",
                "elem:" + eid,
                "crosec-class:" + cs_visitor.calc.crosec_class,
                "N_Rd:" + String.Format("{0:0.##}", fkN.toUnit(cs_visitor.calc.N_Rd)) + fkN.unitB,
                "Vy_Rd:" + String.Format("{0:0.##}", fkN.toUnit(cs_visitor.calc.Vy_Rd)) + fkN.unitB,
                "Vz_Rd:" + String.Format("{0:0.##}", fkN.toUnit(cs_visitor.calc.Vz_Rd)) + fkN.unitB,
                "Mt_Rd:" + String.Format("{0:0.##}", fkNm.toUnit(cs_visitor.calc.Mt_Rd)) + fkNm.unitB,
                "My_Rd:" + String.Format("{0:0.##}", fkNm.toUnit(cs_visitor.calc.My_Rd)) + fkNm.unitB,
                "Mz_Rd:" + String.Format("{0:0.##}", fkNm.toUnit(cs_visitor.calc.Mz_Rd)) + fkNm.unitB,
                "Mcr:" + String.Format("{0:0.##}", fkNm.toUnit(cs_visitor.calc.Mcr)) + fkNm.unitB,
                "Ncr_y:" + String.Format("{0:0.##}", fkN.toUnit(cs_visitor.calc.Ncr_y)) + fkN.unitB,
                "Ncr_z:" + String.Format("{0:0.##}", fkN.toUnit(cs_visitor.calc.Ncr_z)) + fkN.unitB,
                "psi_y:" + String.Format("{0:0.####}", cs_visitor.calc.psi_y),
                "Cmy:" + String.Format("{0:0.####}", cs_visitor.calc.Cmy),
                "Cmz:" + String.Format("{0:0.####}", cs_visitor.calc.Cmz),
                "CmLT:" + String.Format("{0:0.####}", cs_visitor.calc.CmLT),
                "chi_y:" + String.Format("{0:0.####}", cs_visitor.calc.chi_y),
                "chi_z:" + String.Format("{0:0.####}", cs_visitor.calc.chi_z),
                "chi_LT_mod:" + String.Format("{0:0.####}", cs_visitor.calc.chi_LT_mod),
                "kyy:" + String.Format("{0:0.####}", cs_visitor.calc.kyy),
                "kzz:" + String.Format("{0:0.####}", cs_visitor.calc.kzz),
                "kyz:" + String.Format("{0:0.####}", cs_visitor.calc.kyz),
                "kzy:" + String.Format("{0:0.####}", cs_visitor.calc.kzy)
              };
              var outStr = String.Join(";", impl);
              model_util.details.Add(outStr);
            }
          }
          // The feb objects created for each element are disposed before the next element is
          // processed.
          felem.Dispose();
          felems.Dispose();
          cs_visitor.Dispose();
          cs.Dispose();
        }
      }
      if (class4_count > MAXLINES)
        msg += "In total there were " + class4_count + " cross sections of class 4.\n";

      bl.Dispose();
      av.Dispose();
      fr.Dispose();
      fd.Dispose();
    }
  }
}
