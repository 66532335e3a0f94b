/*
 * Base class for AISC checks of one-dimensional steel members. Check first computes the
 * element-wide values once: buckling lengths, Cb, elastic buckling stresses and nominal tension
 * and compression. For every sampled force it then runs CheckSection, which gets section strengths
 * from CroSecCheck, divides them by the builder's safety factors and turns the forces into
 * utilizations, and the sample with the highest overall utilization is returned. Derived section
 * classes override the virtual strength methods, implement the compactness queries and set the
 * shear inputs AWz, AWy, RatioHT, RatioBT and Kv, which start at zero.
 */
using System;
using System.Collections.Generic;
using Quadaria.Utilities;
using Quadaria.Geometry;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Results;
using System.Linq;
using Quadaria.CrossSections;
using Quadaria.Loads.Combination;
using System.Runtime.Serialization;
using Quadaria.Materials;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    [DataContract]
    public abstract class AiscElement1DCheck : CheckElement1D
    {
        /// <summary>
        /// The names double as serialized and report text. The aliases at the end share numeric
        /// values with their targets, so they compare equal to them and ToString may print either
        /// name.
        /// </summary>
        [Serializable]
        [DataContract]
        public enum FlexuralStrengthLimitState
        {
            [EnumMember]
            yielding,
            [EnumMember]
            lateralTorsionalBuckling,
            [EnumMember]
            compFlangeLocalBuckling,
            [EnumMember]
            compFlangeYielding,
            [EnumMember]
            tensionFlangeYielding,
            [EnumMember]
            webLocalBuckling,
            [EnumMember]
            flangeLocalBuckling,
            [EnumMember]
            WarningGeometryOrLoadingLimits,

            // Names under which checks of single profiles use the limit states above.
            plasticMoment = yielding,
            formaterialyield = yielding,
            compressionflange_lateralTorsionalBuckling = lateralTorsionalBuckling
        }

        /// <summary>
        /// F2 is the default value, and base NominalMyMz uses it for the y axis and F6 for the z
        /// axis.
        /// </summary>
        [Serializable]
        [DataContract]
        public enum FlexuralDesignCodeSection
        {
            [EnumMember]
            F2,
            [EnumMember]
            F3,
            [EnumMember]
            F4,
            [EnumMember]
            F5,
            [EnumMember]
            F6,
            [EnumMember]
            F7,
            [EnumMember]
            F8,
            [EnumMember]
            F9
        }

        /// <summary>
        /// Safety factors are read through this builder on every access rather than copied into the
        /// check.
        /// </summary>
        private readonly AISC_Beam_CheckerBuilder builder_;

        /// <summary>
        /// Cb uses this as the lower bound its denominator must exceed.
        /// </summary>
        protected static double TOLERANCE = 4.94e-321;
        /// <summary>
        /// Built from the cross-section's material in the constructor and used for fy, Es and G12
        /// in every formula below.
        /// </summary>
        protected Quadaria.Materials.AISC_2010_Steel material_;
        protected Quadaria.Materials.AISC_2010_Steel material { get { return material_; } }
        protected double OmegaTy_ { get { return builder_.OmegaTy; } }
        protected double OmegaTr_ { get { return builder_.OmegaTr; } }
        protected double OmegaC_ { get { return builder_.OmegaC; } }
        protected double OmegaB_ { get { return builder_.OmegaB; } }
        protected double OmegaV_ { get { return builder_.OmegaV; } }
        protected double OmegaVred_ { get { return builder_.OmegaVred; } }
        /// <summary>
        /// Shear areas, width-to-thickness ratios and the shear buckling coefficient used by
        /// NominalVz and NominalVy. A zero area gives zero nominal shear strength.
        /// </summary>
        protected double AWz { get; set; }
        protected double AWy { get; set; }
        protected double RatioHT { get; set; }
        protected double RatioBT { get; set; }
        protected double Kv { get; set; }

        public AiscElement1DCheck(AISC_Beam_CheckerBuilder builder, CroSec croSec) : base(builder)
        {
            builder_ = builder;
            material_ = new AISC_2010_Steel(croSec.material);
        }
        /// <summary>
        /// The element values are computed before any section is checked, because Cb scans the
        /// whole iterator. Aggregate without a seed throws on an empty iterator, so at least one
        /// force sample is needed. Only a strictly larger util replaces the current maximum, so
        /// ties keep the earlier sample.
        /// </summary>
        public override UtilizationResults_Item Check(StructureElement1D structureElement, Force1DIterator force1DIterator, bool withDetails)
        {
            AISCCalcDetailsElement1D details = GetCalcDetailsElement(force1DIterator, structureElement);

            return force1DIterator.Select(force => CheckSection(force, force1DIterator.LoadCase, details, structureElement.idx, withDetails))
                                  .Aggregate((max, current) => (current.util > max.util) ? current : max);
        }
        protected AISCCalcDetailsElement1D GetCalcDetailsElement(Force1DIterator force1DIterator, StructureElement1D _element)
        {
            AISCCalcDetailsElement1D calcDetails = new AISCCalcDetailsElement1D();
            calcDetails.lky = _element.LkY;
            calcDetails.lkz = _element.LkZ;
            calcDetails.lkLT = _element.LkLT;
            calcDetails.lv = _element.TotalLength;
            double Cb = this.Cb(force1DIterator);
            calcDetails.Cb = Cb;
            // lbFlex takes the larger of the lateral-torsional and z buckling lengths, capped by
            // the member length. For example, LkLT 3, LkZ 5 and length 4 give 4.
            calcDetails.lbFlex = Math.Min(_element.TotalLength, Math.Max(_element.LkLT, _element.LkZ));
            calcDetails.FeXYZ = GetFeXYZ(_element);
            // Only the first tuple item, the non-slender flag, is stored and used for the
            // compressive strength.
            var nonSlenderCroSec_C = nonslenderCroSec_Compression();
            calcDetails.nonslenderCompression = nonSlenderCroSec_C.Item1;
            calcDetails.NominalTensileStrength = GetNominalTensileStrength();
            calcDetails.NominalCompressiveStrength = NominalCompressiveStrength(nonSlenderCroSec_C.Item1, calcDetails.lkz, calcDetails.lkLT, calcDetails.FeXYZ);
            return calcDetails;
        }
        /// <summary>
        /// CroSecCheck must run first, because the flexural allowables divide the nominal moments
        /// it fills in. Shear Z goes through the overridable AllowableVz, while shear Y always uses
        /// OmegaV.
        /// </summary>
        protected virtual UtilizationResults_Item CheckSection(Force1D force1D, LoadCase loadCase, AISCCalcDetailsElement1D calcDetails, int elemInd, bool withDetails)
        {
            AISCCalcDetailsElement1DSection detailsElement1DSection = CroSecCheck(force1D, calcDetails, elemInd, withDetails);

            detailsElement1DSection.AllowableTensileStrength = calcDetails.NominalTensileStrength / OmegaTy_;
            detailsElement1DSection.AllowableCompressiveStrength = calcDetails.NominalCompressiveStrength / OmegaC_;
            detailsElement1DSection.AllowableFlexuralStrengthY = detailsElement1DSection.NominalFlexuralStrengthY / OmegaB_;
            detailsElement1DSection.AllowableFlexuralStrengthZ = detailsElement1DSection.NominalFlexuralStrengthZ / OmegaB_;
            detailsElement1DSection.AllowableShearStrengthZ = AllowableVz(detailsElement1DSection.NominalShearStrengthZ);
            detailsElement1DSection.AllowableShearStrengthY = detailsElement1DSection.NominalShearStrengthY / OmegaV_;

            return GetUtilizationResultsItem(force1D, detailsElement1DSection, elemInd, withDetails, loadCase);
        }
        protected virtual UtilizationResults_Item GetUtilizationResultsItem(Force1D force1D, AISCCalcDetailsElement1DSection detailsElement1DSection, int elemIndex, bool withDetails, LoadCase loadCase)
        {
            UtilizationResults_Item utilizationResult = new UtilizationResults_Item(elemIndex, withDetails, loadCase);

            // The interaction check picks its axial allowable from a small negative threshold on
            // Nx, while util_N picks it from force1D.Compression.
            bool iscomp = force1D.Nx < -1e-10;
            utilizationResult.util_N = (force1D.Compression) ? force1D.NxAbs / detailsElement1DSection.AllowableCompressiveStrength : force1D.NxAbs / detailsElement1DSection.AllowableTensileStrength;
            utilizationResult.util_My = force1D.MyAbs / detailsElement1DSection.AllowableFlexuralStrengthY;
            utilizationResult.util_Mz = force1D.MzAbs / detailsElement1DSection.AllowableFlexuralStrengthZ;
            utilizationResult.util_Vz = force1D.VzAbs / detailsElement1DSection.AllowableShearStrengthZ;
            utilizationResult.util_Vy = force1D.VyAbs / detailsElement1DSection.AllowableShearStrengthY;
            utilizationResult.util_Mt = 0;

            double utilComb = 0;

            //Check combi utilization
            double allowStrengthAxial = (iscomp) ? detailsElement1DSection.AllowableCompressiveStrength : detailsElement1DSection.AllowableTensileStrength;
            // Above 0.2 the axial ratio is added to 8/9 of the moment ratios; below 0.2, half the
            // axial ratio is added to the full moment ratios. For example, ratios of 0.5, 0.3 and
            // 0.1 give 0.5 + 0.889 × 0.4 = 0.856, and 0.1, 0.3 and 0.1 give 0.05 + 0.4 = 0.45.
            utilComb = (force1D.NxAbs / allowStrengthAxial >= 0.2) ?
                                force1D.NxAbs / allowStrengthAxial +
                                8.0 / 9.0 * (force1D.MyAbs / detailsElement1DSection.AllowableFlexuralStrengthY + force1D.MzAbs / detailsElement1DSection.AllowableFlexuralStrengthZ) :
                                force1D.NxAbs / (2 * allowStrengthAxial) + (force1D.MyAbs / detailsElement1DSection.AllowableFlexuralStrengthY + force1D.MzAbs / detailsElement1DSection.AllowableFlexuralStrengthZ);


            // The overall utilization is the largest of the interaction value, both shear ratios,
            // the summed moment ratios, torsion (fixed at 0) and the pure axial ratio.
            List<double> checkVals = new List<double>() { utilComb, utilizationResult.util_Vy, utilizationResult.util_Vz, utilizationResult.util_My + utilizationResult.util_Mz, utilizationResult.util_Mt, utilizationResult.util_N };
            utilizationResult.util = checkVals.Max();



            if (withDetails)
            {
                utilizationResult.details = detailsElement1DSection.GetDetailsAsString(elemIndex) ;
            }

            return utilizationResult;
        }
        /// <summary>
        /// A fresh wrapper is made for each force, so results of different sections never share
        /// state. The force is passed on because overrides may make flexural strength depend on it.
        /// </summary>
        public AISCCalcDetailsElement1DSection CroSecCheck(Force1D force1D, AISCCalcDetailsElement1D calcDetails, int elemInd, bool withDetails)
        {
            AISCCalcDetailsElement1DSection calcDetails_S = new AISCCalcDetailsElement1DSection(calcDetails);
            calcDetails_S.FlexuralStrengthYZ = NominalMyMz(calcDetails_S.lbFlex, calcDetails_S.lkLT, calcDetails_S.Cb, force1D);
            calcDetails_S.NominalShearStrengthZ = NominalVz(calcDetails_S.lv);
            calcDetails_S.NominalShearStrengthY = NominalVy(calcDetails_S.lv);

            return calcDetails_S;
        }

        /// <summary>
        /// Flexural buckling stress is π²E/(Lk/i)². For example, E 200000 with Lk/i 100 gives about
        /// 197.4. Torsional buckling uses (π²E·Cw/LkLT² + G·Ipp)/(Iyy + Izz). A zero length yields
        /// positive infinity rather than an exception.
        /// </summary>
        protected Vector3 GetFeXYZ(StructureElement1D _element)
        {
            return new Vector3()
            {
                Y = (Math.PI * Math.PI * material.Es) / Math.Pow(_element.LkY / this.CroSec.iy, 2),       // flexural buckling about yy
                Z = (Math.PI * Math.PI * material.Es) / Math.Pow(_element.LkZ / this.CroSec.iz, 2),          // flexural buckling about zz
                X = ((Math.PI * Math.PI * material.Es * this.CroSec.Cw) / (_element.LkLT * _element.LkLT) + material.G12() * this.CroSec.Ipp) * (1.0 / (this.CroSec.Iyy + this.CroSec.Izz))// torsional buckling
            };
        }
        /// <summary>
        /// For fy/Fe above 2.25 the elastic value 0.877·Fe is used, otherwise fy·0.658^(fy/Fe). For
        /// example, fy 345 with Fe 197.4 gives a ratio of 1.748 and about 166.
        /// </summary>
        protected double GetFcr(double _fe)
        {
            double ratio = material.fy / _fe;
            if (ratio > 2.25)
                return 0.877 * _fe;
            else
                return material.fy * Math.Pow(0.658, ratio);
        }
        /// <summary>
        /// Same curve with fy scaled by Q. Q = 1 reproduces GetFcr.
        /// </summary>
        protected double GetFcrSlender(double _fe, double _Q)
        {
            double ratio = material.fy * _Q / _fe;
            if (ratio > 2.25)
                return 0.877 * _fe;
            else
                return _Q * material.fy * Math.Pow(0.658, ratio);
        }
        /// <summary>
        /// Cb = 12.5·Mmax / (2.5·Mmax + 3·MA + 4·MB + 3·MC), using My only. A uniform moment gives
        /// 12.5/12.5 = 1.0. If all moments are zero, the denominator fails the TOLERANCE test and
        /// 1.0 is returned.
        /// </summary>
        protected double Cb(Force1DIterator force1DIterator)
        {
            double MmaxAbs = force1DIterator.GetMaxForce1D(Force1D.ForceComponent.My).MyAbs;
            (Force1D MaxForceQuarterPoint, Force1D ThreeQuarterPointMaxForce) = force1DIterator.GetForcesAtQuaterpoints();
            double MaxForceMidPoint = force1DIterator.ForceAtMidPoint().MyAbs;

            double denL = (2.5 * MmaxAbs + 3.0 * MaxForceQuarterPoint.MyAbs + 4.0 * MaxForceMidPoint + 3.0 * ThreeQuarterPointMaxForce.MyAbs);

            if (!(denL > TOLERANCE))
                return 1.0;
            else
                return 12.5 * MmaxAbs / denL;
        }

        /// <summary>
        /// Default tensile strength is gross area times fy; derived classes may override it.
        /// </summary>
        protected virtual double GetNominalTensileStrength()
        {
            return this.CroSec.A * material.fy;
        }
        /// <summary>
        /// The default ignores slenderness and buckling inputs and returns the squash load A·fy.
        /// Buckling is left to overrides.
        /// </summary>
        protected virtual double NominalCompressiveStrength(bool _nonslender, double _lkZ, double _lkLT, Vector3 _FeXYZ)
        {
            return this.CroSec.A * material.fy;
        }

        /// <summary>
        /// The default returns plastic moments Wpl·fy with the yielding limit state. The lengths,
        /// Cb and force are not used here.
        /// </summary>
        protected virtual AISCFlexuralStrengthYZ NominalMyMz(double _lbFlex, double _LkLT, double _Cb, Force1D _force1D)
        {
            double MnyF2 = CroSec.Wply * material.fy;
            double MnzF6 = CroSec.Wplz * material.fy;

            return new AISCFlexuralStrengthYZ(
                new AISCFlexuralStrength(MnyF2, FlexuralStrengthLimitState.yielding, FlexuralDesignCodeSection.F2),
                new AISCFlexuralStrength(MnzF6, FlexuralStrengthLimitState.yielding, FlexuralDesignCodeSection.F6)
                );
        }
        /// <summary>
        /// Compactness and slenderness queries that every concrete section check must implement.
        /// </summary>
        protected abstract (bool, double) compactFlange_Flexure();
        protected abstract (bool, double) compactWeb_Flexure(Force1D _csforce);
        protected abstract (bool, double) slenderFlange_Flexure(Force1D _csforce);
        protected abstract (bool, double) slenderWeb_Flexure(Force1D force1D);

        /// <summary>
        /// Vn = 0.6·fy·AWz·Cv with the section's own Kv and RatioHT.
        /// </summary>
        protected virtual double NominalVz(double lv)
        {
            return AWz * material.fy * 0.6 * GetCv(Kv, RatioHT);
        }
        /// <summary>
        /// Overridable so a section can divide by a factor other than OmegaV.
        /// </summary>
        protected virtual double AllowableVz(double NominalVz)
        {
            return NominalVz / OmegaV_;
        }
        /// <summary>
        /// The y direction always uses kv 1.2 with RatioBT instead of the section's Kv.
        /// </summary>
        protected virtual double NominalVy(double lv)
        {
            return AWy * material.fy * 0.6 * GetCv(1.2, RatioBT);
        }
        /// <summary>
        /// The first item is the non-slender flag stored in the element details.
        /// </summary>
        protected abstract (bool, double, double) nonslenderCroSec_Compression();
        /// <summary>
        /// With kv 5, E 200000 and fy 345, the limits are about 59.2 and 73.8. A ratio of 50 gives
        /// 1, 65 gives 1.10·53.84/65 ≈ 0.911, and 80 gives 1.51·5·200000/(6400·345) ≈ 0.684. Cv
        /// stays nearly continuous at the upper limit.
        /// </summary>
        protected double GetCv(double _kv, double _RatioHT)
        {
            double val;

            //according to eq. G2-3
            if (_RatioHT <= 1.1 * Math.Sqrt(_kv * material.Es / material.fy))
                val = 1;
            //according to eq. G2-4
            else if (_RatioHT > 1.37 * Math.Sqrt(_kv * material.Es / material.fy))
                val = 1.51 * _kv * material.Es / (_RatioHT * _RatioHT * material.fy);
            //according to eq. G2-2
            else
                val = 1.10 * Math.Sqrt(_kv * material.Es / material.fy) / _RatioHT;

            return val;
        }
    }
}
