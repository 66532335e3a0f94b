/*
 * Builds principal-direction vectors for each shell element so they can be drawn. For each
 * visible, active shell, the FE mesh supplies stress or strain at relative depth z_rel; the
 * subclass uses force or moment resultants or shear instead. The element's local system is rotated
 * about z by the principal angle, and its first two axes are scaled by the two principal values.
 * The vectors are turned to follow the mean displacement and stored with the element origin.
 * result later keeps only the vectors whose summed length reaches a cutoff taken from the render
 * range.
 */
using feb;
using Quadaria.Elements;
using Quadaria.Utilities;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Quadaria.Results
{
  public class ShellsPrincipalSigEpsVectors : ModelElementVisitor
  {
    protected SurfaceResultTag _res_tag
    ;
    protected double _z_rel
    ;
    protected Models.Model _model
    ;
    protected List<Vector3d> _v0 = new List<Vector3d>();
    protected List<Vector3d> _v1 = new List<Vector3d>();
    protected List<Point3d> _origin = new List<Point3d>();
    public ShellsPrincipalSigEpsVectors(Models.Model model, SurfaceResultTag tag
    , double z_rel
    )
    {
      _model = model;
      _res_tag = tag;
      _z_rel = z_rel;
    }
    /// <summary>
    /// Appends to the caller's lists without clearing them, and adds nothing if no element was
    /// visited.
    /// </summary>
    public virtual void result
    (List<Point3d> origin
    , List<Vector3d> v0
    , List<Vector3d> v1
    )
    {
      if (_origin.Count == 0)
        return;
      List<double> vmags = new List<double>();
      for (int ii = 0; ii < _origin.Count; ++ii)
        vmags.Add((_v0[ii]+_v1[ii]).Length);
      vmags.Sort();

      // upperLimit is a percentage. With 20 and 11 vectors, the quantile is 0.8 and the index is
      // round(0.8*10) = 8, so the three largest sorted magnitudes pass. With 100, the index is 0
      // and every vector passes.
      double quantile
      = 1.0 - _model.dp.basic.resRenderRange.upperLimit / 100.0;
      int index = (int)System.Math.Round(quantile*(_origin.Count()-1));
      double thres = vmags[index] * 0.99999999;

      for (int ii = 0; ii < _origin.Count; ++ii)
        if ((_v0[ii] + _v1[ii]).Length >= thres)
        {
          origin.Add(_origin[ii]);
          v0.Add(_v0[ii]);
          v1.Add(_v1[ii]);
        }
    }
    public override void VisitShell(ModelShell shell)
    {
      if (!shell.is_visible || !shell.is_active) return;

      ShellMesh sm = _model.febmodel.triMesh(shell.fe_id);
      VectSurface3DSigEps vvSigEps = sm.elementSigEps(_z_rel, _model.superimpFacsStates);
      // Strains use the mystrain() factor, and stresses the kN/cm² factor.
      double c = (_res_tag == SurfaceResultTag.epsPrinc)
      ? UnitsConversionFactories.Conv().mystrain().toUnit(1.0)
      : UnitsConversionFactories.Conv().kN_cm2().toUnit(1.0);
      for (int ii = 0; ii < sm.numberOfElems(); ++ii)
      {
        CooSys coSys;
        Point3d o;
        shell.dispLocalCoordinateSystem(sm.elem((uint)ii), out coSys, out o, _model);
        // x and y hold the principal values, and z holds the angle used for the rotation.
        Vec3d v = (_res_tag == SurfaceResultTag.epsPrinc)
        ? vvSigEps[ii].eps_princ()
        : vvSigEps[ii].sig_princ()
        ;
        Vec3d rot = new Vec3d(0, 0
        , v.z() // v.z() is the principal angle of the stress (resp. strain)
        );
        CooSys coSysPrinc = coSys.rotate(rot);
        Vector3d princAxis0 = new Vector3d(
          coSysPrinc.axis(0).x()
          , coSysPrinc.axis(0).y()
          , coSysPrinc.axis(0).z())
          * v.x() * c;
        Vector3d princAxis1 = new Vector3d(
          coSysPrinc.axis(1).x()
          , coSysPrinc.axis(1).y()
          , coSysPrinc.axis(1).z())
          * v.y() * c;
        // Reverse vector, so that it points in the direction of the mean displacement.
        Vector3d ve = shell.meanDisp(sm.elem((uint)ii), _model);
        // A negative dot product with the mean displacement flips the vector; a zero product
        // leaves it unchanged.
        if (ve * princAxis0 < 0)
          princAxis0.Reverse();
        if (ve * princAxis1 < 0)
          princAxis1.Reverse();
        this._origin.Add(o);
        this._v0.Add(princAxis0);
        this._v1.Add(princAxis1);
      }
    }
  }

  /// <summary>
  /// Same collection and filtering, with z_rel fixed at 0; this override does not read it.
  /// </summary>
  public class ShellsPrincipalResultantsVectors
  : ShellsPrincipalSigEpsVectors
  {
    public ShellsPrincipalResultantsVectors
    (Models.Model model, SurfaceResultTag tag
    )
    : base(model, tag, /*z_rel:*/ 0.0) {}
    public override void VisitShell(ModelShell shell)
    {
      if (!shell.is_visible || !shell.is_active) return;

      ShellMesh sm = _model.febmodel.triMesh(shell.fe_id);
      VectSurface3DResultants vvr
      = sm.elementResultants(_model.superimpFacsStates);
      for (int ii = 0; ii < sm.numberOfElems(); ++ii)
      {
        CooSys coSys;
        Point3d o;
        shell.dispLocalCoordinateSystem(sm.elem((uint)ii), out coSys, out o, _model);
        Vec3d v;
        double scaleFac;
        // nRes selects principal membrane forces, mRes principal moments, and any other tag the
        // shear vector V, whose z component also serves as the rotation angle.
        if (_res_tag == SurfaceResultTag.nRes)
        {
          v = vvr[ii].N().princ();
          scaleFac = UnitsConversionFactories.Conv().kN_m().toUnit(1.0);
        }
        else if (_res_tag == SurfaceResultTag.mRes)
        {
          v = vvr[ii].M().princ();
          scaleFac = UnitsConversionFactories.Conv().kN().toUnit(1.0);
        }
        else
        {
          v = vvr[ii].V();
          scaleFac = UnitsConversionFactories.Conv().kN_m().toUnit(1.0);
        }
        Vec3d rot = new Vec3d(0, 0, v.z());
        CooSys coSysPrinc = coSys.rotate(rot);
        Vector3d princAxis0 = new Vector3d(
        coSysPrinc.axis(0).x()
        , coSysPrinc.axis(0).y()
        , coSysPrinc.axis(0).z())
        * v.x() * scaleFac;
        Vector3d princAxis1 = new Vector3d(
        coSysPrinc.axis(1).x()
        , coSysPrinc.axis(1).y()
        , coSysPrinc.axis(1).z())
        * v.y() * scaleFac;
        // Reverse vector, so that vector is in direction
        // of the mean displacement.
        Vector3d ve = shell.meanDisp(sm.elem((uint)ii), _model);
        if (ve * princAxis0 < 0)
          princAxis0.Reverse();
        if (ve * princAxis1 < 0)
          princAxis1.Reverse();
        this._origin.Add(o);
        this._v0.Add(princAxis0);
        this._v1.Add(princAxis1);
      }
    }
  }
}
