/*
 * Creates Support objects at a point or an index, with the given conditions and optionally a
 * prescribed translation and rotation for a named load case. Plane3.Default is used when no
 * orientation is supplied. The two preset condition lists are static, so all factory instances
 * share them. Every overload is virtual, so a subclass can change how supports are made.
 */
using Quadaria.Geometry;
using Quadaria.Supports;
using System.Collections.Generic;

namespace Quadaria.Factories
{
  public class FactorySupport
  {
    private static readonly IReadOnlyList<bool> SupportFixedConditions_
      = new List<bool>() { true, true, true, true, true, true };

    public IReadOnlyList<bool> SupportFixedConditions => SupportFixedConditions_;

    /// <summary>
    /// Same length as the fixed list, with the first three entries true and the last three false.
    /// </summary>
    private static readonly IReadOnlyList<bool> SupportHingedConditions_
      = new List<bool>() { true, true, true, false, false, false };

    public IReadOnlyList<bool> SupportHingedConditions => SupportHingedConditions_;

    /// <summary>
    /// Only this overload also replaces an orientation that is not valid; the other overloads
    /// replace only a null orientation and pass an invalid plane through.
    /// </summary>
    public virtual Support Support(Point3 pos,
                                   IReadOnlyList<bool> conditions,
                                   Plane3 orientation = null)
    {
      if (orientation == null)
        orientation = Plane3.Default;
      else if (!orientation.IsValid)
        orientation = Plane3.Default;

      return new Support(pos, conditions, orientation);
    }

    public virtual Support Support(int ind,
                                   IReadOnlyList<bool> conditions,
                                   Plane3 orientation = null)
    {
      orientation = orientation ?? Plane3.Default;
      return new Support(ind, conditions, orientation);
    }

    public virtual Support Support(int ind,
                                   IReadOnlyList<bool> conditions,
                                   Vector3 prescribedTrans,
                                   Vector3 prescribedRot,
                                   string loadCaseName,
                                   Plane3 orientation = null
                                   )
    {
      orientation = orientation ?? Plane3.Default;
      return new Support(ind, conditions, orientation,
                         prescribedTrans, prescribedRot, loadCaseName);
    }

    public virtual Support Support(Point3 pos,
                                   IReadOnlyList<bool> conditions,
                                   Vector3 prescribedTrans,
                                   Vector3 prescribedRot,
                                   string loadCaseName,
                                   Plane3 orientation = null
                                   )
    {
      orientation = orientation ?? Plane3.Default;
      return new Support(pos, conditions, orientation,
                         prescribedTrans, prescribedRot, loadCaseName);
    }
  }
}
