using System.Collections.Generic;

namespace Quadaria.Results
{
  /// <summary>
  /// Holds the principal shell forces of one element at its governing load cases. Each value list
  /// is meant to be index-aligned with GoverningLoadCaseIndex.
  /// </summary>
  public class StateElement2DForcesPrincipal
  {
    private List<int> governingLoadCaseIndex;
    private List<double> n1, n2;
    private List<double> v1, v2;
    private List<double> m1, m2;

    /// <summary>
    /// Initializes an empty instance of the StateElement2D class.
    /// </summary>
    // --------------------------------------------------------
    private StateElement2DForcesPrincipal()
    {
      governingLoadCaseIndex = new List<int>();
      n1 = new List<double>();
      n2 = new List<double>();
      v1 = new List<double>();
      v2 = new List<double>();
      m1 = new List<double>();
      m2 = new List<double>();
    }
    /// <summary>
    /// Indices of the load cases which govern nxx
    /// </summary>
    public IEnumerable<int> GoverningLoadCaseIndex { get { return this.governingLoadCaseIndex; } }
    /// <summary>
    /// The sheet's local first principal membrane forces in x-direction in force/length
    /// at the governing load cases.
    /// x is the first argument (list index ParameterGeometryForms.FIRST=0).
    /// </summary>
    public IEnumerable<double> N1 { get { return this.n1; } }

    /// <summary>
    /// The sheet's local second principal membrane forces in x-direction in force/length
    /// at the governing load cases.
    /// x is the first argument (list index ParameterGeometryForms.FIRST=0).
    /// </summary>
    public IEnumerable<double> N2 { get { return this.n2; } }

    /// <summary>
    /// The sheet's local first principal shearing force in x-direction in force/length
    /// at the governing load cases.
    /// x is the first argument (list index ParameterGeometryForms.FIRST=0).
    /// </summary>
    public IEnumerable<double> V1 { get { return this.v1; } }

    /// <summary>
    /// The sheet's local second principal shearing force in x-direction in force/length
    /// at the governing load cases.
    /// x is the first argument (list index ParameterGeometryForms.FIRST=0).
    /// </summary>
    public IEnumerable<double> V2 { get { return this.v2; } }

    /// <summary>
    /// The sheet's local first principal bending moments in x-direction in force*length/length
    /// at the governing load cases.
    /// x is the first argument (list index ParameterGeometryForms.FIRST=0).
    /// </summary>
    public IEnumerable<double> M1 { get { return this.m1; } }

    /// <summary>
    /// The sheet's local second principal bending moments in x-direction in force*length/length
    /// at the governing load cases.
    /// x is the first argument (list index ParameterGeometryForms.FIRST=0).
    /// </summary>
    public IEnumerable<double> M2 { get { return this.m2; } }
  }
}
