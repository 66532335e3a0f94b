/*
 * Describes a trapezoidal cross section by its height _height and the two parallel edge widths
 * lf_width and uf_width, and derives every section value from those three numbers. setDefaults or
 * a constructor supplies the dimensions. calculateProperties then fills area, centroid offset _zs,
 * moments of inertia, torsion values, elastic and plastic moduli and shear areas, which ToString
 * and sketch read back. sketch emits the outline edge by edge in a fixed order, and
 * sketchGroupSizes adds one entry per emitted edge under the same conditions, so the two methods
 * must be changed together.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Rhino.Geometry;

using feb = Quadaria.FEBridge;
using Quadaria.Utilities;

namespace Quadaria.CrossSections
{
  #region Trapezoid
  /// <summary>
  /// A trapezoidal cross section with different widths of lower and upper flange.
  /// </summary>
  [Serializable]
  [DataContract]
  public class CroSec_Trapezoid : CroSec_Box
  {
    [NonSerialized]
    static double default_height = 0.1;
    [NonSerialized]
    static double default_lf_width = 0.05;
    [NonSerialized]
    static double default_uf_width = 0.05;
    /// <summary>
    /// Dimensions are converted with the cross-section length conversion, so the defaults of 0.1
    /// and 0.05 are lengths in that conversion's unit, not raw base values.
    /// </summary>
    public override void setDefaults()
    {
      UnitsConversionFactory factory = UnitsConversionFactories.CrossConv();
      UnitConversion m = factory.m();

      // The base defaults run first so that the three trapezoid dimensions set below are not
      // overwritten by them.
      base.setDefaults();
      _height = m.toBase(default_height);
      lf_width = m.toBase(default_lf_width);
      uf_width = m.toBase(default_uf_width);
    }
    public CroSec_Trapezoid() : base() { }
    public CroSec_Trapezoid(string _family, string _name, string _country) 
      : base(_family, _name, _country) { }
    /// <summary>
    /// Passes the three dimensions on to the box constructor and fills its four remaining
    /// parameters with -1.
    /// </summary>
    public CroSec_Trapezoid(string _family, string _name, string _country, 
        double _height, double _lf_width, double _uf_width)
      : base(_family, _name, _country, _height, _lf_width, _uf_width, 
          -1, -1, -1, -1) { }
    public override string shape()
    {
      return "V";
    }
    public override void calculateProperties()
    {
      // Area is mean width times height. For example, lf_width = uf_width = 0.05 and _height = 0.1
      // give sumW = 0.1, flanceArea = 0.05 and A = 0.005.
      double sumW = lf_width + uf_width;
      double flanceArea = 0.5 * sumW;

      A = flanceArea * _height;
      // Distance of the centroid from the uf_width edge, which is why sketch places that edge at y
      // = _zs. Equal widths give _zs = _height / 2; lf_width = 0 (a triangle) gives _height / 3.
      _zs = _height * (2 * lf_width + uf_width) / sumW / 3.0;

      // For equal widths b this reduces to b * h^3 / 12, e.g. 0.05 * 0.001 / 12 ≈ 4.17e-6 for the
      // default section.
      Iyy = _height * _height * _height 
        * (lf_width * lf_width + 4 * lf_width * uf_width 
            + uf_width * uf_width) / 36.0 / sumW;
      // For equal widths b this reduces to h * b^3 / 12.
      Izz = _height * sumW * (lf_width * lf_width + uf_width * uf_width) / 48.0;

      // torsion moment of inertia and the equivalent thickness for shear torsion
      if (lf_width == uf_width)
      {
        // With equal widths flanceArea equals that width, so f_max and f_min are the longer and
        // shorter sides of the rectangle.
        double f_max = Math.Max(flanceArea, _height);
        double f_min = Math.Min(flanceArea, _height);
        // Rectangle torsion constant. For h = 0.1 and b = 0.05, tanh(pi) ≈ 0.996 gives Ipp ≈
        // 4.167e-6 * (1 - 0.314) ≈ 2.86e-6.
        Ipp = f_max * f_min * f_min * f_min / 3.0 
          * (1.0 - 0.63 * f_min / f_max * Math.Tanh(Math.PI * f_max / 2 / f_min));
        Wt = f_min;
      }
      else
      {
        double h = _height;
        double b_min = Math.Min(uf_width, lf_width);
        double b_max = Math.Max(uf_width, lf_width);
        // Chooses the formula by whether the wider edge is shorter than the height. A wide, flat
        // trapezoid takes the else branch.
        if (b_max < h)
        {
          // eta is the width difference relative to the height. It is below 1 here because b_max <
          // h, and both q factors are polynomials in it.
          double eta = (b_max - b_min) / h;
          double q_max = (0.10504 + (0.1000 + (0.0848 + (0.06746 + 0.05153 * eta) * eta) * eta) * eta);
          double q_min = (0.10504 + (-0.1000 + (0.0848 + (-0.06746 + 0.05153 * eta) * eta) * eta) * eta);
          Ipp = h / 12.0 * (b_min * b_min + b_max * b_max) * (b_min + b_max)
            - q_max * b_min * b_min * b_min * b_min
            - q_min * b_max * b_max * b_max * b_max;
        }
        else
        {
          // The bracket in the denominator evaluates to 1 because its second term is multiplied by
          // zero, so Ipp is (mean width)^3 * h / 3.
          Ipp = Math.Pow((b_min + b_max) * 0.5, 3) 
            / (1.0 + 0.0 * Math.Pow((b_max - b_min) / (b_max + b_min), 2))
            * h / 3.0;
        }        
        // Wt is derived from Ipp by dividing by the wider edge.
        Wt = Ipp/b_max;
      }

      // elastic section moduli with respect to the strong axis at _zs
      Wely_z_neg = Iyy / _zs;
      // The two strong-axis moduli divide by the distances from the centroid to the two edges, _zs
      // and _height - _zs.
      Wely_z_pos = Iyy / (_height - _zs);

      // elastic section moduli with respect to the weak axis
      Welz_y_neg = 2 * Izz / Math.Max(lf_width, uf_width);
      // The section is symmetric about its vertical axis, so both weak-axis moduli take the value
      // from the half of the wider edge.
      Welz_y_pos = Welz_y_neg;

      // Wy_plastic
      double w_y1 = lf_width * (1 - _zs / _height) + uf_width * _zs / _height;
      // A1 is the area of a band of depth _zs with edge widths lf_width and w_y1, and z1 is its
      // centroid distance. For the 0.05 x 0.1 rectangle: A1 = 0.0025, z1 = 0.025, Wply = 1.25e-4 =
      // b h^2 / 4.
      double A1 = (lf_width + w_y1) * _zs * 0.5;
      double z1 = _zs / 3.0 * (w_y1 + 2.0 * lf_width) / (w_y1 + lf_width);
      Wply = (A1 * z1) * 2;

      // Wz_plastic
      double B = A / 2.0; 
      double e = uf_width / 2;
      double f = lf_width / 2;
      // *2 because there is a mirrored solid instead of just uniform material at the right portion
      double y1 = e / 2 - (e - f) * (e + 2 * f) / 6 / (e + f);
      // B is half the area and y1 the centroid distance of one half from the vertical axis, with e
      // and f the half widths. For the rectangle e = f = 0.025, y1 = 0.0125 and Wplz = 6.25e-5 = h
      // b^2 / 4.
      Wplz = B * y1 * 2;

      // Both shear areas are taken as 5/6 of the full area, and both buckling imperfection factors
      // are fixed at 0.49.
      Ay = 5.0 / 6.0 * A;
      Az = Ay;
      alpha_y = 0.49;
      alpha_z = 0.49;

      // Runs last, after A and all moments of inertia have been set above.
      calculate_iy_iz();
    }
    public override string ToString()
    {
      UnitsConversionFactory fact = UnitsConversionFactories.Conv();
      UnitConversion cm = fact.cm();
      UnitConversion cm2 = fact.cm2();

      string thestr = "";
      // A named section passes an empty description to ToString(string). An unnamed one lists its
      // dimensions in cm and its area in cm².
      if (name == "") 
      {
        thestr = " Trapezoid: ";
        // "{0:0.##}" keeps at most two decimals, so 12.345 prints as 12.35 and 10.0 prints as 10.
        thestr += " height:" + String.Format("{0:0.##}", cm.toUnit(_height)) + cm.unitB;
        if (lf_width == uf_width)
          thestr += " Flange-width:" + String.Format("{0:0.##}", cm.toUnit(lf_width)) + cm.unitB;
        else
        {
          thestr += " Upper-width:" + String.Format("{0:0.##}", cm.toUnit(lf_width)) + cm.unitB;
          thestr += " Lower-width:" + String.Format("{0:0.##}", cm.toUnit(uf_width)) + cm.unitB;
        }
        thestr += " zs:" + String.Format("{0:0.##}", cm.toUnit(_zs)) + cm.unitB;
        thestr += " A:" + String.Format("{0:0.#}", cm2.toUnit(A)) + cm2.unitB;
      }
      return ToString(thestr);
    }

    public override void sketch(Mesh mesh, List<double> values, Point3d origin, 
      Vector3d[] axis, feb.CroSecStrain strain, int n_faces)
    {
      // Returns early because every step below divides by n_faces.
      if (n_faces == 0) return;

      double x, y, step, incr;
      // the upper flange
      if (lf_width > 0.0)
      {
        // The lf_width edge lies at y = _zs - _height and is walked from left to right, adding
        // n_faces + 1 points.
        x = -lf_width / 2;
        y = -_height + _zs;
        step = lf_width / n_faces;

        for (int j = 0; j <= n_faces; j++)
        {
          addMeshPoint(x, y, mesh, values, origin, axis, strain);
          x += step;
        }
      }

      if (_height > 0.0)
      {
        // the lower flange
        if (uf_width > 0.0)
        {
          // The uf_width edge lies at y = _zs and is walked from right to left.
          x = uf_width / 2;
          y = _zs;
          step = -uf_width / n_faces;

          for (int j = 0; j <= n_faces; j++)
          {
            addMeshPoint(x, y, mesh, values, origin, axis, strain);
            x += step;
          }
        }

        // the right web
        y = -_height + _zs;
        x = lf_width / 2;
        double dy = _height / n_faces;
        // The web runs from (lf_width/2, _zs - _height) to (uf_width/2, _zs). For lf = 0.04, uf =
        // 0.08 and n_faces = 2, incr = 0.01, so x takes 0.02, 0.03, 0.04.
        incr = (uf_width - lf_width) / n_faces / 2;
        for (int j = 0; j <= n_faces; j++)
        {
          addMeshPoint(x, y, mesh, values, origin, axis, strain);
          y += dy;
          x += incr;
        }

        // the left web
        y = _zs;
        x = -uf_width / 2;
        // Negating incr and subtracting it makes the left web run from (-uf_width/2, _zs) back to
        // (-lf_width/2, _zs - _height).
        incr = -incr;
        for (int j = 0; j <= n_faces; j++)
        {
          addMeshPoint(x, y, mesh, values, origin, axis, strain);
          y -= dy;
          x -= incr;
        }
      }
    }
    public override List<int> sketchGroupSizes(int n_faces)
    {
      // Entries are added under the same conditions and in the same order as the point groups
      // emitted by sketch.
      List<int> l = new List<int>();
      if (lf_width > 0.0)
        l.Add(n_faces);
      if (uf_width > 0.0)
        l.Add(n_faces);
      if (_height > 0.0)
      {
        l.Add(n_faces);
        l.Add(n_faces);
      }
      return l;
    }
  }
  #endregion
}
