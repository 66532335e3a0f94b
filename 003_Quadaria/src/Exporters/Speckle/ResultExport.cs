using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Results.Dimension1;
using Objects.Structural.Geometry;
using Speckle.Core.Models;


namespace Quadaria.Exporters.Speckle
{
   public class ResultExport
  {
    /// <summary>
    /// Attaches section forces (kN) and moments (kNm) of every straight beam to its matching
    /// Element1D under "Results". Exceptions are not caught here, and the method always returns
    /// true when it finishes.
    /// </summary>
    public static bool GetResults1D(
      Model model,
      List<Base> speckleElements,
      ExportUtilities.ResultSelectorCollection<IStateElement1DSelector> selectors)
    {
      // These six components decide both which force jumps add sample positions and which values
      // are collected at each position.
      List<Element1DOption> element1DOptionList = new List<Element1DOption>()
      {
        Element1DOption.Nx,
        Element1DOption.Vy,
        Element1DOption.Vz,
        Element1DOption.My,
        Element1DOption.Mz,
        Element1DOption.Mt
      };
      IEnumerable<Element1D> elements = speckleElements.OfType<Element1D>();
      foreach (ModelElementStraightLine modelElementStraightLine in model.elems.OfType<ModelElementStraightLine>())
      {
        // Sample positions come from the element's maximum section length and section count, plus
        // extra points where any of the six components jump. Positions closer than 1E-06 are
        // treated as the same point.
        List<double> list = DiscontinuityEnhancedPoint1D.GetParametrizedPositions(model, modelElementStraightLine, element1DOptionList, model.dp.basic.maxSectLength, model.dp.beam.elementSectNumber, 1E-06).ToList<double>();
        StateElement1DForces stateElement1DForces = StateElement1DForces.CollectBeamForces(model, modelElementStraightLine, (IEnumerable<double>) list, (IEnumerable<IStateElement1DSelector>) selectors.Selector, true);
        // Beams are matched to exchange elements by comparing the "ElemIndex" entry with the model
        // element index. The unboxing cast requires that entry to be stored as an int.
        Element1D element1D = elements.FirstOrDefault<Element1D>((Func<Element1D, bool>) (e => (int) e["ElemIndex"] == modelElementStraightLine.ind));
        // One result object is created per straight beam. Its application id is built from the
        // forces type and the "BeamForces" tag.
        Base @base = new Base()
        {
          applicationId = Utilities.CreateApplicationID(stateElement1DForces.GetType(), "BeamForces")
        };
        // Every result list below holds one entry per sampled position, in the same order as
        // "Positions". Index i of "N", "My" and so on belongs to Positions[i].
        @base["GoverningLoadCase"] = (object) stateElement1DForces.Select<CSForce, string>((Func<CSForce, string>) (csForce => ((Quadaria.Loads.Combination.LoadComponent) csForce.GoverningLoadCase).Name));
        @base["GoverningLoadCaseIndex"] = (object) stateElement1DForces.Select<CSForce, int>((Func<CSForce, int>) (csForce => csForce.GoverningLoadCaseIndex));
        // Positions are stored as returned, without unit conversion. Only forces and moments are
        // scaled.
        @base["Positions"] = (object) stateElement1DForces.Select<CSForce, double>((Func<CSForce, double>) (csForce => csForce.Position));
        @base["N"] = (object) stateElement1DForces.Select<CSForce, double>((Func<CSForce, double>) (csForce => csForce.N * Utilities.to_kN)).ToList<double>();
        @base["Vy"] = (object) stateElement1DForces.Select<CSForce, double>((Func<CSForce, double>) (csForce => csForce.Vy * Utilities.to_kN)).ToList<double>();
        @base["Vz"] = (object) stateElement1DForces.Select<CSForce, double>((Func<CSForce, double>) (csForce => csForce.Vz * Utilities.to_kN)).ToList<double>();
        @base["Mt"] = (object) stateElement1DForces.Select<CSForce, double>((Func<CSForce, double>) (csForce => csForce.Mt * Utilities.to_kNm)).ToList<double>();
        @base["My"] = (object) stateElement1DForces.Select<CSForce, double>((Func<CSForce, double>) (csForce => csForce.My * Utilities.to_kNm)).ToList<double>();
        @base["Mz"] = (object) stateElement1DForces.Select<CSForce, double>((Func<CSForce, double>) (csForce => csForce.Mz * Utilities.to_kNm)).ToList<double>();
        element1D["Results"] = (object) @base;
      }
      return true;
    }

    /// <summary>
    /// Attaches local and principal shell forces to each Element2D under "Results", in kN and kNm.
    /// Returns false on any exception. Shells handled before the exception keep the results already
    /// attached.
    /// </summary>
    public static bool GetResults2D(
      Model model,
      List<Base> speckleElements,
      string stateSelection)
    {
      try
      {
        List<Element2D> list1 = speckleElements.OfType<Element2D>().ToList<Element2D>();
        // The "Index" of each shell is used as the outer index into every solver result list. The
        // exchange list order can therefore differ from the model order.
        List<int> indexes = list1.Select<Element2D, int>((Func<Element2D, int>) (e => (int) e["Index"])).ToList<int>();
        List<List<List<double>>> feedResultValues1;
        List<List<List<double>>> nyyValues;
        List<List<List<double>>> nxyValues;
        List<List<List<double>>> mxxValues;
        List<List<List<double>>> myyValues;
        List<List<List<double>>> mxyValues;
        List<List<List<double>>> vxValues;
        List<List<List<double>>> vyValues;
        List<List<List<int>>> governingLoadCaseIndexes;
        ShellForcesLocal.Solve(model, new List<string>()
        {
          ""
        }, stateSelection, out feedResultValues1, out nyyValues, out nxyValues, out mxxValues, out myyValues, out mxyValues, out vxValues, out vyValues, out governingLoadCaseIndexes);
        // These lists start as null and are filled through ref by the principal solver. They are
        // only read after that call.
        List<List<List<double>>> feedResultValues2 = null;
        List<List<List<double>>> feedResultValues3 = null;
        List<List<List<double>>> feedResultValues4 = null;
        List<List<List<double>>> feedResultValues5 = null;
        List<List<List<double>>> feedResultValues6 = null;
        List<List<List<double>>> feedResultValues7 = null;
        for (int index = 0; index < indexes.Count; ++index)
        {
          int num = indexes[index];
          Base base1 = new Base();
          Base @base = new Base();
          Base base2 = new Base();
          // The per-shell nested lists are flattened into one flat list. For example, two groups
          // of three values become six values in group order. Governing load case indexes are
          // flattened the same way, so they stay aligned with the force values.
          @base["GoverningLoadcaseIndex"] = (object) governingLoadCaseIndexes[num].SelectMany<List<int>, int>((Func<List<int>, IEnumerable<int>>) (g => (IEnumerable<int>) g)).ToList<int>();
          @base["Nxx"] = (object) feedResultValues1[num].SelectMany<List<double>, double>((Func<List<double>, IEnumerable<double>>) (l => l.Select<double, double>((Func<double, double>) (v => v * Utilities.to_kN)))).ToList<double>();
          @base["Nyy"] = (object) nyyValues[num].SelectMany<List<double>, double>((Func<List<double>, IEnumerable<double>>) (l => l.Select<double, double>((Func<double, double>) (v => v * Utilities.to_kN)))).ToList<double>();
          @base["Nxy"] = (object) nxyValues[num].SelectMany<List<double>, double>((Func<List<double>, IEnumerable<double>>) (l => l.Select<double, double>((Func<double, double>) (v => v * Utilities.to_kN)))).ToList<double>();
          @base["Mxx"] = (object) mxxValues[num].SelectMany<List<double>, double>((Func<List<double>, IEnumerable<double>>) (l => l.Select<double, double>((Func<double, double>) (v => v * Utilities.to_kNm)))).ToList<double>();
          @base["Myy"] = (object) myyValues[num].SelectMany<List<double>, double>((Func<List<double>, IEnumerable<double>>) (l => l.Select<double, double>((Func<double, double>) (v => v * Utilities.to_kNm)))).ToList<double>();
          @base["Mxy"] = (object) mxyValues[num].SelectMany<List<double>, double>((Func<List<double>, IEnumerable<double>>) (l => l.Select<double, double>((Func<double, double>) (v => v * Utilities.to_kNm)))).ToList<double>();
          @base["Vx"] = (object) vxValues[num].SelectMany<List<double>, double>((Func<List<double>, IEnumerable<double>>) (l => l.Select<double, double>((Func<double, double>) (v => v * Utilities.to_kN)))).ToList<double>();
          @base["Vy"] = (object) vyValues[num].SelectMany<List<double>, double>((Func<List<double>, IEnumerable<double>>) (l => l.Select<double, double>((Func<double, double>) (v => v * Utilities.to_kN)))).ToList<double>();
          base1["Local"] = (object) @base;
          // Principal governing load case indexes are kept separate from the local ones, because
          // the two solvers fill their own lists.
          List<List<List<int>>> targetLoadCaseIndexes = new List<List<List<int>>>();
          ShellForcesPrincipal.solve(model, new List<string>()
          {
            ""
          }, new List<Guid>(), stateSelection, out feedResultValues2, out feedResultValues3, out feedResultValues4, out feedResultValues5, out feedResultValues6, out feedResultValues7, out targetLoadCaseIndexes);
          // Principal values use the same shell index num as the local values. "N1"/"N2",
          // "V1"/"V2" and "M1"/"M2" are flattened in the same group order.
          base2["GoverningLoadcaseIndex"] = (object) targetLoadCaseIndexes[num].SelectMany<List<int>, int>((Func<List<int>, IEnumerable<int>>) (g => (IEnumerable<int>) g)).ToList<int>();
          base2["N1"] = (object) feedResultValues2[num].SelectMany<List<double>, double>((Func<List<double>, IEnumerable<double>>) (l => l.Select<double, double>((Func<double, double>) (v => v * Utilities.to_kN)))).ToList<double>();
          base2["N2"] = (object) feedResultValues3[num].SelectMany<List<double>, double>((Func<List<double>, IEnumerable<double>>) (l => l.Select<double, double>((Func<double, double>) (v => v * Utilities.to_kN)))).ToList<double>();
          base2["V1"] = (object) feedResultValues4[num].SelectMany<List<double>, double>((Func<List<double>, IEnumerable<double>>) (l => l.Select<double, double>((Func<double, double>) (v => v * Utilities.to_kN)))).ToList<double>();
          base2["V2"] = (object) feedResultValues5[num].SelectMany<List<double>, double>((Func<List<double>, IEnumerable<double>>) (l => l.Select<double, double>((Func<double, double>) (v => v * Utilities.to_kN)))).ToList<double>();
          base2["M1"] = (object) feedResultValues6[num].SelectMany<List<double>, double>((Func<List<double>, IEnumerable<double>>) (l => l.Select<double, double>((Func<double, double>) (v => v * Utilities.to_kNm)))).ToList<double>();
          base2["M2"] = (object) feedResultValues7[num].SelectMany<List<double>, double>((Func<List<double>, IEnumerable<double>>) (l => l.Select<double, double>((Func<double, double>) (v => v * Utilities.to_kNm)))).ToList<double>();
          base1["Principal"] = (object) base2;
          // The result is written to list1[index], not to num. The exchange element stays paired
          // with the index it supplied.
          list1[index]["Results"] = (object) base1;
        }
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Attaches support reaction forces (kN) and moments (kNm) to each restraint under
    /// "ReactionsForces". Returns false on any exception. Restraints processed before the exception
    /// keep what was already attached.
    /// </summary>
    public static bool GetReactions(
      Model model,
      List<Base> speckleRestraints,
      string stateSelection)
    {
      try
      {
        // The nodes of the restraints ("Index" is the position in model.supports) are passed to
        // the solver in exchange-list order. The per-restraint result lists are then read by loop
        // position, not by model index.
        List<int> list1 = speckleRestraints.Select<Base, int>((Func<Base, int>) (s => model.supports[(int) s["Index"]].node_ind)).ToList<int>();
        List<List<int>> aggregatedGoverningLoadcaseIndex;
        List<Plane3> globalCoordinateSystem;
        List<List<LoadCase>> governingLoadcase;
        List<List<Vector3>> reactionForces;
        List<List<Vector3>> navierMomens;
        List<Vector3> nodalDispacementLocal;
        List<Vector3> nodalRotationLocal;
        Reaction.solve(model, stateSelection, list1, out globalCoordinateSystem, out reactionForces, out navierMomens, out nodalDispacementLocal, out nodalRotationLocal, out governingLoadcase, out aggregatedGoverningLoadcaseIndex);
        for (int index = 0; index < speckleRestraints.Count; ++index)
        {
          Base base1 = new Base()
          {
          applicationId = Utilities.CreateApplicationID(typeof (Base), "ReactionForces")
        };
          // The governing load case indexes are stored as the solver's list, without copying or
          // flattening.
          base1["GoverningLoadcaseIndex"] = (object) aggregatedGoverningLoadcaseIndex[index];
          base1["GoverningLoadcase"] = (object) governingLoadcase[index].Select<LoadCase, string>((Func<LoadCase, string>) (glc => ((Quadaria.Loads.Combination.LoadComponent) glc).Name)).ToList<string>();
          // The X, Y and Z components are split into separate lists. Entry i of each list comes
          // from the same reaction vector.
          base1["ForcesX"] = (object) reactionForces[index].Select<Vector3, double>((Func<Vector3, double>) (v => v.X * Utilities.to_kN)).ToList<double>();
          base1["ForcesY"] = (object) reactionForces[index].Select<Vector3, double>((Func<Vector3, double>) (v => v.Y * Utilities.to_kN)).ToList<double>();
          base1["ForcesZ"] = (object) reactionForces[index].Select<Vector3, double>((Func<Vector3, double>) (v => v.Z * Utilities.to_kN)).ToList<double>();
          base1["MomentsX"] = (object) navierMomens[index].Select<Vector3, double>((Func<Vector3, double>) (v => v.X * Utilities.to_kNm)).ToList<double>();
          base1["MomentsY"] = (object) navierMomens[index].Select<Vector3, double>((Func<Vector3, double>) (v => v.Y * Utilities.to_kNm)).ToList<double>();
          base1["MomentsZ"] = (object) navierMomens[index].Select<Vector3, double>((Func<Vector3, double>) (v => v.Z * Utilities.to_kNm)).ToList<double>();
          // The key is "ReactionsForces", which differs from the "Results" key used for beams and
          // shells.
          speckleRestraints[index]["ReactionsForces"] = (object) base1;
        }
        return true;
      }
      catch
      {
        return false;
      }
    }
  }
}
