/*
 * Element load that holds an initial inclination psi0 and an initial curvature kappa0 of a beam's
 * axis, given about the local element axes, for one beam id and load case. The two vectors are the
 * serialized data members. addToElement passes them to the FE element as a GeometricImperfection,
 * and the list overload attaches this load to the selected beams. preview draws the imperfect axis
 * as two polylines with optional labels, and maxAbsLoad gives a magnitude derived from psi0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using feb;
using Line = Rhino.Geometry.Line;
using System.Drawing;
using Grasshopper.Kernel;

using Quadaria.Geometry;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Loads
{
  [Serializable]
  [DataContract]
  public class Imperfection : ElementLoad
  {
    #region properties

    [DataMember]
    private Vector3d psi0_;

    [DataMember]
    private Vector3d kappa0_;

    #endregion

    #region constructors

    /// <summary>
    /// Parameterless constructor used for deserialization; both vectors stay at their default
    /// value.
    /// </summary>
    public Imperfection() { }

    public Imperfection(
        string beam_id,
        Vector3d psi0,
        Vector3d kappa0,
        int loadcase)
      : base(beam_id, loadcase)
    {
      this.psi0_ = psi0;
      this.kappa0_ = kappa0;
    }

    /// <summary>
    /// Copies both vectors as values, since Vector3d is a struct.
    /// </summary>
    public Imperfection(Imperfection other)
      : base(other)
    {
      this.psi0_ = other.psi0_;
      this.kappa0_ = other.kappa0_;
    }

    #endregion

    #region public methods
    /// <summary>
    /// Geometric imperfection of a beam element in the direction of the local coordinate
    /// system of the element.
    /// </summary>
    public Vector3d psi0
    {
      get { return psi0_; }
    }

    /// <summary>
    /// Initial curvature of a beam element about the axes of the local coordinate
    /// system of the element.
    /// </summary>
    public Vector3d kappa0
    {
      get { return kappa0_; }
    }

    public override string toString()
    {
      UnitsConversionFactory conv = UnitsConversionFactories.Conv();
      UnitConversion m_u = conv.m();
      // kappa0 is shown in the display length unit and psi0 without a unit, followed by the load
      // case.
      string msg = "Imperfection: Beam Id(" + _beam_id
                    + ") psi0=(" + psi0 + ")[] kappa0=(" + m_u.toUnit(kappa0) + ")" + m_u.unitB
                    + " LC[" + _loadcase + "]";
      return msg;
    }


    public override void preview(Elements.ModelElement elem
        , Grasshopper.Kernel.IGH_PreviewArgs args
        , Models.Model model
        , int lc
        , double force_scale
        , bool with_numbers
        , string load_number_fmt
        , Rhino.Geometry.Transform t
        , int offset)
    {
      // Draws when all load cases are requested (lc == -1), when lc matches this load's case, or
      // when this load's case is -1.
      if (lc == -1 || lc == _loadcase || _loadcase == -1)
      {
        Color color = charColor();

        // total eccentricity of  this element
        Vector3d eccentricity = elem.totalEccentricity(model);

        Point3d start_pos = model.nodes[elem._node_inds[0]].pos + eccentricity;
        Point3d end_pos = model.nodes[elem._node_inds[1]].pos + eccentricity;
        // A zero-length element has no axis to draw along, so nothing is drawn.
        if (start_pos == end_pos) return;

        Vector3d xaxis = end_pos - start_pos;
        double length = xaxis.Length;

        feb.Element fe_elem = model.febmodel.element(elem.fe_id);

        Vector3d[] cs = elem.localCoSys(fe_elem);

        // Represents the imperfection vector at the end point
        Vector3d psi_vec = cs[1] * psi0_.Z - cs[2] * psi0_.Y;

        // ...and at the bending point (middle by now)
        Vector3d kappa_vec = (cs[1] * kappa0_.Z - cs[2] * kappa0_.Y);
        // kappa_dif is chosen so the curvature offset is zero at both ends of the element.
        Vector3d kappa_dif = -kappa_vec * length;

        // All three vectors are scaled by the same factor, force_scale times 100, so the relation
        // between kappa_dif and kappa_vec keeps holding.
        double lscale = force_scale * 100;
        psi_vec = psi_vec * lscale;
        kappa_vec = kappa_vec * lscale;
        kappa_dif = kappa_dif * lscale;

        //
        // Paint geometric imperfection lines
        //
        int nsegm = ((ModelElementStraightLine)elem).nCroSec(model);
        if (nsegm < 2) return;
        // With nsegm = 3, delta is 0.5 and the loop draws points at relative positions 0.5 and
        // 1.0.
        double delta = 1.0 / (nsegm - 1);

        double loc_pos = delta;
        Point3d last1 = start_pos;
        Point3d last2 = start_pos;
        for (int i = 1; i < nsegm; i++)
        {
          // The bending point
          Point3d pos1 = start_pos + loc_pos * (xaxis + length * psi_vec);
          // The curvature offset is length² * kappa_vec * s * (s - 1) for relative position s. It
          // is zero at s = 0 and s = 1 and largest at s = 0.5, where it is -length² * kappa_vec /
          // 4, so the second line bows away from the first.
          Point3d pos2 = pos1 + loc_pos * length * (kappa_dif + loc_pos * length * kappa_vec);

          Line l1 = new Line(last1, pos1);
          args.Display.DrawLine(l1, color);

          Line l2 = new Line(last2, pos2);
          args.Display.DrawLine(l2, color);
          last1 = pos1;
          last2 = pos2;

          loc_pos += delta;
        }

        //
        //  Paint text annotations
        //
        if (with_numbers)
        {
          var conv = UnitsConversionFactories.Conv();
          var m_u = conv.cm();
          // This is the second line's point at relative position 0.5, the middle of the curved
          // axis.
          var pos = start_pos + 0.5 * xaxis + length * 0.5 *
              ( psi_vec
              + kappa_dif
              + 0.5 * length * kappa_vec );

          // The four labels share one anchor and are stacked by vertical offsets of -30, -10, 10
          // and 30; psi values are shown multiplied by 100, and kappa values are converted with
          // the centimetre conversion.
          Utilities.Utils.drawAnnotation(args, pos, t
              , "psi0Y=" + load_number_fmt + "[]*100", psi0_.Y * 100
              , charColor(), offset - 30);
          Utilities.Utils.drawAnnotation(args, pos, t
              , "psi0Z=" + load_number_fmt + "[]*100", psi0_.Z * 100
              , charColor(), offset - 10);
          Utilities.Utils.drawAnnotation(args, pos, t
              , "kappa0Y=" + load_number_fmt + m_u.unitB, m_u.toUnit(kappa0_.Y)
              , charColor(), offset + 10);
          Utilities.Utils.drawAnnotation(args, pos, t
              , "kappa0Z=" + load_number_fmt + m_u.unitB, m_u.toUnit(kappa0_.Z)
              , charColor(), offset + 30);
        }
      }
    }

    public override double maxAbsLoad()
    {
      // Gives 5% of the length of psi0; for psi0 = (0, 0.01, 0) this is 0.0005. kappa0 is not
      // included.
      return (psi0 * 5.0).Length / 100.0;
    }


    public override void addToElement(feb.Element fe_elem, uint lc)
    {
      // The vectors are copied into the feb vector type in base units as stored.
      feb.Vec3d psi0_fe_ = new feb.Vec3d(psi0_.X, psi0_.Y, psi0_.Z);
      feb.Vec3d kappa0_fe_ = new feb.Vec3d(kappa0_.X, kappa0_.Y, kappa0_.Z);
      feb.GeometricImperfection load_ = new feb.GeometricImperfection(psi0_fe_, kappa0_fe_);
      // With swigCMemOwn false, the C# proxy does not free the native load, so the element it is
      // added to keeps a valid object.
      load_.swigCMemOwn = false;
      fe_elem.add(lc, load_);
    }

    public override void addToElement(List<Elements.ModelElement> elems
      , ItemSelector elem_id2ind
      )
    {
      // Each element index selected by beamId gets this load; if a selected element is not a
      // ModelBeam, an exception is thrown. Beams that were handled before that element keep the
      // load.
      List<int> selinds = elem_id2ind.select(beamId);
      foreach (int i in selinds)
      {
        if (elems[i] is Elements.ModelBeam) elems[i].add(this);
        else throw new Exception("Element #" + i + ": imperfection loads can"
                        + " only be applied to beams and trusses.");
      }
    }

    /// <summary>
    /// The same color is used for the drawn lines and for all four labels.
    /// </summary>
    public override System.Drawing.Color charColor()
    {
      return System.Drawing.Color.Yellow;
    }

    #endregion
  }
}
