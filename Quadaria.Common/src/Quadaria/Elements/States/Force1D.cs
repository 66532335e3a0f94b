using System;


using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;

namespace Quadaria.Elements.States
{
  /// <summary>
  /// Result of one 1D-Shape function evaluation:
  /// Resultant forces on one sub element for one load case.
  /// Components N_x, V_y, V_z, M_x, M_y, M_z [kN, kN, kN, kNm, kNm, kNm]
  /// </summary>
  public readonly struct Force1D
  {
    /// <summary>
    /// Holds six values in the order Nx, Vy, Vz, Mx, My, Mz, the same order the ForceComponent
    /// values index. A default struct has a null array, so any access throws.
    /// </summary>
    private readonly double[] _Force;
    /// Returns the element's internal normal force vector (N)
    public Vector3 N => new Vector3(_Force[0], _Force[1], _Force[2]);
    /// Returns the element's internal moment vector (M)
    public Vector3 M => new Vector3(_Force[3], _Force[4], _Force[5]);

    /// <summary>
    /// ForceState contains the six internal force values of an element of a 1D-Model.
    /// </summary>
    /// <param name="Nx">Normal Force</param>
    /// <param name="Vy">Shear Force y-direction</param>
    /// <param name="Vz">Shear Force z-direction</param>
    /// <param name="Mx">Moment about x axis</param>
    /// <param name="My">Moment about y axis</param>
    /// <param name="Mz">Moment about z axis</param>
    public Force1D(double Nx, double Vy, double Vz, double Mx, double My, double Mz)
    {
      _Force = new double[] { Nx, Vy, Vz, Mx, My, Mz };
    }

    #region public methods

    /// <summary>
    /// Returns individual force component = Force1DComponent.Nx, .Vy, .Vz, .Mx, .My, .Mz
    /// </summary>
    /// <param name="component">A force component index.</param>
    /// <returns>The force component value.</returns>
    public double this[ForceComponent component]
    {
      // Casting the enum relies on its values 0 to 5 matching the array order.
      get => _Force[(int)component];
    }
    /// <summary>
    /// Determines if the state in local X is compression.
    /// </summary>
    /// <returns>True, if element is in compression in local X.</returns>
    public bool Compression => Nx < -1e-10;

    /// <summary>
    /// Returns the magnitude of a compressive normal force in local X, zero for tension.
    /// </summary>
    public double NxMod => _Force[0] < 0 ? -_Force[0] : 0;

    /// <summary>
    /// Returns the absolute value of internal normal force in local X.
    /// </summary>
    public double NxAbs => Math.Abs(_Force[0]);

    /// <summary>
    /// Returns the absolute value of internal shear force in local Y.
    /// </summary>
    public double VyAbs => Math.Abs(_Force[1]);

    /// <summary>
    /// Returns the absolute value of internal shear force in local Z.
    /// </summary>
    public double VzAbs => Math.Abs(_Force[2]);

    /// <summary>
    /// Returns the absolute value of internal torsional moment around local X.
    /// </summary>
    public double MxAbs => Math.Abs(_Force[3]);

    /// <summary>
    /// Returns the absolute value of internal moment around local Y.
    /// </summary>
    public double MyAbs => Math.Abs(_Force[4]);

    /// <summary>
    /// Returns the absolute value of internal moment around local Z.
    /// </summary>
    public double MzAbs => Math.Abs(_Force[5]);

    /// <summary>
    /// Internal normal force in local x direction. Positive: Tensile Force, negative: Compressive Force.
    /// </summary>
    public double Nx => _Force[0];
    
    /// <summary>
    /// Internal shear force in local y direction.
    /// </summary>
    public double Vy => _Force[1];
    
    /// <summary>
    /// Internal shear force in local z direction.
    /// </summary>
    public double Vz => _Force[2];
    
    /// <summary>
    /// Internal torsional moment around local x.
    /// </summary>
    public double Mx => _Force[3];
    
    /// <summary>
    /// Internal moment around local y.
    /// </summary>
    public double My => _Force[4];
    
    /// <summary>
    /// Internal moment around local z.
    /// </summary>
    public double Mz => _Force[5];

    /// <summary>
    /// The force component specifier.
    /// </summary>
    public enum ForceComponent : int
    {
      /// The normal force in local x direction.
      Nx = 0,
      /// The shear force in local y direction.
      Vy = 1,
      /// The shear force in local z direction.
      Vz = 2,
      /// The torsional moment around the local x axis.
      Mx = 3,
      /// The moment around the local y axis.
      My = 4,
      /// The moment around the local z axis.
      Mz = 5
    };

    /// <summary>
    /// Returns the resultant moment caused by moments around the main axes.
    /// </summary>
    /// <returns>MxyResult: abs y and z momment combined.</returns>
    public double ResultantM() => Math.Sqrt(_Force[4] * _Force[4] + _Force[5] * _Force[5]);

    /// <summary>
    /// Returns the resultant shear force of both shear components.
    /// </summary>
    /// <returns>Resultant shear caused by both shear forces Y and Z combined.</returns>
    public double ResultantV() => Math.Sqrt(_Force[1] * _Force[1] + _Force[2] * _Force[2]);

    #endregion
  }
}
