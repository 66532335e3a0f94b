/*
 * Collects principal internal-force or moment resultants for each element of visible, active
 * membranes and shells. Each element's resultants become two scaled direction vectors at the
 * element origin. They are appended to the parallel lists of ShellsPrincipalSigEpsVectors, whose
 * result method later filters and returns them. Both visit methods route to this class's own
 * VisitSurface, which reads resultants rather than layer stresses.
 */
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using System;
using String = System.String;

namespace Quadaria.Results
{
  public class ShellsPrincipalResultantsVectors :
    ShellsPrincipalSigEpsVectors
  {
    /// <summary>
    /// Passes 0.0 as z_rel to the base; resultants are not evaluated at a height through the
    /// thickness.
    /// </summary>
    public ShellsPrincipalResultantsVectors(Model model, LoadCase lcSuperImp, int layer_ind, feb.SurfaceResultTag tag) :
      base(model, lcSuperImp, layer_ind, tag, 0.0)
    { }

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

      feb.ShellMesh shmesh = model.febmodel.triMesh(surf.fe_id);
      // Resultants are read for the finite-element load case mapped from _lcSuperImp, with factor
      // 1.0.
      feb.VectSurface3DResultants cur_reses = shmesh.elementResultants(model.febmodel, model.lcActivation.FebLoadCaseInd(_lcSuperImp), 1.0);

      for (int elem_ind = 0; elem_ind < shmesh.numberOfElems(); ++elem_ind)
      {
        feb.CooSys febcoo;
        Point3 orig;
        ModelMembrane.dispLocalCoordinateSystem(shmesh.elem(elem_ind), out febcoo, out orig, model);
        feb.Vec3d princ_res;

        // nRes takes the principal membrane forces and mRes the principal moments; any other tag
        // falls back to V(), used as returned.
        if (_res_tag == feb.SurfaceResultTag.nRes)
          princ_res = cur_reses[elem_ind].N().princ();
        else if (_res_tag == feb.SurfaceResultTag.mRes)
          princ_res = cur_reses[elem_ind].M().princ();
        else
          princ_res = cur_reses[elem_ind].V();

        // The z component of the principal result is used as a rotation about local z. Axes 0 and
        // 1 of the rotated system then carry the x and y principal values.
        feb.Vec3d ang = new feb.Vec3d(0.0, 0.0, princ_res.z());
        feb.CooSys global_coo = febcoo.rotated(ang);
        double val1 = princ_res.x();
        Vector3 vec1 = new Vector3(global_coo.axis(0).x(), global_coo.axis(0).y(), global_coo.axis(0).z()) * val1;
        double val2 = princ_res.y();
        Vector3 vec2 = new Vector3(global_coo.axis(1).x(), global_coo.axis(1).y(), global_coo.axis(1).z()) * val2;

        Vector3 mean_disp = surf.meanDisp(shmesh.elem(elem_ind), model);
        // A vector is reversed when it points against the element's mean displacement, so its dot
        // product with that displacement is never negative.
        if (mean_disp * vec1 < 0.0)
          vec1.Reverse();
        if (mean_disp * vec2 < 0.0)
          vec2.Reverse();

        _origin.Add(orig);
        _vec1.Add(vec1);
        _vec2.Add(vec2);
        _val1.Add(val1);
        _val2.Add(val2);
      }
    }

  } // class ShellsPrincipalResultantsVectors

} // namespace Quadaria.Results
