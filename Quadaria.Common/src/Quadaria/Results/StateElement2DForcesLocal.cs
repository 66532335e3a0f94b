using System.Collections.Generic;

namespace Quadaria.Results
{
  /// <summary>
  /// Holds the local shell force components of one element at its governing load cases. All the
  /// lists are meant to be index-aligned with GoverningLoadCaseIndex.
  /// </summary>
  public class StateElement2DForcesLocal
  {
    private List<int> governingLoadCaseIndex;
    private List<double> nxx, nyy, nxy, mxx, myy, mxy, vx, vy;

    /// <summary>
    /// Initializes an empty instance of the StateElement2D class.
    /// </summary>
    // --------------------------------------------------------
    private StateElement2DForcesLocal()
    {
      governingLoadCaseIndex = new List<int>();
      nxx = new List<double>();
      nyy = new List<double>();
      nxy = new List<double>();
      mxx = new List<double>();
      myy = new List<double>();
      mxy = new List<double>();
      vx = new List<double> ();
      vy = new List<double>();
    }

    /// <summary>
    /// Indices of the load cases which govern nxx
    /// </summary>
    public IEnumerable<int> GoverningLoadCaseIndex
    {
      // Exposed as IEnumerable so callers cannot add to the lists, although a caller that casts
      // back to List can still change them.
      get { return this.governingLoadCaseIndex; }
    }

    /// <summary>
    /// The sheet's local membrane forces in x-direction in force/length
    /// at the governing load cases.
    /// x is the first argument (list index ParameterGeometryForms.FIRST=0).
    /// </summary>
    public IEnumerable<double> Nxx { get { return this.nxx; } }
    /// <summary>
    /// The sheet's local membrane forces in y-direction in force/length
    /// at the governing load cases.
    /// y is the second argument (list index ParameterGeometryForms.SECOND=1).
    /// </summary>
    public IEnumerable<double> Nyy { get { return this.nyy; } }
    /// <summary>
    /// The sheet's local membrane forces in xy-direction in force/length
    /// at the governing load cases.
    /// One of the two x and y is the first argument
    /// (list index ParameterGeometryForms.FIRST=0).
    /// </summary>
    public IEnumerable<double> Nxy { get { return this.nxy; } }
    /// <summary>
    /// The sheet's local bending moments in x-direction in force*length/length
    /// at the governing load cases.
    /// x is the first argument (list index ParameterGeometryForms.FIRST=0).
    /// </summary>
    public IEnumerable<double> Mxx { get { return this.mxx; } }
    /// <summary>
    /// The sheet's local bending moments in y-direction in force*length/length
    /// at the governing load cases.
    /// y is the second argument (list index ParameterGeometryForms.SECOND=1).
    /// </summary>
    public IEnumerable<double> Myy { get { return this.myy; } }
    /// <summary>
    /// The sheet's local bending moments in xy-direction in force*length/length
    /// at the governing load cases.
    /// One of the two x and y is the first argument
    /// (list index ParameterGeometryForms.FIRST=0).
    /// </summary>
    public IEnumerable<double> Mxy { get { return this.mxy; } }
    /// <summary>
    /// The sheet's local shearing force in x-direction in force/length
    /// at the governing load cases.
    /// x is the first argument (list index ParameterGeometryForms.FIRST=0).
    /// </summary>
    public IEnumerable<double> Vx { get { return this.vx; } }
    /// <summary>
    /// The sheet's local shearing force in y-direction
    /// at the governing load cases.
    /// in force/length
    /// y is the second argument (list index ParameterGeometryForms.SECOND=1).
    /// </summary>
    public IEnumerable<double> Vy { get { return this.vy; } }
  }
}
