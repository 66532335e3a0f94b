using System.Collections.Generic;
using System.Linq;
using Quadaria.Models;

namespace Quadaria.Results
{
  /// <summary>
  /// Filled in step, one entry per evaluated element. details can be shorter, because beams add to
  /// it only when details are requested.
  /// </summary>
  public class UtilizationResults
  {
    public List<double> util = new List<double>();//total utilization
    public List<double> util_N = new List<double>();//compression&tension
    public List<double> util_My = new List<double>();//bending about y-axis
    public List<double> util_Mz = new List<double>();//bending about z-axis
    public List<double> util_Vz = new List<double>();//shear from Vz
    public List<double> util_Vy = new List<double>();//shear from Vy
    public List<double> util_Mt = new List<double>();//torsion
    public List<string> details = new List<string>();
  }
}
