/*
 * Attaches analysis results from a Quadaria model to Speckle exchange objects already built for
 * export: internal forces along straight beams, local and principal forces on shells, and
 * reactions at supports. Each method calls a Quadaria solver or collector, flattens its nested
 * per-element output, scales forces by Utilities.to_kN and moments by Utilities.to_kNm, and stores
 * the values as named lists on a new Base. That Base is then set on the matching exchange element.
 * The exchange elements must carry an "ElemIndex" or "Index" entry so that each one can be paired
 * with its model item.
 */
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
    /// Runs over every ModelElementStraightLine in the model, not over the exchange list, and
    /// writes a "Results" Base onto the Element1D whose "ElemIndex" equals the model element's ind.
    /// It returns true once the loop ends. There is no try/catch, so any exception reaches the
    /// caller.
    /// </summary>
    public static bool GetResults1D(
      Model model,
      List<Base> speckleElements,
      ExportUtilities.ResultSelectorCollection<IStateElement1DSelector> selectors)
    {
      // These are the six force components whose discontinuities shape the sampling positions:
      // axial, two shears, two bending moments and torsion.
      List<Element1DOption> element1DOptionList = new List<Element1DOption>()
      {
        Element1DOption.Nx,
        Element1DOption.Vy,
        Element1DOption.Vz,
        Element1DOption.My,
        Element1DOption.Mz,
        Element1DOption.Mt
      };
      // OfType is lazy, so this filter over speckleElements runs again on each FirstOrDefault call
      // inside the loop.
      IEnumerable<Element1D> elements = speckleElements.OfType<Element1D>();
      foreach (ModelElementStraightLine modelElementStraightLine in model.elems.OfType<ModelElementStraightLine>())
      {
        // Sampling positions along the element come from the model's maximum section length and
        // per-beam section count. They are materialised once so that force collection and the
        // "Positions" list use the same points.
        List<double> positions = DiscontinuityEnhancedPoint1D.GetParametrizedPositions(model, modelElementStraightLine, element1DOptionList, model.dp.basic.maxSectLength, model.dp.beam.elementSectNumber, 1E-06).ToList<double>();
        // The selector from the collection decides which load state is read at each position. Each
        // CSForce also carries its governing load case.
        StateElement1DForces stateElement1DForces = StateElement1DForces.CollectBeamForces(model, modelElementStraightLine, positions, selectors.Selector, true);
        // The exchange element is matched by the integer stored under "ElemIndex", not by its
        // position in speckleElements.
        Element1D element1D = elements.FirstOrDefault<Element1D>(e => (int) e["ElemIndex"] == modelElementStraightLine.ind);
        Base beamForces = new Base()
        {
          applicationId = Utilities.CreateApplicationID(stateElement1DForces.GetType(), "BeamForces")
        };
        // All eight lists come from the same stateElement1DForces sequence in the same order, so
        // entry i of each list refers to the same position.
        beamForces["GoverningLoadCase"] = stateElement1DForces.Select<CSForce, string>(csForce => csForce.GoverningLoadCase.Name);
        beamForces["GoverningLoadCaseIndex"] = stateElement1DForces.Select<CSForce, int>(csForce => csForce.GoverningLoadCaseIndex);
        beamForces["Positions"] = stateElement1DForces.Select<CSForce, double>(csForce => csForce.Position);
        // Values are multiplied by Utilities.to_kN. For example, a raw N of 1500 becomes 1500 *
        // to_kN. The moment lists below use to_kNm instead.
        beamForces["N"] = stateElement1DForces.Select<CSForce, double>(csForce => csForce.N * Utilities.to_kN).ToList<double>();
        beamForces["Vy"] = stateElement1DForces.Select<CSForce, double>(csForce => csForce.Vy * Utilities.to_kN).ToList<double>();
        beamForces["Vz"] = stateElement1DForces.Select<CSForce, double>(csForce => csForce.Vz * Utilities.to_kN).ToList<double>();
        beamForces["Mt"] = stateElement1DForces.Select<CSForce, double>(csForce => csForce.Mt * Utilities.to_kNm).ToList<double>();
        beamForces["My"] = stateElement1DForces.Select<CSForce, double>(csForce => csForce.My * Utilities.to_kNm).ToList<double>();
        beamForces["Mz"] = stateElement1DForces.Select<CSForce, double>(csForce => csForce.Mz * Utilities.to_kNm).ToList<double>();
        element1D["Results"] = beamForces;
      }
      return true;
    }

    /// <summary>
    /// Writes a "Results" Base holding "Local" and "Principal" sub-objects onto each Element2D in
    /// speckleElements. It returns false on any exception, and shells handled before the failure
    /// keep the results already written.
    /// </summary>
    public static bool GetResults2D(
      Model model,
      List<Base> speckleElements,
      string stateSelection)
    {
      try
      {
        List<Element2D> shells = speckleElements.OfType<Element2D>().ToList<Element2D>();
        // Each shell's "Index" entry is used directly as the first index into the solver output
        // lists. It must therefore lie inside those lists.
        List<int> indexes = shells.Select<Element2D, int>(e => (int) e["Index"]).ToList<int>();
        List<List<List<double>>> nxxValues;
        List<List<List<double>>> nyyValues;
        List<List<List<double>>> nxyValues;
        List<List<List<double>>> mxxValues;
        List<List<List<double>>> myyValues;
        List<List<List<double>>> mxyValues;
        List<List<List<double>>> vxValues;
        List<List<List<double>>> vyValues;
        List<List<List<int>>> governingLoadCaseIndexes;
        // The local solver runs once for all shells, with a one-item list holding an empty string
        // and the given state selection. Each out list is indexed as [shell][group][value].
        ShellForcesLocal.Solve(model, new List<string>()
        {
          ""
        }, stateSelection, out nxxValues, out nyyValues, out nxyValues, out mxxValues, out myyValues, out mxyValues, out vxValues, out vyValues, out governingLoadCaseIndexes);
        List<List<List<double>>> n1Values = null;
        List<List<List<double>>> n2Values = null;
        List<List<List<double>>> v1Values = null;
        List<List<List<double>>> v2Values = null;
        List<List<List<double>>> m1Values = null;
        List<List<List<double>>> m2Values = null;
        // index walks the exchange list, while shellIndex picks the solver row for that shell.
        for (int index = 0; index < indexes.Count; ++index)
        {
          int shellIndex = indexes[index];
          Base shellResults = new Base();
          Base localForces = new Base();
          Base principalForces = new Base();
          // SelectMany joins a shell's inner groups in order. For example, [[1,2],[3]] becomes
          // [1,2,3], so all local lists for a shell keep the same flat order.
          localForces["GoverningLoadcaseIndex"] = governingLoadCaseIndexes[shellIndex].SelectMany<List<int>, int>(g => g).ToList<int>();
          // Each flattened force value is multiplied by Utilities.to_kN. The three moment lists
          // below use Utilities.to_kNm.
          localForces["Nxx"] = nxxValues[shellIndex].SelectMany<List<double>, double>(l => l.Select<double, double>(v => v * Utilities.to_kN)).ToList<double>();
          localForces["Nyy"] = nyyValues[shellIndex].SelectMany<List<double>, double>(l => l.Select<double, double>(v => v * Utilities.to_kN)).ToList<double>();
          localForces["Nxy"] = nxyValues[shellIndex].SelectMany<List<double>, double>(l => l.Select<double, double>(v => v * Utilities.to_kN)).ToList<double>();
          localForces["Mxx"] = mxxValues[shellIndex].SelectMany<List<double>, double>(l => l.Select<double, double>(v => v * Utilities.to_kNm)).ToList<double>();
          localForces["Myy"] = myyValues[shellIndex].SelectMany<List<double>, double>(l => l.Select<double, double>(v => v * Utilities.to_kNm)).ToList<double>();
          localForces["Mxy"] = mxyValues[shellIndex].SelectMany<List<double>, double>(l => l.Select<double, double>(v => v * Utilities.to_kNm)).ToList<double>();
          localForces["Vx"] = vxValues[shellIndex].SelectMany<List<double>, double>(l => l.Select<double, double>(v => v * Utilities.to_kN)).ToList<double>();
          localForces["Vy"] = vyValues[shellIndex].SelectMany<List<double>, double>(l => l.Select<double, double>(v => v * Utilities.to_kN)).ToList<double>();
          shellResults["Local"] = localForces;
          // This fresh list is replaced by the solver's out value on the next call.
          List<List<List<int>>> targetLoadCaseIndexes = new List<List<List<int>>>();
          // The principal solver is called inside the loop with the same arguments on each pass,
          // so its out lists are rebuilt for every shell before shellIndex is read from them.
          ShellForcesPrincipal.solve(model, new List<string>()
          {
            ""
          }, new List<Guid>(), stateSelection, out n1Values, out n2Values, out v1Values, out v2Values, out m1Values, out m2Values, out targetLoadCaseIndexes);
          // Principal values use the same shell index as the local values. "N1"/"N2",
          // "V1"/"V2" and "M1"/"M2" are flattened in the same group order.
          principalForces["GoverningLoadcaseIndex"] = targetLoadCaseIndexes[shellIndex].SelectMany<List<int>, int>(g => g).ToList<int>();
          // N1/N2 and V1/V2 are scaled by to_kN, and M1/M2 by to_kNm.
          principalForces["N1"] = n1Values[shellIndex].SelectMany<List<double>, double>(l => l.Select<double, double>(v => v * Utilities.to_kN)).ToList<double>();
          principalForces["N2"] = n2Values[shellIndex].SelectMany<List<double>, double>(l => l.Select<double, double>(v => v * Utilities.to_kN)).ToList<double>();
          principalForces["V1"] = v1Values[shellIndex].SelectMany<List<double>, double>(l => l.Select<double, double>(v => v * Utilities.to_kN)).ToList<double>();
          principalForces["V2"] = v2Values[shellIndex].SelectMany<List<double>, double>(l => l.Select<double, double>(v => v * Utilities.to_kN)).ToList<double>();
          principalForces["M1"] = m1Values[shellIndex].SelectMany<List<double>, double>(l => l.Select<double, double>(v => v * Utilities.to_kNm)).ToList<double>();
          principalForces["M2"] = m2Values[shellIndex].SelectMany<List<double>, double>(l => l.Select<double, double>(v => v * Utilities.to_kNm)).ToList<double>();
          shellResults["Principal"] = principalForces;
          // The result is written to shells[index], not to shellIndex. The exchange element stays paired
          // with the index it supplied.
          shells[index]["Results"] = shellResults;
        }
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Stores a Base under "ReactionsForces" on each restraint in speckleRestraints. It returns
    /// false if any step throws, and restraints processed before the failure keep their data.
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
        List<int> nodeIndexes = speckleRestraints.Select<Base, int>(s => model.supports[(int) s["Index"]].node_ind).ToList<int>();
        List<List<int>> aggregatedGoverningLoadcaseIndex;
        List<Plane3> orientations;
        List<List<LoadCase>> governingLoadcase;
        List<List<Vector3>> reactionForces;
        List<List<Vector3>> reactionMoments;
        List<Vector3> sumForces;
        List<Vector3> sumMoments;
        // Reaction.solve fills per-node lists in the order of nodeIndexes. The loop below
        // therefore reads entry index for restraint index.
        Reaction.solve(model, stateSelection, nodeIndexes, out orientations, out reactionForces, out reactionMoments, out sumForces, out sumMoments, out governingLoadcase, out aggregatedGoverningLoadcaseIndex);
        for (int index = 0; index < speckleRestraints.Count; ++index)
        {
          // All reaction Bases get an application id built from typeof(Base) and the same tag.
          Base reactions = new Base()
          {
          applicationId = Utilities.CreateApplicationID(typeof (Base), "ReactionForces")
        };
          // The governing load case indexes and names are stored per value, next to the force and
          // moment lists.
          reactions["GoverningLoadcaseIndex"] = aggregatedGoverningLoadcaseIndex[index];
          reactions["GoverningLoadcase"] = governingLoadcase[index].Select<LoadCase, string>(glc => glc.Name).ToList<string>();
          // Each Vector3 is split into X, Y and Z lists scaled by to_kN. The moment lists are
          // split the same way and scaled by to_kNm.
          reactions["ForcesX"] = reactionForces[index].Select<Vector3, double>(v => v.X * Utilities.to_kN).ToList<double>();
          reactions["ForcesY"] = reactionForces[index].Select<Vector3, double>(v => v.Y * Utilities.to_kN).ToList<double>();
          reactions["ForcesZ"] = reactionForces[index].Select<Vector3, double>(v => v.Z * Utilities.to_kN).ToList<double>();
          reactions["MomentsX"] = reactionMoments[index].Select<Vector3, double>(v => v.X * Utilities.to_kNm).ToList<double>();
          reactions["MomentsY"] = reactionMoments[index].Select<Vector3, double>(v => v.Y * Utilities.to_kNm).ToList<double>();
          reactions["MomentsZ"] = reactionMoments[index].Select<Vector3, double>(v => v.Z * Utilities.to_kNm).ToList<double>();
          speckleRestraints[index]["ReactionsForces"] = reactions;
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
