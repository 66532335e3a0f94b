/*
 * Gathers principal membrane forces and principal moments for each element of each visible, active
 * shell, under the superimposed load states. Forces are converted with the kN/m factor and moments
 * with the kN factor. Each visit appends one inner list per quantity, so outer indices follow the
 * visiting order. result hands out the internal lists themselves.
 */
using feb;
using Quadaria.Elements;
using Quadaria.Utilities;
using System.Collections.Generic;
namespace Quadaria.Results
{
public class ShellsPrincipalResultantsValues
: ModelElementVisitor
{
  protected Models.Model _model;
  protected List<List<double>> N1
  = new List<List<double>>();
  protected List<List<double>> N2
  = new List<List<double>>();
  protected List<List<double>> M1
  = new List<List<double>>();
  protected List<List<double>> M2
  = new List<List<double>>();
      
  public ShellsPrincipalResultantsValues(Models.Model model)
  {
    _model = model;
  }
  public override void VisitShell(Elements.ModelShell shell)
  {
    if ((!shell.is_visible) || (!shell.is_active))
      return;

    List<double> N1_elem = new List<double>();
    List<double> N2_elem = new List<double>();
    List<double> M1_elem = new List<double>();
    List<double> M2_elem = new List<double>();

    ShellMesh sm = _model.febmodel.triMesh(shell.fe_id);
    VectSurface3DResultants vvr
    = sm.elementResultants(_model.superimpFacsStates);

    // c1 converts membrane forces (force per length); c2 converts moments per length, which reduce
    // to force.
    double c1 = UnitsConversionFactories.Conv().kN_m().toUnit(1.0);
    double c2 = UnitsConversionFactories.Conv().kN().toUnit(1.0);

    for (int ii = 0; ii < sm.numberOfElems(); ++ii)
    {
      // princ() gives the two principal values in x and y.
      var r1 = vvr[ii].N().princ();
      var r2 = vvr[ii].M().princ();
      N1_elem.Add(r1.x() * c1);
      N2_elem.Add(r1.y() * c1);
      M1_elem.Add(r2.x() * c2);
      M2_elem.Add(r2.y() * c2);
    }

    N1.Add(N1_elem);
    N2.Add(N2_elem);
    M1.Add(M1_elem);
    M2.Add(M2_elem);
  }
  
  /// <summary>
  /// The lists returned are the ones later visits keep appending to.
  /// </summary>
  public virtual void result(out List<List<double>> _N1,
                      out List<List<double>> _N2,
                      out List<List<double>> _M1,
                      out List<List<double>> _M2)
  {
    _N1 = N1;
    _N2 = N2;
    _M1 = M1;
    _M2 = M2;
  }
  
  }
}
