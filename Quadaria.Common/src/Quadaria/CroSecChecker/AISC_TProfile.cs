/*
 * Checks a T-shaped beam section against AISC-style compression and flexure rules by overriding
 * the hooks of AiscElement1DCheck. The constructor stores the typed section and fills the shared
 * shear areas and width-to-thickness ratios that the overrides and the base class read. Each
 * classification method returns a flag together with its limit, scaled by sqrt(Es/fy).
 * NominalCompressiveStrength takes either a flexural-torsional buckling path or a reduction-factor
 * path for slender parts. NominalMyMz takes the smallest of yielding, lateral-torsional buckling,
 * flange and web local buckling and records which one governed.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Geometry;
using System;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    public class AISC_TProfile : AiscElement1DCheck
    {
        /// <summary>
        /// Kept with its concrete type so the T-specific members (flange width and thickness, stem
        /// height and thickness) stay reachable; the CroSec override exposes the same object to the
        /// base class.
        /// </summary>
        protected CroSec_T croSec;
        protected override CroSec_Beam CroSec => croSec;
        double Kc { get; set; }
        public AISC_TProfile(AISC_Beam_CheckerBuilder builder, CroSec_T croSec)
            : base(builder, croSec)
        {
            // The field must be set before calculateProperties runs, because every value computed
            // there reads croSec.
            this.croSec = croSec;
            calculateProperties();
        }

        protected void calculateProperties()
        {
            // The stem (height × web thickness) carries shear along z and the flange area carries
            // shear along y; RatioBT uses half the flange width, so a 200 wide, 10 thick flange
            // gives 10.
            AWz = croSec._height * croSec.w_thick;
            AWy = croSec.uf_width * croSec.uf_thick;
            RatioHT = croSec._height / croSec.w_thick;
            RatioBT = croSec.uf_width * 0.5 / croSec.uf_thick;
            Kv = 1.2;
        }


        protected override (bool, double, double) nonslenderCroSec_Compression()
        {
            // With Es = 210000 and fy = 355, sqrt(Es/fy) ≈ 24.32, giving a web limit of ≈ 18.24
            // and a flange limit of ≈ 13.62.
            double lambdaWeb = 0.75 * Math.Sqrt(material.Es / material.fy);
            bool w = RatioHT < lambdaWeb;
            double lambdaFlange = 0.56 * Math.Sqrt(material.Es / material.fy);
            bool f = (croSec.uf_width / 2 / croSec.uf_thick) < lambdaFlange;

            // The section counts as nonslender only if both the stem and the flange are under
            // their limits; the flange limit comes before the web limit in the tuple.
            return (w && f, lambdaFlange, lambdaWeb);
        }
        protected override double NominalCompressiveStrength(bool nonslender, double _lkZ, double _lkLT, Vector3 _FeXYZ)
        {
            //(F15, except correction thickness in FeZ)
            double _FcrT = 0;
            double _FeY = _FeXYZ.Y;
            double _FeZ = _FeXYZ.Z;

            double _FcrY = 0;
            double _FcrZ = 0;

            if (nonslender)
            {
                _FcrY = GetFcr(_FeY);
                _FcrZ = GetFcr(_FeZ);
                // Square of the distance from the shear centre zs to the flange mid-thickness,
                // which is part of the polar radius term below.
                double shearCentreOffsetSq = Math.Pow(croSec.zs - croSec.uf_thick * 0.5, 2);
                // The squared polar radius of gyration term, (Iy +
                // Iz)/A, and not a stress.
                double _polarGyrationSq = (croSec.Iyy + croSec.Izz) / croSec.A;
                // Elastic torsional buckling stress G·J/(A·r0²), where r0² is the offset term plus
                // the polar gyration term.
                double _Fez = material.G12() * croSec.Ipp / (croSec.A * (shearCentreOffsetSq + _polarGyrationSq));
                double _H = 1 - Math.Pow(croSec.zs - croSec.uf_thick * 0.5, 2) / (shearCentreOffsetSq + _polarGyrationSq);
                // Couples the z flexural stress with the torsional stress through H; the result is
                // then capped by both flexural critical stresses on the next line.
                _FcrT = (_FeZ + _Fez) / (2 * _H) * (1 - Math.Sqrt(1 - (4 * _FeZ * _Fez * _H) / Math.Pow(_FeZ + _Fez, 2)));
                _FcrT = Math.Min(_FcrT, Math.Min(_FcrY, _FcrZ));
            }
            else
            {
                //current croSec is slender
                //varable slenderness section
                double TfF = (croSec.uf_width * 0.5) / croSec.uf_thick;
                double reductionFactorFlangeFlange = 1;
                double reductionFactorFlangeWeb = 1;

                // Only rolled sections get a flange reduction; for any other production type the
                // factor stays at 1.
                if (croSec.product == CroSec_Beam.Production.rolled)
                {
                    // Three ranges of the flange ratio: with sqrt(Es/fy) ≈ 24.32 and TfF = 20, the
                    // ratio lies between 13.62 and 25.05, giving 1.415 − 0.74·20/24.32 ≈ 0.81.
                    if (TfF <= (0.56 * Math.Sqrt(material.Es / material.fy)))
                    {
                        reductionFactorFlangeFlange = 1;
                    }
                    else if (TfF >= (1.03 * Math.Sqrt(material.Es / material.fy)))
                    {
                        reductionFactorFlangeFlange = 0.69 * material.Es / (material.fy * Math.Pow(TfF, 2));
                    }
                    else
                    {
                        reductionFactorFlangeFlange = 1.415 - 0.74 * TfF * Math.Sqrt(material.fy / material.Es);
                    }
                }

                // Same three-range scheme for the stem ratio, with breakpoints at 0.75 and 1.03
                // times sqrt(Es/fy).
                if (RatioHT <= (0.75 * Math.Sqrt(material.Es / material.fy)))
                {
                    reductionFactorFlangeWeb = 1;
                }
                else
                if (RatioHT >= (1.03 * Math.Sqrt(material.Es / material.fy)))
                {
                    reductionFactorFlangeWeb = 0.69 * material.Es / (material.fy * Math.Pow(RatioHT, 2));
                }
                else
                {
                    reductionFactorFlangeWeb = 1.908 - 1.22 * RatioHT * Math.Sqrt(material.fy / material.Es);
                }

                double reductionFactorTotal = Math.Min(reductionFactorFlangeFlange, reductionFactorFlangeWeb);



                //web flange reduction factor Q2
                double Q2;

                // Below 1.49·sqrt(Es/fy) the flange is fully effective; above it, the effective
                // half-width is capped at the real half-width and the lost area on both flange
                // halves is removed from A.
                if (TfF < 1.49 * Math.Sqrt(material.Es / material.fy))
                {
                    Q2 = 1;
                }
                else
                {
                    double effectiveWidth = Math.Min(1.92 * croSec.uf_thick * Math.Sqrt(material.Es / material.fy) * (1 - Math.Sqrt(material.Es / material.fy) * (0.34 / (croSec.uf_width / 2 / croSec.uf_thick))), croSec.uf_width / 2);
                    Q2 = (croSec.A - 2 * croSec.uf_thick * (croSec.uf_width / 2 - effectiveWidth)) / croSec.A;
                }
                //Total reduction
                double RedF = reductionFactorTotal * Q2;
                //Fcr on local Slendeness effect
                _FcrY = GetFcrSlender(_FeY, RedF);
                _FcrZ = GetFcrSlender(_FeZ, RedF);
                _FcrT = Math.Min(_FcrY, _FcrZ);
            }
            return croSec.A * _FcrT;
        }
        protected override (bool, double) compactFlange_Flexure()
        {
            // The compact flange limit is 0.38·sqrt(Es/fy); the flange ratio must be strictly
            // below it.
            double lambdaFlange = 0.38 * Math.Sqrt(material.Es / material.fy);
            return ((croSec.uf_width / 2 / croSec.uf_thick) < lambdaFlange, lambdaFlange);
        }


        protected override (bool, double) compactWeb_Flexure(Force1D force1D)
        {
            // The web limits ignore force1D, so classification depends only on geometry and
            // material.
            double lambdaWeb = 0.84 * Math.Sqrt(material.Es / material.fy);
            return (RatioHT < lambdaWeb, lambdaWeb);
        }
        protected override (bool, double) slenderFlange_Flexure(Force1D force1D)
        {
            // A true flag here means the flange is below the slender limit, that is, not slender.
            double lambdaFlange = 1.0 * Math.Sqrt(material.Es / material.fy);
            return ((croSec.uf_width / 2 / croSec.uf_thick) < lambdaFlange, lambdaFlange);
        }
        protected override (bool, double) slenderWeb_Flexure(Force1D force1D)
        {
            double lambdaWeb = 1.03 * Math.Sqrt(material.Es / material.fy);
            return (RatioHT < lambdaWeb, lambdaWeb);
        }
        protected override AISCFlexuralStrengthYZ NominalMyMz(double _LkZ, double _LkLT, double _Cb, Force1D force1D)
        {
            //strong axis bending about y
            //lateral-torsional buckling
            var (compactFlange, lambda_pFlange) = compactFlange_Flexure();
            var (compactWeb, lambda_pWeb) = compactWeb_Flexure(force1D);

            var (slenderFlange, lambda_rFlange) = slenderFlange_Flexure(force1D);
            var (nonslenderWeb, lambdaWeb) = slenderWeb_Flexure(force1D);

            // Only the signs of these ratios are used below: they choose the yielding multiplier,
            // the sign of the lateral-torsional term, and whether the flange and web checks run.
            double YZStressRatio = force1D.My / CroSec.Wely_z_neg;
            double ZYStressRatio = force1D.My / CroSec.Wely_z_pos;

            AiscElement1DCheck.FlexuralStrengthLimitState ynuLimitState;
            double nominalFlexuralStrength_M, M_nUpper, M_nTensionFlange, M_nLTB;


            double _yielding = Math.Abs(croSec.Wely_z_neg * material.fy);
            // A positive ratio allows 1.6 times the elastic moment; the result is then capped by
            // the plastic moment fy·Wply.
            double yielding = YZStressRatio > 0 ? 1.6 * _yielding : _yielding;
            M_nUpper = Math.Min(material.fy * croSec.Wply, yielding);

            double LkZLT = Math.Max(_LkZ, _LkLT);
            // The sign flip lowers the lateral-torsional capacity: for lambdaextra = 0.5 the
            // factor is 0.5 + 1.118 = 1.618, for −0.5 it is 0.618.
            double lambdaextra = 2.3 * (croSec._height / LkZLT) * Math.Sqrt(croSec.Izz / croSec.Ipp);

            lambdaextra = YZStressRatio > 0 ? lambdaextra : -lambdaextra;

            M_nLTB = Math.PI * Math.Sqrt(material.Es * croSec.Izz * material.G12() * croSec.Ipp) / (LkZLT)
                * (lambdaextra + Math.Sqrt(1 + lambdaextra * lambdaextra));

            // On a tie the lateral-torsional state is recorded.
            ynuLimitState = M_nUpper < M_nLTB ? AiscElement1DCheck.FlexuralStrengthLimitState.yielding : AiscElement1DCheck.FlexuralStrengthLimitState.lateralTorsionalBuckling;
            nominalFlexuralStrength_M = Math.Min(M_nUpper, M_nLTB);
            M_nTensionFlange = M_nUpper;

            double b_f = croSec.uf_width / (2 * croSec.uf_thick);
            // not compactFlange Member, yielding of one flange -  In Unsymmetric CroSec, no Flange Local Buckling, Eq: F9-3
            if (ZYStressRatio < 0)
            {

                if (!compactFlange && slenderFlange)
                {
                    M_nTensionFlange = Math.Min(material.fy * croSec.Wply - (material.fy * croSec.Wply - 0.7 * material.fy * croSec.Wely_z_pos) * ((b_f - lambda_pFlange) / (lambda_rFlange - lambda_pFlange)), 1.6 * material.fy * croSec.Wely_z_pos);
                }
                else if (!slenderFlange)
                //  Smaller Flange local buckling, Eq: F9-10
                {
                    M_nTensionFlange = 0.7 * material.Es * croSec.Wely_z_pos / Math.Pow(b_f, 2);
                }
            }

            // The governing state changes only when the flange value is strictly lower than the
            // current strength.
            ynuLimitState = nominalFlexuralStrength_M <= M_nTensionFlange ? ynuLimitState : AiscElement1DCheck.FlexuralStrengthLimitState.flangeLocalBuckling;
            nominalFlexuralStrength_M = Math.Min(nominalFlexuralStrength_M, M_nTensionFlange);

            //Web Local buckling
            double M_nWebCompression = M_nUpper;

            if (YZStressRatio < 0)
            {
                // Computed first as a stress, then turned into a moment on the last line of this
                // block; with sqrt(Es/fy) ≈ 24.32 and RatioHT = 22 the middle range gives (2.55 −
                // 1.84·22/24.32)·fy ≈ 0.886·fy.
                if (RatioHT < 0.84 * Math.Sqrt(material.Es / material.fy))
                {
                    M_nWebCompression = material.fy;
                }
                else if (RatioHT > 1.03 * Math.Sqrt(material.Es / material.fy))
                {
                    M_nWebCompression = 0.69 * material.Es / Math.Pow(RatioHT, 2);
                }
                else
                {
                    M_nWebCompression = (2.55 - 1.84 * RatioHT * Math.Sqrt(material.fy / material.Es)) * material.fy;
                }
                M_nWebCompression *= Math.Abs(croSec.Wely_z_neg);
            }

            ynuLimitState = nominalFlexuralStrength_M <= M_nWebCompression ? ynuLimitState : AiscElement1DCheck.FlexuralStrengthLimitState.webLocalBuckling;
            nominalFlexuralStrength_M = Math.Min(nominalFlexuralStrength_M, M_nWebCompression);



            AISCFlexuralStrength yNominalStrength = new AISCFlexuralStrength(nominalFlexuralStrength_M, ynuLimitState, AiscElement1DCheck.FlexuralDesignCodeSection.F9);


            //weak axis bending about z

            var zNominalStrength = new AISCFlexuralStrength(1e-8, AiscElement1DCheck.FlexuralStrengthLimitState.WarningGeometryOrLoadingLimits, FlexuralDesignCodeSection.F9);
            return new AISCFlexuralStrengthYZ(yNominalStrength, zNominalStrength);
        }
    }
}
