using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Results
{
  public static class BeamForces
  {
    /// <summary>
    /// Returns the forces and moments of selected beam elements. Forces 
    /// and moments are calculated within a maximum and minimum distance 
    /// between each two calculation positions.
    /// </summary>
    /// <param name="model">The model to extract the forces from.</param>
    /// <param name="elementsIDs">List of element IDs to extract the forces from.
    /// Set null or an empty list to automatically select all elements.</param>
    /// <param name="resultSelection">Selects the results for the stress calculations. Available options are:
    /// 
    /// "sig_zz top SET ULS"
    /// "sig_zz top SET SLS"
    /// "sig_zz top SET ALL"
    /// "sig_zz bottom SET ULS"
    /// "sig_zz bottom SET SLS"
    /// "sig_zz bottom SET ALL"
    /// 
    /// </param>
    /// <param name="maxResultsDistance">The resulting forces and moments of the beam elements are calculated at
    /// every transverse point of the beams and at least every 'max_res_distance'. 
    /// Should be set to a non-negative value. If set to 0, it is automatically set 
    /// to half of the cross-sectional height of the linear element with the smallest 
    /// cross section in the model.</param>
    /// <param name="minResultsIntervals">The minimum number of intervals of calculated forces and moments per element. Has to be greater than zero.</param>
    /// <returns>The three lists have to be interpreted like this:
    /// 
    /// beam ind
    ///  |transverse position ind
    ///  |   |calc. result ind (maxResultsDistance + minResultsIntervals + resulting normal force or moment)
    ///  |   |   |spatial (x,y,z) ind
    ///  |   |   |
    /// res[0][0][0][0]
    /// 
    /// </returns>
    public static void solve(Model model, List<string> elementsIDs, string resultSelection,
        double maxResultsDistance, int minResultsIntervals,
        out List<List<List<Vector3>>> translations,
        out List<List<List<Vector3>>> rotations,
        out List<List<List<LoadCase>>> governingLoadCases,
        out List<List<List<int>>> governingLoadCaseInds,
        out List<int> elementInds)
    {
      // Delegates with an empty GUID list, so only the given IDs choose the elements; the out
      // parameters named translations and rotations receive the forces and moments.
      BeamForces.solve(model, elementsIDs, new List<Guid>(), resultSelection, maxResultsDistance, minResultsIntervals, out translations, out rotations, out governingLoadCases, out governingLoadCaseInds, out elementInds);
    }

    public static void solve(Model model, List<string> elementsIDs, List<Guid> elementsGUIDs, string resultSelection,
        double maxResultsDistance, int minResultsIntervals,
        out List<List<List<Vector3>>> forces,
        out List<List<List<Vector3>>> moments,
        out List<List<List<LoadCase>>> governingLoadCases,
        out List<List<List<int>>> governingLoadCaseInds,
        out List<int> elementInds)
    {
      // Both calls must run before any selector is built or element is read; the check fails early
      // when no solved results exist.
      model.check_results_availability();
      model.fe2model();

      IStateElement1DSelector selector = StateSelectorFactory.Instance().Selectors(resultSelection, model).StateElement1DSelector;
      // An unknown selection string yields the None selector and not null, so the type test is the
      // only guard against an unusable selection.
      if (selector is StateElement1DSelectorNone)
        throw new Exception($"Could not select result '{resultSelection}'.");

      // Each selector from the split becomes one entry in the innermost result list, so that list
      // is as long as this list at every position.
      List<IStateElement1DSelector> minMaxSelectors = selector.splitToMinMaxSelector();

      // IDs and GUIDs are concatenated without removing duplicates, so an element named by both is
      // returned twice; anything other than a straight line element is dropped here.
      var lineElements = model.ElementInds(elementsIDs)
        .Concat(model.ElementInds(elementsGUIDs))
        .Select(i => model.elems[i])
        .OfType<ModelElementStraightLine>();

      forces = new List<List<List<Vector3>>>();
      moments = new List<List<List<Vector3>>>();
      governingLoadCases = new List<List<List<LoadCase>>>();
      governingLoadCaseInds = new List<List<List<int>>>();
      elementInds = new List<int>();

      // Zero stands for half the smallest cross-section height of the model's line elements.
      if (maxResultsDistance == 0)
        maxResultsDistance = 0.5 * model.elems.OfType<ModelElementStraightLine>()
          .Select(e => e.crosec?.getHeight() ?? 0).Where(h => h > 0).DefaultIfEmpty().Min();

      foreach (var el in lineElements.Where(e => e.IsActive))
      {
        // The spacing is turned into a relative step on the [0,1] parameter; for example, a 0.5
        // distance on a 4.0 long element gives steps of at most 0.125, with at least
        // minResultsIntervals intervals.
        var calcPositions = Interval3.Create(0, 1).Split(maxResultsDistance / el.elementLength(model), minResultsIntervals);

        GetCollectionsOfForces(calcPositions, el, model, minMaxSelectors, out List<List<Vector3>> elForces,
          out List<List<Vector3>> elMoments,
          out List<List<LoadCase>> govLoadCases,
          out List<List<int>> govLoadCasesInds);

        forces.Add(elForces);
        moments.Add(elMoments);
        governingLoadCases.Add(govLoadCases);
        governingLoadCaseInds.Add(govLoadCasesInds);
        // Inactive elements are skipped and leave no entry, so elementInds is the only link
        // between an output index and its model element.
        elementInds.Add(el.ind);
      }
      return;
    }

    public static void solve(Model model, List<string> elementsIDs, List<Guid> elementsGUIDs, string resultSelection,
        List<double> ts,
        out List<List<List<Vector3>>> forces,
        out List<List<List<Vector3>>> moments,
        out List<List<List<LoadCase>>> governingLoadCases,
        out List<List<List<int>>> governingLoadCaseInds,
        out List<int?> elementInds)
    {
      model.check_results_availability();
      model.fe2model();

      IStateElement1DSelector selector = StateSelectorFactory.Instance().Selectors(resultSelection, model).StateElement1DSelector;
      if (selector is StateElement1DSelectorNone)
        throw new Exception($"Could not select result '{resultSelection}'.");

      List<IStateElement1DSelector> minMaxSelectors = selector.splitToMinMaxSelector();

      // Positions are checked against [0,1] before any element is read, so a bad parameter fails
      // before any partial result is built.
      Utils.CheckTRange(ts, 0, 1, true);

      var elements = model.ElementInds(elementsIDs).Concat(model.ElementInds(elementsGUIDs)).Select(i => model.elems[i]);

      forces = new List<List<List<Vector3>>>();
      moments = new List<List<List<Vector3>>>();
      governingLoadCases = new List<List<List<LoadCase>>>();
      governingLoadCaseInds = new List<List<List<int>>>();
      elementInds = new List<int?>();

      foreach (var el in elements)
      {
        // In this overload every requested element keeps its output slot, so outputs line up one
        // to one with the input IDs followed by the GUIDs.
        if (el.IsActive && el is ModelElementStraightLine line)
        {
          GetCollectionsOfForces(ts, line, model, minMaxSelectors, out List<List<Vector3>> elForces, out List<List<Vector3>> elMoments,
            out List<List<LoadCase>> govLoadCases, out List<List<int>> govLoadCasesInds);
          forces.Add(elForces);
          moments.Add(elMoments);
          governingLoadCases.Add(govLoadCases);
          governingLoadCaseInds.Add(govLoadCasesInds);
          elementInds.Add(el.ind);
          continue;
        }

        // if element is not active, or if it is no beam then return empty lists
        forces.Add(new List<List<Vector3>>());
        moments.Add(new List<List<Vector3>>());
        governingLoadCases.Add(new List<List<LoadCase>>());
        governingLoadCaseInds.Add(new List<List<int>>());
        // A null index, together with the empty lists, marks an element that is inactive or not a
        // straight line.
        elementInds.Add(null);
      }
      return;
    }

    /// <summary>
    /// Get the governing forces of an element for a collection of positions along the element
    /// </summary>
    /// <param name="stateSelectors">List of state selector with selected min and max results</param>
    public static void GetCollectionsOfForces(IEnumerable<double> positions, ModelElementStraightLine element, Model model,
       List<IStateElement1DSelector> stateSelectors,
       out List<List<Vector3>> forces, out List<List<Vector3>> moments,
       out List<List<LoadCase>> governingLoadCases,
       out List<List<int>> governingLoadCaseInds,
       bool eccentricCroSecForces = true)
    {
      // Counting enumerates positions once more, so the sequence must give the same items each
      // time it is enumerated.
      var count = positions.Count();

      forces = new List<List<Vector3>>(count);
      moments = new List<List<Vector3>>(count);
      governingLoadCases = new List<List<LoadCase>>(count);
      governingLoadCaseInds = new List<List<int>>(count);

      Vector3 pBasePoint = new Vector3();
      // When forces are not taken at the eccentric centroid, the total eccentricity is moved into
      // the element's local system so that moments can be referred to that base point.
      if (!eccentricCroSecForces)
      {
        pBasePoint = new Vector3(element.totalEccentricity(model));
        var local = new Plane3(element.localCoSys(model.febmodel.element(element.fe_id)));
        Transform3 trans = Transform3.PlaneToPlane(new Plane3(), local);
        pBasePoint.GlobalToLocal(trans);
      }

      foreach (var position in positions)
      {
        // The capacity is the position count even though the list holds one entry per selector;
        // this only affects preallocation.
        var elemForces = new List<Vector3>(count);
        var elemMoments = new List<Vector3>(count);
        var loadCases = new List<LoadCase>(count);
        var loadCaseInds = new List<int>(count);

        foreach (var selector in stateSelectors)
        {
          IStateElement1D state = selector.GetState(position, element, model, true,
            out LoadCase lc,
            out int loadCaseInd);

          elemForces.Add(state.GetForce(out _));
          // The force is the same for either choice; only the moment depends on the reference
          // point.
          elemMoments.Add(eccentricCroSecForces
            ? state.GetMoment(out _)
            : state.GetMomentAtBasePoint(pBasePoint, out _));
          loadCases.Add(lc);
          loadCaseInds.Add(loadCaseInd);
        }
        forces.Add(elemForces);
        moments.Add(elemMoments);
        governingLoadCases.Add(loadCases);
        governingLoadCaseInds.Add(loadCaseInds);
      }
    }
  }
}
