using System;
using System.Collections.Generic;
using System.Linq;

using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Elements.States
{
  /// <summary>
  /// Result of one 2D-Shape function evaluation:
  /// Resultant forces on one sub element for one load case.
  /// N = normal forces, V = shears, M = moments.
  /// </summary>
  public struct Force2D
  {
    public Vector3 N;
    public Vector3 M;
    public Vector3 V;

    public Force2D(Vector3 _N, Vector3 _M, Vector3 _V)
    {
      this.N = _N;
      this.M = _M;
      this.V = _V;
    }
  }

  /// <summary>
  /// An iterator over Force2D blocks.
  /// </summary>
  [Serializable]
  public class Force2DIterator : IEnumerable<IEnumerable<(Force2D, LoadCase)>>
  {
    protected readonly List<List<Force2D>> csForces_;
    protected readonly List<LoadCase> loadCases_;

    public Force2DIterator(List<List<Force2D>> csForces, IEnumerable<LoadCase> loadCases)
    {
      this.csForces_ = csForces;
      this.loadCases_ = loadCases.ToList();
    }

    public Force2DIterator(Model model, StructureElement2D element, LoadCaseCombination loadCaseCombination)
    {
      // Outer list has one entry per mesh face across all membranes; inner list has one force per
      // load case.
      csForces_ = new List<List<Force2D>>(element.NumberOfFebElements);
      loadCases_ = loadCaseCombination.LoadCases;
      // Load cases are translated to solver load-case indexes once, before any mesh is read.
      List<int> febLCaseIdcs = loadCaseCombination.LoadCases.Select(i => model.lcActivation.FebLoadCaseInd(i)).ToList();
      for (int i = 0; i < element.NumberOfFebElements; i++)
      {
        csForces_.Add(new List<Force2D>(loadCaseCombination.LoadCases.Count));
      }
      int j = 0;
      foreach (ModelMembrane elem in element.ModelElements)
      {
        feb.ShellMesh mesh = model.febmodel.triMesh(elem.fe_id);
        int faceInd = 0;
        foreach (int lCase in febLCaseIdcs)
        {
          feb.VectSurface3DResultants resultants = mesh.elementResultants(model.febmodel, lCase, 1d);
          // Each load case restarts at this membrane's first face index, so faces collect their
          // forces in load-case order.
          faceInd = j;
          foreach (feb.Surface3DResultants r in resultants)
          {
            Vector3 n = r.N().Convert();
            Vector3 v = r.V().Convert();
            Vector3 m = r.M().Convert();
            // Arguments go in the order N, M, V to match the constructor, not the order they are
            // read.
            csForces_[faceInd++].Add(new Force2D(n, m, v));
          }
        }
        // The next membrane's faces start after this membrane's faces.
        j = faceInd;
      }
    }

    /// <summary>
    /// Returns the element-specific iterator with load case information.
    /// </summary>
    /// <returns>The load case information with the associated iterator over forces.</returns>
    public IEnumerator<IEnumerable<(Force2D, LoadCase)>> GetEnumerator()
    {
      // Pairs each face's forces with load cases by position; Zip stops at the shorter of the two
      // lists.
      return csForces_.Select(febElementForces =>
      
        febElementForces.Zip(
          loadCases_,
          (force, loadCase) =>
            (force, loadCase))
        ).GetEnumerator();
    }

    /// <summary>
    /// Returns the element-specific iterator with load case information.
    /// </summary>
    /// <returns>The load case information with the associated iterator over forces.</returns>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    /// <summary>
    /// the loadcases and the element's forces for load case Duration on feb-model.
    /// </summary>
    /// <returns>the loadcases and the element's forces</returns>
    public IEnumerable<(Force2D, LoadCase)> this[int elemIdx]
    {
      // Throws when a face holds fewer forces than there are load cases.
      get => loadCases_.Select((t, i) => (csForces_[elemIdx][i], t));
    }
  }
}
