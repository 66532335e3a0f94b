/*
 * Builds principal stress or strain vectors for shell and membrane elements and returns the
 * strongest ones. Each visit appends an origin, two principal direction vectors and their two
 * values per finite element to five parallel lists. result then keeps, in visit order, only the
 * entries whose combined vector length reaches a cutoff. That cutoff is derived from the model's
 * result render range.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using String = System.String;

namespace Quadaria.Results
{
  public class ShellsPrincipalSigEpsVectors :
    ModelElementVisitor
  {
    protected LoadCase _lcSuperImp;
    protected feb.SurfaceResultTag _res_tag;
    protected double _z_rel;
    private readonly int _layer_ind;

    /// <summary>
    /// The five lists are parallel: entry i of each belongs to the same element, so they are always
    /// appended together.
    /// </summary>
    protected List<Point3> _origin = new List<Point3>();
    protected List<double> _val1   = new List<double>();
    protected List<double> _val2   = new List<double>();
    protected List<Vector3> _vec1  = new List<Vector3>();
    protected List<Vector3> _vec2  = new List<Vector3>();

    public ShellsPrincipalSigEpsVectors(Model model, LoadCase lcSuperImp, int layer_ind, feb.SurfaceResultTag tag, double z_rel) :
      base(model)
    {
      _res_tag = tag;
      _z_rel = z_rel;
      _layer_ind = layer_ind;
      _lcSuperImp = lcSuperImp;
    }

    public virtual void result(out IList<Point3> origin, out IList<Vector3> vec1, out IList<Vector3> vec2, out IList<double> val1, out IList<double> val2)
    {
      origin = new List<Point3>();
      vec1 = new List<Vector3>();
      vec2 = new List<Vector3>();
      val1 = new List<double>();
      val2 = new List<double>();

      // With nothing collected, the five outputs come back empty, and the length list below is
      // never indexed.
      if (_origin.Count == 0)
        return;

      List<double> vecLength = new List<double>();
      for (int i=0; i < _origin.Count; i++)
      {
        vecLength.Add((_vec1[i] + _vec2[i]).Length);
      }
      vecLength.Sort();

      // Picks the cutoff rank from UpperLimit, read as a percentage. With 11 entries and
      // UpperLimit 100 the index is 0, so every entry passes. With UpperLimit 50 it is round(0.5 *
      // 10) = 5, keeping roughly the longer half. UpperLimit must lie within 0 to 100 to keep the
      // index in range.
      int resultIndex = (int)Math.Round((1.0 - model.dp.basic.resRenderRange.UpperLimit / 100.0) * (_origin.Count() - 1));
      
      // Lowers the cutoff by a relative 1e-8 so lengths equal to it still pass the >= test despite
      // tiny floating-point differences.
      double resultMinimum = vecLength[resultIndex] * 0.99999999;

      for (int i = 0; i < _origin.Count; i++)
      {
        if ((_vec1[i] + _vec2[i]).Length >= resultMinimum)
        {
          origin.Add(_origin[i]);
          vec1.Add(_vec1[i]);
          vec2.Add(_vec2[i]);
          val1.Add(_val1[i]);
          val2.Add(_val2[i]);
        }
      }
    }

    // ModelElementVisitor abstract members

    public override void VisitMembrane(ModelMembrane membrane)
    {
      VisitSurface(membrane);
    }

    public override void VisitShell(ModelShell shell)
    {
      VisitSurface(shell);
    }

    // VisitSurface

    protected void VisitSurface(ModelMembrane surf)
    {
      if (!surf.is_visible || !surf.IsActive)
        return;

      // Skips the surface when the first element's cross-section has no layer at _layer_ind. The
      // cross-section is cast to CroSec_Shell, so other cross-section types are not expected here.
      if (_layer_ind < 0 || _layer_ind >= ((CroSec_Shell)surf.crosec).elem_crosecs[0].Layers.Count)
        return;

      feb.ShellMesh shmesh = model.febmodel.triMesh(surf.fe_id);
      int fe_lc_ind = model.lcActivation.FebLoadCaseInd(_lcSuperImp);
      feb.VectSurface3DSigEps cur_res = shmesh.elementSigEps(model.febmodel, _z_rel, fe_lc_ind, 1.0, _layer_ind);

      double unit_fac;
      // Converting 1.0 yields the factor from internal to display units: strain units for
      // epsPrinc, material-stress units for every other tag.
      if (_res_tag == feb.SurfaceResultTag.epsPrinc)
        unit_fac = UnitsConversionFactory.Conv().mystrain().toUnit(1.0);
      else
        unit_fac = UnitsConversionFactory.Conv().MaterialStress().toUnit(1.0);

      for (int elem_ind = 0; elem_ind < shmesh.numberOfElems(); ++elem_ind)
      {
        feb.CooSys shell_coo = shmesh.elem(elem_ind).coosys_loc();

        feb.CooSys febcoo;
        Point3 orig;
        ModelMembrane.dispLocalCoordinateSystem(shmesh.elem(elem_ind), out febcoo, out orig, model);

        feb.Vec3d princ_res;
        if (_res_tag == feb.SurfaceResultTag.epsPrinc)
          princ_res = cur_res[elem_ind].eps_princ();
        else
          princ_res = cur_res[elem_ind].sig_princ();

        // princ_res holds the two principal values in x and y and a rotation about local z in z.
        // The rotation is applied to the displaced element system, which orients the vectors, and
        // to the element's own local system, which decides their sign.
        feb.Vec3d ang = new feb.Vec3d(0.0, 0.0, princ_res.z());
        feb.CooSys global_coo = febcoo.rotated(ang);
        feb.CooSys global_shell_coo = shell_coo.rotated(ang);

        double val1 = princ_res.x() * unit_fac;
        Vector3 vec1 = new Vector3(global_coo.axis(0)) * val1;
        double val2 = princ_res.y() * unit_fac;
        Vector3 vec2 = new Vector3(global_coo.axis(1)) * val2;

        Vector3 mean_disp = surf.meanDisp(shmesh.elem(elem_ind), model);
        // Each vector is reversed when the mean displacement points against the matching rotated
        // shell axis, so the test does not depend on the vector's own sign.
        if (mean_disp * new Vector3(global_shell_coo.axis(0)) < 0.0)
          vec1.Reverse();
        if (mean_disp * new Vector3(global_shell_coo.axis(1)) < 0.0)
          vec2.Reverse();

        _origin.Add(orig);
        _vec1.Add(vec1);
        _vec2.Add(vec2);
        _val1.Add(val1);
        _val2.Add(val2);
      }
    }

  } // class ShellsPrincipalSigEpsVectors

} // namespace Quadaria.Results
