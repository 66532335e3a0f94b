using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.Utilities;
using Globalization = System.Globalization;
using Quadaria.Geometry;


namespace Quadaria.Materials
{
  /// <summary>
  /// This class holds the parameters for a stress-strain relation within a strain domain.
  /// Many of such stress-strain relations make up a multi-linear material. 
  /// </summary>
  [Serializable]
  public abstract class SigEpsMatDomain : ICloneable, ISerializable, IComparable<SigEpsMatDomain>
  {
    
    /// <summary>
    /// This class holds the parameters for a stress-strain relation:
    /// </summary>
    /// <param name="_epsMin">This is strain of the lower epsilon-sigma coordinate.</param>
    /// <param name="_epsMax">This is strain of the higher epsilon-sigma coordinate.</param>
    /// <param name="_sigMin">This is stress of the lower epsilon-sigma coordinate.</param>
    /// <param name="_sigMax">This is the stress of the higher epsilon-sigma coordinate.</param>
    public SigEpsMatDomain(double _epsMin, double _epsMax, double _sigMin, double _sigMax)
    {
      // The limits are stored as given; no check enforces epsMin < epsMax.
      this.epsMax_ = _epsMax;
      this.epsMin_ = _epsMin;
      this.sigMax_ = _sigMax;
      this.sigMin_ = _sigMin;
    }

    public abstract double GetStress(double strain);

    /// <summary>
    /// Retrieves the 3D stress field of a vertical point in the cross secticon.
    /// </summary>
    /// <param name="area">The surface of the cross section associated for extrapolation of the point.</param>
    /// <param name="point">The 2d point in a 3D stress field of the section centerline.</param>
    /// <param name="strain">The strain at the point..</param>
    /// <returns>The 3D stress field of the material at a point given a strain in the point.</returns>
    public abstract Vector3 InternalForces(double area, Point2YZ point, double strain);

    /// <summary>
    /// Computes the internal forces of a spline, that is sorrounded by the polyline 'poly'
    /// that is embedded in a 3D strain field of linear approximation with the local
    /// strain components contained in the 'strainState'.
    /// The normal strain component is mapped to the local x-Axis of the cross section.
    /// The curvature components are mapped to the local y- and z-Axis of the cross section.
    /// The strains are assumed to be compressive when negative and tensile when positive.
    /// </summary>
    /// <param name="strainState">The local 3D strain state of the
    /// centerline with respect to the local x and z axis of the cross section as curvatures</param>
    /// <param name="poly">2D closed PolyLine around the points on the graph. (sorrounds the strainstate)</param>
    /// <returns>3D internal force vector in the section as [N, My, Mz].</returns>
    public abstract Vector3 InternalForces(Vector3 strainState, PolyLine2 poly);

    /// <summary>
    /// Computes the internal forces of a horizontal line of finite width,
    /// that is embedded in a 3D strain field of linear approximation with the local
    /// strain components contained in the 'strainState'.
    /// The normal strain component is mapped to the local x-Axis of the cross section.
    /// The curvature components are mapped to the local y- and z-Axis of the cross section.
    /// The strains are assumed to be compressive when negative and tensile when positive.
    /// </summary>
    /// <param name="point0">First point of the line of infinit</param>
    /// <param name="point1">Second point of the line of infinit</param>
    /// <param name="h">The height(from first point to second point in vertical direction)</param>
    /// <returns>The 3D internal forces of the section given the strainstate.[N,My,Mz]</returns>
    public abstract Vector3 InternalForces(Vector3 strainState, Point2YZ point0, Point2YZ point1, double h);

    public abstract Matrix3x3sym StiffnessMatrix(Vector3 strainState, PolyLine2 poly);
    public abstract Matrix3x3sym StiffnessMatrix(double area, Point2YZ point, Vector3 strainState);
    public abstract Matrix3x3sym StiffnessMatrix(Vector3 strainState, Point2YZ point0, Point2YZ point1, double h);
    public abstract double E0 { get; }

    // Minimum strain for material
    protected double epsMin_;

    // Maximum strain for material
    protected double epsMax_;

    // Stress at minimum strain
    protected double sigMin_;

    // Stress at maximum strain
    protected double sigMax_;

    public double EpsMin { get { return this.epsMin_; } }

    public double EpsMax { get { return this.epsMax_; } }

    /// <summary>
    /// A new list is built on every call, so changing it does not change the domain.
    /// </summary>
    public List<double> EpsLim { get { return new List<double>() { this.EpsMin, this.EpsMax }; } }

    public double SigMin { get { return this.sigMin_; } }

    public double SigMax { get { return this.sigMax_; } }

    public virtual object Clone() { return MemberwiseClone(); }

    // Serialization constructor
    protected SigEpsMatDomain(SerializationInfo info, StreamingContext context)
    {
      sigMin_ = info.GetDouble("SigMin");
      sigMax_ = info.GetDouble("SigMax");
      epsMin_ = info.GetDouble("EpsMin");
      epsMax_ = info.GetDouble("EpsMax");
    }

    /// <summary>
    /// Writes the stress and strain limits of the domain for serialization.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("SigMin", sigMin_);
      info.AddValue("SigMax", sigMax_);
      info.AddValue("EpsMin", epsMin_);
      info.AddValue("EpsMax", epsMax_);
    }

    /// <summary>
    /// Implementation of the ICompare interface.
    /// Required in SigEpsMatRange to sort the material curve.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    public int CompareTo(SigEpsMatDomain other)
    {
      // A null domain sorts first.
      if (other == null)
        return 1; //  other is really smaller, since 'this' can't be null
      int compMinStrain = this.EpsMin.CompareTo(other.EpsMin);
      if (compMinStrain != 0)
        return compMinStrain;
      return this.EpsMax.CompareTo(other.EpsMax);
    }

    /// <summary>
    /// Checks whether the strain is inside the domain range.
    /// </summary>
    /// <param name="strain"></param>
    /// <returns></returns>
    public bool IsInside(double strain)
    {
      // The upper limit is excluded so that a strain on a shared boundary falls into exactly one
      // neighbouring domain.
      return (strain >= epsMin_) && (strain < epsMax_);
    }

    /// <summary>
    /// Checks whether the strain is inside the domain or on its boundary.
    /// </summary>
    /// <param name="strain"></param>
    /// <returns></returns>
    public bool IsInsideOrOnBoundary(double strain)
    {
      return (strain >= epsMin_) && (strain <= epsMax_);
    }

    /// <summary>
    /// Gets a polygon that forms the boundary of a strain range within the domain.
    /// The vertex points represent the shape of the cross section,
    /// and the vertexStrains list contains the strain at each vertex.
    /// The returned polygon encloses all points whose strain falls within [strainMin, strainMax).
    /// </summary>
    /// <param name="vertexes">List of 2D points representing the cross-section shape.</param>
    /// <param name="strainMin">Lower bound of the strain range.</param>
    /// <param name="strainMax">Upper bound of the strain range.</param>
    /// <param name="vertexStrains">Strain at each vertex, in the same order as vertexes.</param>
    /// <param name="poly">Output closed polygon bounding the strain range; empty if no valid polygon can be formed.</param>
    /// <returns>True if a valid polygon was produced; false otherwise.</returns>
    public bool TryGetStrainRangeBoundaryPolygon(List<Point2YZ> vertexes,
      double strainMin, double strainMax, List<double> vertexStrains, out PolyLine2 poly)
    {
      // Use all vertexes
      if (strainMin >= epsMin_ && strainMax < epsMax_)
      {
        // The whole strain range lies inside the domain, so the section outline is used unchanged.
        poly = new PolyLine2(vertexes) { IsClosed = true };
        return true;
      }

      // Empty
      if (strainMin >= epsMax_ || strainMax < epsMin_)
      {
        // The strain range does not overlap the domain.
        poly = new PolyLine2();
        return false;
      }

      // Find the shape of the stress-strain boundaries
      var boundaryPoints = strainRangeBoundaryPoints(vertexStrains, vertexes);      

      // At least 3 points are required
      if (boundaryPoints.Count < 3)
      {
        poly = new PolyLine2();
        return false;
      }

      // Construct the polygon
      poly = new PolyLine2(boundaryPoints) { IsClosed = true };
      return true;
    }

    /// <summary>
    /// Gets the boundary lines of a strain range within the domain.
    /// The vertex points represent the shape of the cross section,
    /// and the vertexStrains list contains the strain at each vertex.
    /// The returned lines delineate the region whose strain falls within [strainMin, strainMax].
    /// </summary>
    /// <param name="vertexes">List of 2D points representing the cross-section shape.</param>
    /// <param name="strainMin">Lower bound of the strain range.</param>
    /// <param name="strainMax">Upper bound of the strain range.</param>
    /// <param name="vertexStrains">Strain at each vertex, in the same order as vertexes.</param>
    /// <param name="lines">Output list of boundary lines.</param>
    /// <returns>True if a valid set of lines was produced; false otherwise.</returns>
    public bool TryGetStrainRangeBoundaryLines(List<Point2YZ> vertexes,
      double strainMin, double strainMax, List<double> vertexStrains, out List<Line2YZ> lines)
    {
      // Use all vertexes
      if (strainMin >= epsMin_ && strainMax < epsMax_)
      {
        // Consecutive vertexes form the lines; the closing edge from the last back to the first
        // vertex is only included if the list repeats the first point.
        lines = vertexes.Zip(vertexes.Skip(1), (p0, p1) => new Line2YZ(p0, p1)).ToList();
        return true;
      }

      // Empty
      if (strainMin >= epsMax_ || strainMax < epsMin_)
      {
        lines = new List<Line2YZ>();
        return false;
      }

      // Find the shape of the stress-strain boundaries
      var vertexes_old = strainRangeBoundaryPoints(vertexStrains, vertexes);

      // Construct the lines
      lines = vertexes_old.Zip(vertexes_old.Skip(1), (p0, p1) => new Line2YZ(p0, p1)).ToList();
      return lines.Count >= 1;
    }

    private List<Point2YZ> strainRangeBoundaryPoints(List<double> vertexStrains, List<Point2YZ> vertexes)
    {
      var boundaryPoints = new List<Point2YZ>();
      bool isSecondPointOfLine = false;
      // Each edge runs from vertex i-1 to vertex i; the vertexes and vertexStrains lists must have
      // the same length.
      for (int i = 1; i < vertexes.Count(); i++)
      {
        // Completely outside in lower strains
        if (vertexStrains[i - 1] < EpsMin && vertexStrains[i] < EpsMin)
        {
          isSecondPointOfLine = false;
        }
        // Completely outside in higher strains
        else if (vertexStrains[i - 1] >= EpsMax && vertexStrains[i] >= EpsMax)
        {
          isSecondPointOfLine = false;
        }
        // Same strain, and same side of the stress-strain boundaries
        else if (Math.Abs(vertexStrains[i] - vertexStrains[i - 1]) < 1e-9)
        {
          // Avoids adding the start point twice when the previous edge already ended on it.
          if (!isSecondPointOfLine)
            boundaryPoints.Add(vertexes[i - 1]);
          boundaryPoints.Add(vertexes[i]);
          isSecondPointOfLine = true;
        }
        // Partial contribution
        else
        {
          // Compute the normalized positions of the strain boundaries along this edge
          // and clamp them to the edge.
          double ts0 = (EpsMin - vertexStrains[i - 1]) / (vertexStrains[i] - vertexStrains[i - 1]);
          // Example: strains 0 and 10 with limits 2 and 6 give ts0 0.2 and ts1 0.6, so the edge is
          // clipped to its part from 20% to 60%.
          double ts1 = (EpsMax - vertexStrains[i - 1]) / (vertexStrains[i] - vertexStrains[i - 1]);

          double ts0_lim = Math.Min(ts0, ts1);
          ts0_lim = Math.Max(0.0, ts0_lim);
          double ts1_lim = Math.Max(ts0, ts1);
          ts1_lim = Math.Min(1.0, ts1_lim);

          // Skip the edge if its clipped part degenerates to a point
          if (Math.Abs(ts0_lim - ts1_lim) < 1e-9)
          {
          }
          else
          {
            // The start point is skipped only when it is the edge start and the previous edge
            // already added it.
            if (Math.Abs(ts0_lim) > 1e-9 || !isSecondPointOfLine)
              boundaryPoints.Add(vertexes[i - 1] * (1 - ts0_lim) + vertexes[i] * ts0_lim);

            boundaryPoints.Add(vertexes[i - 1] * (1 - ts1_lim) + vertexes[i] * ts1_lim);

            // The line continues only if the clipped part reaches the end of the edge
            isSecondPointOfLine = Math.Abs(ts1_lim - 1) < 1e-9;
          }
        }
      }

      return boundaryPoints;
    }

    /// <summary>
    /// Strain of the linear strain field [e, kY, kZ] at a point: e + kY*z - kZ*y.
    /// </summary>
    protected static double StrainAt(Vector3 strainState, Point2YZ point)
    {
      return strainState.X + strainState.Y * point.Z - strainState.Z * point.Y;
    }

    /// <summary>
    /// Integration points with their areas over a closed polygon: the triangles of a fan from the
    /// first vertex carry six points each (exact for polynomials up to degree 4), signed so that
    /// the polygon's area comes out positive whatever its orientation.
    /// </summary>
    protected static IEnumerable<(double area, Point2YZ point)> AreaPoints(IReadOnlyList<Point2YZ> poly)
    {
      double[,] gauss =
      {
        { 0.223381589678011, 0.445948490915965, 0.445948490915965 },
        { 0.223381589678011, 0.445948490915965, 0.108103018168070 },
        { 0.223381589678011, 0.108103018168070, 0.445948490915965 },
        { 0.109951743655322, 0.091576213509771, 0.091576213509771 },
        { 0.109951743655322, 0.091576213509771, 0.816847572980459 },
        { 0.109951743655322, 0.816847572980459, 0.091576213509771 }
      };
      var areas = new List<double>();
      for (int i = 1; i + 1 < poly.Count; i++)
        areas.Add(0.5 * ((poly[i] - poly[0]).Y * (poly[i + 1] - poly[0]).Z - (poly[i] - poly[0]).Z * (poly[i + 1] - poly[0]).Y));
      double sign = areas.Sum() < 0 ? -1.0 : 1.0;

      var points = new List<(double, Point2YZ)>();
      for (int i = 1; i + 1 < poly.Count; i++)
        for (int k = 0; k < 6; k++)
          points.Add((sign * areas[i - 1] * gauss[k, 0],
            poly[0] * (1 - gauss[k, 1] - gauss[k, 2]) + poly[i] * gauss[k, 1] + poly[i + 1] * gauss[k, 2]));
      return points;
    }

    /// <summary>
    /// Integration points of the strip of thickness h along the line from point0 to point1.
    /// </summary>
    protected static IEnumerable<(double area, Point2YZ point)> AreaPoints(Point2YZ point0, Point2YZ point1, double h)
    {
      var perp = (point1 - point0).Unitized.Normal * (0.5 * h);
      return AreaPoints(new List<Point2YZ> { point0 - perp, point1 - perp, point1 + perp, point0 + perp });
    }

    /// <summary>
    /// Internal forces [N, My, Mz] summed over integration points by the point overload.
    /// </summary>
    protected Vector3 InternalForces(Vector3 strainState, IEnumerable<(double area, Point2YZ point)> points)
    {
      return points.Aggregate(new Vector3(0, 0, 0), (f, q) => f + InternalForces(q.area, q.point, StrainAt(strainState, q.point)));
    }

    /// <summary>
    /// Tangent stiffness summed over integration points by the point overload.
    /// </summary>
    protected Matrix3x3sym StiffnessMatrix(Vector3 strainState, IEnumerable<(double area, Point2YZ point)> points)
    {
      return points.Aggregate(new Matrix3x3sym(), (k, q) => k + StiffnessMatrix(q.area, q.point, strainState));
    }

    public static SigEpsMatDomain FromNameAndVariables(string Name, Dictionary<string, string> Variables)
    {
      // The type name is matched case-insensitively; unknown names throw.
      switch (Name.ToUpper())
      {
        case "LIN":
          return SigEpsMatDomain_Linear.FromVariables(Variables);
        case "CONST":
          return SigEpsMatDomain_Const.FromVariables(Variables);
        case "PAR":
          return SigEpsMatDomain_Parabola.FromVariables(Variables);
        default:
          throw new Exception("unknown material domain type: " + Name);
      }
    }    
  }
}
