/*
 * Provides the I-section parts of an EC5 beam check. These are a critical bending stress from
 * lateral-torsional buckling and the shear stresses in the web and flanges, used by the base
 * checker. Sections whose flanges differ add a shift term to the buckling formula.
 */
using Quadaria.CrossSections;
using Quadaria.Elements.States;
using System;
using System.Runtime.Serialization;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    [DataContract]
    public class EC5_IProfile : Ec5Element1DCheck
    {
        [DataMember] private readonly CroSec_I croSec_;
        [DataMember] private readonly bool isDoublySymmetric_;

        private const double SymmetryTolerance = 1e-9;

        protected override CroSec_Beam CroSec => croSec_;

        public EC5_IProfile(EC5_Beam_CheckerBuilder builder, CroSec_I croSec)
            : base(builder, croSec)
        {
            croSec_ = croSec;
            // Flanges count as equal only when both width and thickness differ by less than 1e-9.
            isDoublySymmetric_ = Math.Abs(croSec_.uf_width - croSec_.lf_width) < SymmetryTolerance
                              && Math.Abs(croSec_.uf_thick - croSec_.lf_thick) < SymmetryTolerance;
            calculateProperties();
        }

        protected override double GetSigmaMCrit(double lef)
        {
            double E005 = material.E0_005;
            double G005 = material.G0_005;

            double Iy = croSec_.Izz;
            double It = croSec_.Ipp;
            double Iw = croSec_.Cw;

            // A non-positive length, stiffness or Iy gives 0 instead of a critical stress.
            if (lef <= 0 || E005 <= 0 || Iy <= 0) return 0;

            double deltaZs = 0.0;
            if (!isDoublySymmetric_)
            {
                double heff = croSec_._height - 0.5 * (croSec_.uf_thick + croSec_.lf_thick);
                double Iy1 = croSec_.uf_thick * Math.Pow(croSec_.uf_width, 3) / 12.0;
                double Iy2 = croSec_.lf_thick * Math.Pow(croSec_.lf_width, 3) / 12.0;
                // The shift is the flange stiffness asymmetry times half the effective height,
                // e.g. Iy1 3, Iy2 1 and heff 0.4 give 0.5*0.5*0.4 = 0.1.
                deltaZs = Math.Abs((Iy1 + Iy2) > 0 ? (Iy1 - Iy2) / (Iy1 + Iy2) : 0.0) * 0.5 * heff;
            }

            double A = Math.PI * Math.PI * E005 * Iy;
            double B = Iw / Iy;
            double C = lef * lef * G005 * It / A;
            double sqrtArg = B + C + deltaZs * deltaZs;
            // A, B and C assemble pi²·E·Iy/lef² times (sqrt(Iw/Iy + lef²·G·It/(pi²·E·Iy) + shift²)
            // − shift); dividing by the smaller elastic section modulus below gives a stress.
            double sigmaM = A / (lef * lef) * (Math.Sqrt(sqrtArg) - deltaZs);
            if (sigmaM <= 0) return 0;

            double wMin = Math.Min(Math.Abs(croSec_.Wely_z_pos), Math.Abs(croSec_.Wely_z_neg));
            if (!(wMin > 0)) return 0;

            return sigmaM / wMin;
        }

        protected override double GetTauZd(Force1D force1D)
        {
            // Web shear is V·S/(I·t) with the web thickness; a non-positive denominator returns 0.
            double denom = croSec_.Iyy * croSec_.w_thick;
            if (!(denom > 0)) return 0;
            return force1D.VzAbs * croSec_.Sy / denom;
        }

        protected override double GetTauYd(Force1D force1D)
        {
            // For lateral shear, the thickness is the sum of both flange thicknesses.
            double denom = croSec_.Izz * (croSec_.uf_thick + croSec_.lf_thick);
            if (!(denom > 0)) return 0;
            return force1D.VyAbs * croSec_.Sz / denom;
        }
    }
}
