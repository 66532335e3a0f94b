using System;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Materials;

using Quadaria.Results;

namespace Quadaria.CroSecChecker
{
    /// <summary>
    /// A class for checking if a 1d element fulfills the requirements of the Eurocode 3 code.
    /// </summary>

    [Serializable]
[DataContract]
    public abstract class Ec3Element1DCheck : CheckElement1D
    {
        #region Private Fields
        /// <summary>
        /// The builder is kept because the safety factors, limit ratios and method switches are
        /// read from it on every access.
        /// </summary>
        private readonly EC3_Beam_CheckerBuilder builder_;
        protected EC3_2014_Steel material_;
        protected double AlphaLt;
        protected double AlphaY;
        protected double AlphaZ;
        protected double Avy;
        protected double Avz;
        /// <summary>
        /// This is about 4.94E-321, a denormal. It therefore only separates exactly equal stresses
        /// from unequal ones, and is no engineering tolerance on stress.
        /// </summary>
        private static double TOLERANCE = 4.94065645841247E-324*1e3; //zero with additional tolerance
        private static double TOLERANCEFORCE = 0.001; //[N]
        #endregion

        #region Properties
        protected EC3_2014_Steel material
        {
           get {return material_; }
        }
        protected bool Elast => builder_.Elast; // EN1998

        protected double gammaM0 => builder_.gammaM0;
        protected double gammaM1 => builder_.gammaM1;
        protected double gammaM2 => builder_.gammaM2;

        protected bool SwayFrame => builder_.SwayFrame;
        protected bool IsTorsionallyFlexible => builder_.IsTorsionallyFlexible;
        protected bool GeneralMethod634 => builder_.GeneralStability634;
        public double LimitRatio_Npos => builder_.LimitRatio_Npos;
        public double LimitRatio_Nneg => builder_.LimitRatio_Nneg;
        public double LimitRatio_V => builder_.LimitRatio_V;
        public double LimitRatio_T => builder_.LimitRatio_T;
        public double LimitRatio_My => builder_.LimitRatio_My;
        public double LimitRatio_Mz => builder_.LimitRatio_Mz;
        #endregion

        #region Protected Abstract Methods

        /// <summary>
        /// Gets the class of the cross section.
        /// </summary>
        /// <param name="force1D"></param>
        /// <param name="material"></param>
        /// <returns></returns>
        protected abstract int GetCsClass(Force1D force1D, EC3_2014_Steel material);

        /// <summary>
        /// Gets the Vz ultimate load.
        /// </summary>
        /// <param name="force1D"></param>
        /// <param name="csClass">The cross section class</param>
        /// <param name="material">The material</param>
        /// <returns></returns>
        protected abstract double GetVZrd(Force1D force1D, int csClass, EC3_2014_Steel material); // Formel 6.17, 6.18

        /// <summary>
        /// Gets the Vy ultimate load.
        /// </summary>
        /// <param name="force1D"></param>
        /// <param name="csClass"></param>
        /// <param name="material"></param>
        /// <returns></returns>
        protected abstract double GetVYrd(Force1D force1D, int csClass, EC3_2014_Steel material); // Formel 6.17, 6.18

        /// <summary>
        /// Takes in account the amount of torsion in the cross section.
        /// </summary>
        /// <param name="force1D">The first order force in the cross section.</param>
        /// <param name="material">The material</param>
        /// <returns></returns>
        protected abstract double UtilTorsion(Force1D force1D, EC3_2014_Steel material); // Formel 6.17, 6.18
        #endregion

        #region Protected Constructors
        // Konstruktoren
        protected Ec3Element1DCheck(EC3_Beam_CheckerBuilder builder, CroSec croSec)
            : base(builder) 
        {
            builder_ = builder;
        
            // The cross-section material is wrapped once per check object. All checks of this
            // instance share it.
            material_ = new EC3_2014_Steel(croSec.material);
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Performs an EC3 check with detailed results.
        /// </summary>
        /// <param name="structureElement">The structure element to check</param>
        /// <param name="force1DIterator">The iterator which returns the forces at critical location on the element</param>
        /// <param name="withDetails">Whether to include the details in the results like the neccessary stress if an element collapses or not.</param>
        /// <returns></returns>
        public override UtilizationResults_Item Check(StructureElement1D structureElement, Force1DIterator force1DIterator, bool withDetails) /// Erstellung des Ausnutzungsgrades mittels Eurocode 3
        {
            // CalcDetails are extracted in Structure analysis for the entire element without referencing to a subsection
            var details = GetCalcDetailsElement(force1DIterator, structureElement);

            var results1D = from force1D in force1DIterator
                            select CheckSection(force1D, force1DIterator.LoadCase, details, structureElement.idx, withDetails, builder_.IsTorsionallyFlexible, builder_.CanBuckle);

            // Aggregate throws InvalidOperationException when the iterator yields no forces. The
            // query is lazy, so every CheckSection call actually runs here. On equal utilization
            // the earlier section is kept, because only a strictly greater util replaces the
            // current maximum.
            var ratio = results1D.Aggregate((max, current) => current.util > max.util ? current : max);
            
            return ratio;
        }

        /// <summary>
        /// Method to overwrite in derived types for example for caluclation of LT-Buckling parameters for IJ linear 
        /// </summary>
        protected virtual void calculateProperties()
        {
            return;
        }
        #endregion

        #region Protected Methods
        
        /// <summary>
        /// Generates the ec3CalcDetails for an Element (<see cref="EC3CalcDetailsElement1D"/>).
        /// </summary>
        /// <param name="force1DIterator">The force iterator.</param>
        /// <param name="element">The structure element.</param>
        /// <returns></returns>
        protected EC3CalcDetailsElement1D GetCalcDetailsElement(Force1DIterator force1DIterator, StructureElement1D element)
        {
            // Effective lengths, critical loads and Cm factors are computed once per element.
            // Every section check reads them.
            EC3CalcDetailsElement1D EC3calcDetailsElement = new EC3CalcDetailsElement1D()
            {
                lky = element.LkY,
                lkz = element.LkZ,
                lkLT = element.LkLT
            };

            (double NcrY, double NcrZ) = GetNcrYZ(material, element.LkY, element.LkZ);
            EC3calcDetailsElement.NcrY = NcrY;
            EC3calcDetailsElement.NcrZ = NcrZ;

            var Mcr = GetMcr(material, element.LkZ, element.LkLT);
            EC3calcDetailsElement.McrPos = Mcr.McrPos;
            EC3calcDetailsElement.McrNeg = Mcr.McrNeg;

            EC3calcDetailsElement.lambdaYBar = GetLamBar(NcrY, material);
            EC3calcDetailsElement.lambdaZBar = GetLamBar(NcrZ, material);

            (double psiY, double cmY) = GetPsiCmValue(force1DIterator, Force1D.ForceComponent.My, Force1D.ForceComponent.Vz, swayFrame: SwayFrame);
            (double psiZ, double cmZ) = GetPsiCmValue(force1DIterator, Force1D.ForceComponent.Mz, Force1D.ForceComponent.Vy, swayFrame: SwayFrame);
            EC3calcDetailsElement.psiY = psiY;
            EC3calcDetailsElement.cmY = cmY;
            EC3calcDetailsElement.psiZ = psiZ;
            EC3calcDetailsElement.cmZ = cmZ;

            // Lateral-torsional buckling reuses the My moment distribution, so psiLt and cmLt
            // equal psiY and cmY.
            EC3calcDetailsElement.psiLt = psiY;
            EC3calcDetailsElement.cmLt = cmY;

            EC3calcDetailsElement.PointLoadY = force1DIterator.IsPointLoading(Force1D.ForceComponent.Vy);
            EC3calcDetailsElement.PointLoadZ = force1DIterator.IsPointLoading(Force1D.ForceComponent.Vz);

            return EC3calcDetailsElement;
        }


        /// <summary>
        /// Performs a EC3 check on a specific cross section determined through an internal force state.
        /// </summary>
        /// <param name="force1D">The internal force state</param>
        /// <param name="loadCase">The influential load case</param>
        /// <param name="calcDetails">The calculation details of the element</param>
        /// <param name="elemInd">The index of the element</param>
        /// <param name="withDetails">Whether to output the details or just the usage</param>
        /// <returns></returns>
        protected virtual UtilizationResults_Item CheckSection(Force1D force1D, LoadCase loadCase, EC3CalcDetailsElement1D calcDetails, int elemInd, bool withDetails, bool isTorsionallyFlexible, bool canBuckle)
        {
            // CalcDetails are recreated in every check for every subelement
            EC3CalcDetailsElement1DSection ec3details = CroSecCheck(force1D, calcDetails, elemInd, withDetails);

            if (!canBuckle)
            {
                return GetUtilizationResultsItem(ec3details.UtilizationBendingCroSec, ec3details.UtilizationShearCroSec, ec3details, elemInd, withDetails, loadCase);
            }

            UtilizationResults_Item item;
            // The stability check is skipped only when both the axial ratio and the My ratio are
            // below their limits. The result item then holds cross-section values only.
            if (force1D.NxMod / ec3details.NRd < LimitRatio_Nneg && force1D.MyAbs / ec3details.MyRd < LimitRatio_My)
            {
                item = GetUtilizationResultsItem(ec3details.UtilizationBendingCroSec, ec3details.UtilizationShearCroSec, ec3details, elemInd, withDetails, loadCase);
            }
            else
            {
                var stability = StabilityCheck(force1D, ec3details, ec3details.csClass, isTorsionallyFlexible);

                item = GetUtilizationResultsItem(ec3details.UtilizationBendingCroSec, ec3details.UtilizationShearCroSec, stability.UtilY, stability.UtilZ, stability.ElEcDetails1DS, elemInd, withDetails, loadCase);
            }
            //setting nodal results
            item.SetStresses(CroSec.Stresses(force1D.N, force1D.M));

            return item;
        }


        /// <summary>
        /// Calculates usage on the cross section only.
        /// </summary>
        /// <param name="force1D">The internal forceS</param>
        /// <param name="calcDetails">The calculation details</param>
        /// <param name="elemInd">The index of the element</param>
        /// <param name="withDetails">Whether to output the details or just the usage</param>
        /// <returns></returns>
        protected EC3CalcDetailsElement1DSection CroSecCheck(Force1D force1D, EC3CalcDetailsElement1D calcDetails, int elemInd, bool withDetails)
        {
            EC3CalcDetailsElement1DSection Ec3Details = new EC3CalcDetailsElement1DSection(calcDetails);

            // Bestimmung der Querschnittsklasse des Bauteils
            // ACHTUNG: Bei Elasto wird die Querschnittsklasse immer auf 3 gesetzt, um die elastische Tragfähigkeit sicher abzufangen
            int csClass = Elast ? 3 : GetCsClass(force1D, material);
            // Under Elast the class is fixed at 3. Every resistance below then uses the elastic
            // moduli, and GetCsClass is not called.
            Ec3Details.csClass = csClass;

            // Querkraft Ausnutzungsgrad
            // Schubwiderstand
            Ec3Details.VyRd = GetVYrd(force1D, csClass, material);
            Ec3Details.VzRd = GetVZrd(force1D, csClass, material);

            // Torsionsverhältniss
            Ec3Details.MtRd = GetMTrd(material);


            // Bestimmung der Querschnittswiderstände
            Ec3Details.NRd = GetNXrd(csClass, material, gammaM0);
           
            
            Ec3Details.MyRd = GetMYrd(csClass, material, gammaM0);
            // MyRd * gammaM0 removes the partial factor again. LambdaLTBar is thus formed from the
            // unfactored moment resistance and McrPos. When McrPos is 0, the result is infinite.
            Ec3Details.LambdaLTBar = GetLamLtBar(calcDetails.McrPos, Ec3Details.MyRd * material.gammaM0);
            Ec3Details.MzRd = GetMZrd(csClass, material, gammaM0);
            
            // The shear factor must be known before the bending ratios, because they divide by the
            // reduced resistances and not by MyRd and MzRd.
            double rho = GetRho(force1D, Ec3Details.VyRd, Ec3Details.VzRd);
            (double MyRedRd, double MzRedRd) = GetMrdRedV(rho, Ec3Details.MyRd, Ec3Details.MzRd);
            Ec3Details.MyRedRd = MyRedRd;
            Ec3Details.MzRedRd = MzRedRd;


            // Components are (N, My, Mz). GetUtilizationResultsItem sums their absolute values,
            // which is a linear interaction of the three.
            Ec3Details.UtilizationBendingCroSec = new Vector3(force1D.NxAbs / Ec3Details.NRd,   force1D.MyAbs / Ec3Details.MyRedRd,    force1D.MzAbs / Ec3Details.MzRedRd);

            // Components are (torsion, Vy, Vz), in that order. The results item reads X as
            // util_Mt.
            Ec3Details.UtilizationShearCroSec = new Vector3(UtilTorsion(force1D, material),     force1D.VyAbs / Ec3Details.VyRd,        force1D.VzAbs / Ec3Details.VzRd );

            return Ec3Details;
        }

        /// <summary>
        /// Performs a buckling check of an element based on its internal forces and a predetermined Ec3 details.
        /// </summary>
        /// <param name="force1D">The internal force state</param>
        /// <param name="EC3details">The EC3 calculation details</param>
        /// <param name="csClass">The cross section class</param>
        /// <returns></returns>
        protected virtual (EC3CalcDetailsElement1DSection ElEcDetails1DS, Vector3 UtilY, Vector3 UtilZ) StabilityCheck(Force1D force1D, EC3CalcDetailsElement1DSection EC3details, int csClass, bool isTorsionallyFlexible = true) // Ausnutzungsgrad bez. Knicken
        {
            Vector3 yStabCR = new Vector3();
            Vector3 zStabCR = new Vector3();

            EC3details.ChiLTMod = GetChiLTmod(EC3details.LambdaLTBar, EC3details.lkLT, EC3details.psiY);
            // MyLT is chiLT * MyRd rescaled from gammaM0 to gammaM1. It is the lateral-torsional
            // buckling resistance used for every My term below.
            var MyLT = EC3details.ChiLTMod * EC3details.MyRd * gammaM0 / gammaM1;
            double UtilMyLTB = force1D.MyAbs / MyLT;
            // A 0/0 result, for example zero moment with zero resistance, becomes 0. An infinite
            // ratio is passed on unchanged.
            EC3details.UtilMyLTB = Double.IsNaN(UtilMyLTB) ? 0 : UtilMyLTB;
            
            //if lowly axially loaded and not general Method and Mz below limit of influence on appearance
            if (Math.Abs(force1D.NxMod / EC3details.NRd) < LimitRatio_Nneg && Math.Abs(force1D.Mz) / EC3details.MzRd < LimitRatio_Mz && !GeneralMethod634)
            {
                yStabCR.Y = EC3details.UtilMyLTB;
                yStabCR.X = 0;
                yStabCR.Z = 0;
                zStabCR.X = 0;
                zStabCR.Y = 0;
                zStabCR.Z = 0;
                return (EC3details, yStabCR, zStabCR);
            }

            EC3details.ChiY = GetChiY(EC3details.lambdaYBar);
            EC3details.ChiZ = GetChiZ(EC3details.lambdaZBar);
            var NyRd = GetNBrd631(EC3details.ChiY, EC3details.csClass, material, gammaM1);
            var NzRd = GetNBrd631(EC3details.ChiZ, EC3details.csClass, material, gammaM1);

            // Below the axial limit, flexural buckling adds nothing to the N component in either
            // direction.
            if (Math.Abs(force1D.NxMod / EC3details.NRd) < LimitRatio_Nneg)
            {
                yStabCR.X = 0;
                zStabCR.X= 0;
            }
            else
            {
                double forceyStabVal = force1D.NxMod / NyRd;
                yStabCR.X = Double.IsNaN(forceyStabVal) ? 0 : forceyStabVal;

                double forcezStabVal = force1D.NxMod / NzRd;
                zStabCR.X = Double.IsNaN(forcezStabVal) ? 0 : forcezStabVal;
            }

            // The general method replaces both interaction rows with one factor k, written into
            // the My slot of each. The N terms computed just above are discarded.
            if (GeneralMethod634)
            {
                var k = GeneralStabilityUtilizationNaumes(force1D, EC3details);
                yStabCR.X = 0;
                zStabCR.X = 0;
                yStabCR.Z = 0;
                yStabCR.Y = Double.IsNaN(k) ? 0 : k;
                zStabCR.Y = Double.IsNaN(k) ? 0 : k;
                zStabCR.Z = 0;
                return (EC3details, yStabCR, zStabCR);
            } 
            
            // Kyz is derived from Kzz, so Kzz must be computed first. Kzy likewise needs Kyy.
            EC3details.Kyy = Getkyy(force1D, EC3details.cmY, NyRd, EC3details.lambdaYBar, csClass);
            EC3details.Kzz = Getkzz(force1D, EC3details.cmZ, NzRd, EC3details.lambdaZBar, csClass);
            EC3details.Kyz = Getkyz(EC3details.Kzz, NzRd, csClass);
            EC3details.Kzy = isTorsionallyFlexible ?
                GetkzySoftCS(force1D, EC3details.cmLt, NzRd, EC3details.lambdaZBar, EC3details.Kyy, csClass) :
                GetkzyStiffCS(force1D, EC3details.cmLt, NzRd, EC3details.lambdaZBar, EC3details.Kyy, csClass);

            double yForceYVal = (EC3details.Kyy * force1D.MyAbs) / MyLT;
            yStabCR.Y = Double.IsNaN(yForceYVal) ? 0 : yForceYVal;
            
            double zForceYVal = (EC3details.Kzy * force1D.MyAbs) / MyLT;
            zStabCR.Y = Double.IsNaN(zForceYVal) ? 0 : zForceYVal;
            
            // The Mz terms use the cross-section resistance rescaled to gammaM1, without any
            // lateral-torsional reduction.
            double yForceZVal = (EC3details.Kyz * force1D.MzAbs) / (EC3details.MzRd * gammaM0 / gammaM1);
            yStabCR.Z = Double.IsNaN(yForceZVal) ? 0 : yForceZVal;
            
            double zForceZVal = (EC3details.Kzz * force1D.MzAbs) / (EC3details.MzRd * gammaM0 / gammaM1);
            zStabCR.Z = Double.IsNaN(zForceZVal) ? 0 : zForceZVal;

            return (EC3details, yStabCR, zStabCR);
        }
        #region some main Ec3 calulations
        /// <summary>
        /// Calculates the NcrY and NcrZ parameters
        /// </summary>
        /// <param name="material">The material</param>
        /// <param name="lky">The LkY effective length in local z-direction</param>
        /// <param name="lkz">The LkZ effective length in local y-direction</param>
        /// <returns></returns>
        protected (double NcrY, double NcrZ) GetNcrYZ(EC3_2014_Steel material, double lky, double lkz)
        {
            // Euler load pi^2 * E * I / Lk^2. An effective length of 0 gives an infinite Ncr, and
            // then GetLamBar returns 0.
            double NcrY = Math.PI * Math.PI * material.E() * CroSec.Iyy / (lky * lky);

            double NcrZ = Math.PI * Math.PI * material.E() * CroSec.Izz / (lkz * lkz);

            return (NcrY, NcrZ);
        }

        protected virtual (double McrPos, double McrNeg) GetMcr(EC3_2014_Steel material, double lkz, double lkLT)
        {
            
            double C1 = 1.0; // Dieser Wert ist von den Lagebedingungen und vom Momentverlauf im 
            // Träger abhängig; Deswegen sollte der Wert aus <Knicken von stabförmigen Bauteilen> entnommen werden
            double fact_kgk_MCR = 1.6; 
       
            // Bechnung von MCR, gemäß der Koeffizientenmethode  <Knicken von stabförmigen Bauteilen>
            double help_torsion_mcr = Math.Pow(lkz / lkLT, 2) * CroSec.Cw / CroSec.Izz + Math.Pow(lkz, 2) * material.G12() * CroSec.Ipp / (Math.PI * Math.PI * material.Es * CroSec.Izz) + Math.Pow(fact_kgk_MCR * CroSec.zg, 2);

            // A non-positive root term gives McrPos = 0 instead of NaN. McrNeg is always the
            // mirror of McrPos.
            double McrPos = help_torsion_mcr > 0 ? C1 * Math.PI * Math.PI * material.Es * CroSec.Izz / Math.Pow(lkz, 2) *
                                                (Math.Sqrt(help_torsion_mcr) - fact_kgk_MCR * CroSec.zg) : 0;
            double McrNeg = - McrPos;
            
            return (McrPos, McrNeg);
        }

        /// <summary>
        /// As for now a raw copy of another method focussing on different structural behaviour.
        /// </summary>
        /// <param name="material"></param>
        /// <param name="lkz"></param>
        /// <param name="lkLT"></param>
        /// <returns></returns>
        protected virtual (double McrPos, double McrNeg) GetMcrTorsionalSoft(EC3_2014_Steel material, double lkz, double lkLT)
        {
            double C1 = 1.0; // Dieser Wert ist von den Lagebedingungen und vom Momentverlauf im 
            // Träger abhängig; Deswegen sollte der Wert aus <Knicken von stabförmigen Bauteilen> entnommen werden
            double fact_kgk_MCR = 1.6;

            // Bechnung von MCR, gemäß der Koeffizientenmethode  <Knicken von stabförmigen Bauteilen>
            double help_torsion_mcr = Math.Pow(lkz / lkLT, 2) * CroSec.Cw / CroSec.Izz + Math.Pow(fact_kgk_MCR * CroSec.zg, 2);

            double McrPos = help_torsion_mcr > 0 ? C1 * Math.PI * Math.PI * material.Es * CroSec.Izz / Math.Pow(lkz, 2) *
                                                (Math.Sqrt(help_torsion_mcr) - fact_kgk_MCR * CroSec.zg) : 0;
            double McrNeg = -McrPos;

            return (McrPos, McrNeg);
        }
        #endregion
        #region cross section class determination
        /// <summary>
        /// Determines the cross section class for members with two supports (like standard Ec3).
        /// </summary>
        /// <param name="sig1_com">The first stress.</param>
        /// <param name="sig2_com">The second stress.</param>
        /// <param name="ct">The ct measurement in Ec3.</param>
        /// <param name="material">The material.</param>
        /// <returns></returns>
        protected int CroSecClassDoubleSupport(double sig1_com, double sig2_com, double ct, EC3_2014_Steel material)
        {

            // Both stresses are negated so that compression becomes positive. A red_max <= 0 then
            // means no fibre of the part is in compression, and the part is class 1.
            sig1_com = -sig1_com;
            sig2_com = -sig2_com;
            int csClass = 4;
            double red_min = Math.Min(sig1_com, sig2_com);
            double red_max = Math.Max(sig1_com, sig2_com);
            double epsilon = material.epsilon();
            if (red_max <= 0)
            {
                csClass = 1;
            }
            else
            {
                double alpha = 1;
                // check for pure interior bending first
                if (Math.Abs(red_max - red_min) > TOLERANCE)
                {
                    // alpha is the compressed fraction of the part. Example: red_max = 100 and
                    // red_min = -100 give alpha = 0.5. Both stresses in compression make alpha
                    // exceed 1, so it is clamped to 1.
                    alpha = red_max / (red_max - red_min);
                    alpha = Math.Min(alpha, 1.0);
                }

                // The alpha > 0.5 branch uses limits that fall as alpha grows. Example: alpha = 1
                // gives 396 * epsilon / 12 = 33 * epsilon for class 1.
                if (alpha > 0.5)
                {
                    if (ct <= 396 * epsilon / (13 * alpha - 1))
                        csClass = 1;
                    else if (ct <= 456 * epsilon / (13 * alpha - 1))
                        csClass = 2;
                }
                else
                {
                    if (ct <= 36 * epsilon / alpha)
                        csClass = 1;
                    else if (ct <= 41.5 * epsilon / alpha)
                        csClass = 2;
                }

                if (csClass == 4)
                {
                    // red is the stress ratio psi. Example: 100 and -50 give -0.5. The class 3
                    // limit uses a different formula at or below -1.
                    double red = red_min / red_max;

                    // Example: red = 1 (uniform compression) gives a limit of 42 * epsilon.
                    if (red > -1)
                    {
                        if (ct <= 42 * epsilon / (0.67 + 0.33 * red))
                            csClass = 3;
                    }
                    else
                    {
                        if (ct <= (62 * epsilon * (1 - red)) * Math.Sqrt(-red))
                            csClass = 3;
                    }
                }
            }
            return csClass;
        }

        /// <summary>
        /// Determines the class of the cross section for members with a single member.
        /// </summary>
        /// <param name="sig1_com">The normal stress on the left extremity of the member.</param>
        /// <param name="sig2_com">The normal stress on the right extremity of the member.</param>
        /// <param name="ct">The ct measurement of the cross section.</param>
        /// <param name="material">The material</param>
        /// <returns></returns>
        protected int CroSecClassSingleSupport(double sig1_com, double sig2_com, double ct, EC3_2014_Steel material)
        {
            // Same sign convention as the double-support case: after negation, compression is
            // positive.
            sig1_com = -sig1_com;
            sig2_com = -sig2_com;
            int csClass = 4;

            double red_min = Math.Min(sig1_com, sig2_com);
            double red_max = Math.Max(sig1_com, sig2_com);
            double epsilon = material.epsilon();
            if (red_max <= 0)
            {
                csClass = 1;
            }
            else
            {
                double alpha = 1;
                // check for pure interior bending first
                if (Math.Abs(red_max - red_min) > TOLERANCE)
                {
                    alpha = red_max / (red_max - red_min);
                    alpha = Math.Min(alpha, 1.0);
                }

                // The limits here are strict (<), unlike the <= used for parts supported on both
                // sides.
                if (ct < 9 * epsilon / alpha)
                    csClass = 1;
                else if (ct < 10 * epsilon / alpha)
                    csClass = 2;
                else if (red_min > 0)
                {
                    if (ct < 14 * epsilon / alpha)
                        csClass = 3;
                }
                else
                {
                    // ein Ausnahmefall
                    // kommt bei normalen Querschnitten nicht vor
                    var red = red_min / red_max;
                    // The ratio is clamped to [-3, 1] before use in the buckling factor. Example:
                    // red = -1 gives klam = 0.57 + 0.21 - 0.07 = 0.71.
                    red = Math.Max(-3, Math.Min(red, 1));
                    var klam = .57 - red * (.21 + .07 * red);

                    if (ct < 21 * epsilon * Math.Sqrt(klam))
                        csClass = 3;
                    else
                        csClass = 4;
                }
            } // max_stress<=0
            return csClass;
        }
        #endregion

        #region cross section resistance calculations NMVT
        /// <summary>
        /// Calculates the NxRd
        /// </summary>
        /// <param name="csClass">The cross section class</param>
        /// <param name="material">The material</param>
        /// <param name="gammaM0">The gammaM0 coefficient</param>
        /// <returns></returns>
        protected double GetNXrd(int csClass, EC3_2014_Steel material, double gammaM0)
        {
            // The full area A is used for every class. csClass does not change the result.
            return CroSec.A * material.fyd(gammaM0);
        }

        /// <summary>
        /// Calculates the plastic section modulus for Mx,+
        /// </summary>
        /// <param name="csClass">The cross section class</param>
        /// <param name="material">The material</param>
        /// <param name="gammaM0">The gammaM0 coefficient</param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException"></exception>
        protected double GetMYrd(int csClass, EC3_2014_Steel material, double gammaM0)
        {

            if (CroSec == null)
                throw new InvalidOperationException("CroSec is not initialized in the derived class.");


            switch (csClass)
            {
                case 1:
                case 2:
                    // Classes 1 and 2 use the plastic modulus, and 3 and 4 the elastic one. Any
                    // other class value throws.
                    return CroSec.Wply * material.fyd(gammaM0);
                case 3:
                case 4:
                    return CroSec.Wely_z_pos * material.fyd(gammaM0);

                default:
                    throw new InvalidOperationException("CroSec is not initialized in the derived class.");

            }
        }

        /// <summary>
        /// Calculates the plastic section modulus for Mz,+
        /// </summary>
        /// <param name="csClass">The cross section class</param>
        /// <param name="material">The material</param>
        /// <param name="gammaM0">The gammaM0 coefficient</param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException"></exception>
        protected double GetMZrd(int csClass, EC3_2014_Steel material, double gammaM0)
        {
            if (CroSec == null)
                throw new InvalidOperationException("No valid CroSec class.");

            switch (csClass)
            {
                case 1:
                case 2:
                    return CroSec.Wplz * material.fyd(gammaM0);
                case 3:
                case 4:
                    return CroSec.Welz_y_pos * material.fyd(gammaM0);
                default:
                    throw new InvalidOperationException("No valid CroSec class.");
            }
        }

        /// <summary>
        /// Gets the torsional stress.
        /// </summary>
        /// <param name="force1D">The internal forces.</param>
        /// <returns></returns>
        protected double GetTauTEd(Force1D force1D)
        {
            return force1D.MxAbs / CroSec.Wt;
        }

        /// <summary>
        /// Gets the MT resistance
        /// </summary>
        /// <param name="material">The material</param>
        /// <returns></returns>
        protected double GetMTrd(EC3_2014_Steel material)
        {
            // Torsional resistance uses the shear yield fyk / sqrt(3) with no partial factor,
            // unlike the other resistances.
            return CroSec.Wt * (material.fyk / Math.Sqrt(3));
        }

        /// <summary>
        /// Gets the reduced plastic resistance moments
        /// </summary>
        /// <param name="rho">The influence of the shear forces in both directions</param>
        /// <param name="MyRd">The resistance moment in the primary direction</param>
        /// <param name="MzRd">The resistance moment in the secondary direction</param>
        /// <returns></returns>
        protected (double MyRedRd, double MzRedRd) GetMrdRedV(double rho, double MyRd, double MzRd)
        {
            double fact = 1 - rho;
            double MyRedRd_ = MyRd * fact;
            double MzRedRd_ = MzRd * fact;

            return (MyRedRd_, MzRedRd_);
        }

        /// <summary>
        /// Gets the reduced nominal yield stress.
        /// </summary>
        /// <param name="rho">The rho</param>
        /// <param name="material">The material</param>
        /// <returns></returns>
        protected double GetFyRed(double rho, EC3_2014_Steel material)
        {
            return (1 - rho) * material.fyk;
        }

        /// <summary>
        /// Calculates rho from the shear forces.
        /// </summary>
        /// <param name="force1D">The first order force.</param>
        /// <param name="VyPlTRd">VyPlTRd</param>
        /// <param name="VzPlTrd">VzPlTRd</param>
        /// <returns></returns>
        protected double GetRho(Force1D force1D, double VyPlTRd, double VzPlTrd)
        {
            // Both factors start at 1, so a zero shear resistance in a direction counts as full
            // reduction. After the cap that becomes 0.99.
            double rho_y = 1;
            double rho_z = 1;
            if (VyPlTRd != 0)
            {
                if (force1D.VyAbs <= 0.5 * VyPlTRd)
                    rho_y = 0;
                else
                    rho_y = Math.Pow(2 * force1D.VyAbs / VyPlTRd - 1, 2);
            }
            if (VzPlTrd != 0)
            {
                if (force1D.VzAbs <= 0.5 * VzPlTrd)
                    rho_z = 0;
                else
                    rho_z = Math.Pow(2 * force1D.VzAbs / VzPlTrd - 1, 2);
            }

            // Only the larger of the two directions is used, and it reduces both moment
            // resistances alike.
            var rho = rho_y > rho_z ? rho_y : rho_z;

            // The factor is capped at 0.99 so that 1 - rho stays at least 0.01. MyRedRd and
            // MzRedRd then never become zero, and the bending ratios in CroSecCheck stay finite.
            rho = rho < 1 ? rho : .99;
            return rho;
        }
        #endregion
        #region stablility calculations

        /// <summary>
        /// Calculates the LambdaBar according to Ec3 with some assumptions.
        /// </summary>
        /// <param name="Ncr">The NcrY or NcrZ calculated in the Knick-Check</param>
        /// <param name="material">The material</param>
        /// <returns></returns>
        protected double GetLamBar(double Ncr, EC3_2014_Steel material)
        {
            // Example: A * fyk equal to Ncr gives a slenderness of 1. An Ncr of 0 gives an
            // infinite value.
            return Math.Sqrt(CroSec.A * material.fyk / Ncr);
        }

        /// <summary>
        /// Calculates LambdaLT-Bar
        /// </summary>
        /// <param name="Mcr">The critical bending moment for lateral torsional buckling</param>
        /// <param name="Mrd">The moment resistance.</param>
        /// <returns></returns>
        protected double GetLamLtBar(double Mcr, double Mrd)
        {
            return Math.Sqrt(Mrd / Mcr);
        }

        /// <summary>
        /// Gets NbrdchiY, see Ec3, Part 1-1, Eq. 6.50 and Eq. 6.49
        /// </summary>
        /// <param name="chi">The χ</param>
        /// <param name="csClass">The cross section class</param>
        /// <param name="material">The material</param>
        /// <param name="gammaM1">The gammaM1 coefficient</param>
        /// <returns>Nbrd</returns>
        protected double GetNBrd631(double chi, int csClass, EC3_2014_Steel material, double gammaM1)
        {
            return chi * CroSec.A * material.fyk / gammaM1;
        }

        /// <summary>
        /// Gets χ
        /// </summary>
        /// <param name="lambda">λ</param>
        /// <param name="phi">φ</param>
        /// <returns></returns>
        protected double GetChi(double lambda, double phi)
        {
            // If phi^2 < lambda^2, the root is NaN and chi becomes NaN. StabilityCheck turns NaN
            // ratios into 0.
            return 1.0 / (phi + Math.Sqrt(phi * phi - lambda * lambda));
        }

        /// <summary>
        /// Gets ChiY
        /// </summary>
        /// <param name="lamYBar"></param>
        /// <returns></returns>
        protected double GetChiY(double lamYBar)
        {
            double phiY = GetPhiY(lamYBar);
            return GetChi(lamYBar, phiY);
        }

        /// <summary>
        /// Gets PhiY
        /// </summary>
        /// <param name="lamYBar"></param>
        /// <returns></returns>
        protected double GetPhiY(double lamYBar)
        {
            return GetPhi(lamYBar, AlphaY);
        }


        /// <summary>
        /// Gets ChiZ
        /// </summary>
        /// <param name="lamZBar"></param>
        /// <returns></returns>
        protected double GetChiZ(double lamZBar)
        {
            double phiZ = GetPhiZ(lamZBar);
            return GetChi(lamZBar, phiZ);
        }

        /// <summary>
        /// Gets φ
        /// </summary>
        /// <param name="lambda">λ</param>
        /// <param name="alpha">Imperfektionsbeiwert</param>
        /// <returns></returns>
        protected double GetPhi(double lambda, double alpha)
        {
            // Example: lambda = 1 and alpha = 0.34 give phi = 0.5 * (1 + 0.272 + 1) = 1.136, and
            // GetChi then gives about 0.597.
            return 0.5 * (1.0 + alpha * (lambda - 0.2) + lambda * lambda);
        }

        /// <summary>
        /// Gets PhiZ
        /// </summary>
        /// <param name="lamZBar"></param>
        /// <returns></returns>
        protected double GetPhiZ(double lamZBar)
        {
            return GetPhi(lamZBar, AlphaZ);
        }

        /// <summary>
        /// Gets the lateral torsional modification
        /// </summary>
        /// <param name="lamLTbar">Lambda-LT-Bar</param>
        /// <param name="lkLT">The length in the lateral torsional direction, can be bytypassed if CanBuckle == false</param>
        /// <param name="psiY">The bending line number</param>
        /// <param name="canBuckle">Checks whether to incorporate lateral torsional buckling effects.</param>
        /// <returns></returns>
        protected virtual double GetChiLTmod(double lamLTbar, double lkLT, double psiY, bool canBuckle = true)
        {
            double chiLtmod = 1;
            // A zero LT length means no lateral-torsional reduction, and the factor stays 1.
            if (canBuckle && lkLT != 0)
            {
                var lamLTmin = 0.4;
                var beta = .75; //second order approximation

                double phiMod = 0.5 * (1 + CroSec.alpha_lt * (lamLTbar - lamLTmin) + beta * Math.Pow(lamLTbar - 0, 2));
                double chiLt = 1 / (phiMod + Math.Sqrt(Math.Pow(phiMod, 2) - beta * Math.Pow(lamLTbar, 2)));
                // 1 / lambda^2 caps chiLT. At lambda = 0 it is infinite, and the Min calls then
                // leave chiLt or 1.
                double InterceptLT = (1 / (Math.Pow(lamLTbar, 2)));
                double ChiLTmax = Math.Min(Math.Min(chiLt, InterceptLT), 1.0);

                // Example: psiY = 1 gives f = 1, so the divisor is 1. psiY = -1 gives f = 1 /
                // 1.66, about 0.60.
                var f = 1 / (1.33 - .33 * psiY); // with 0.33 at psiY=1
                var chiLtmodNom = 1 - (0.5 * (1 - f) * (1 - 2 * Math.Pow(lamLTbar - .8, 2)));
                // The divisor is capped at 1, so the division can only raise ChiLTmax; the result
                // is capped at 1 again (EN 1993-1-1 6.3.2.3(2)).
                chiLtmodNom = Math.Min(chiLtmodNom, 1.0);

                chiLtmod = Math.Min(ChiLTmax / chiLtmodNom, 1.0);
            };

            return chiLtmod;

        }

        /// <summary>
        /// Gets the utilization if general (1) or special method (2) is applied.
        /// </summary>
        /// <param name="force1D"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        protected double GeneralStabilityUtilizationNaumes(Force1D force1D, EC3CalcDetailsElement1DSection details)
        {
            // alphaUltOpt is the load amplifier to cross-section resistance, here with N and My
            // combined linearly.
            double Npl = force1D.NxAbs / (details.NRd * gammaM0);
            double My_d = force1D.MyAbs / (details.MyRd * gammaM0);
            var nenner = Npl + My_d;
            double alphaUltOpt = 1 / nenner;

            double N_Ncr = force1D.NxAbs / details.NcrY;
            double My_Mcr = force1D.MyAbs / details.McrPos;
            double x = N_Ncr + My_Mcr;
            // alphacrit is the elastic critical amplifier from NcrY and McrPos. lamOpt =
            // sqrt(alphaUltOpt / alphacrit).
            double alphacrit = 1 / x;
            
            double lamOpt = Math.Sqrt(alphaUltOpt / alphacrit);

            // The torsional critical moment comes from the variant without the St. Venant term.
            double MTorsion = GetMcrTorsionalSoft(material, details.lkz, details.lkLT).McrPos;
            double NyTorsion = details.NcrY;
            
            double N_Ncr_T = force1D.NxAbs / NyTorsion;
            double My_Mcr_T = force1D.MyAbs / MTorsion;
            double x_T = N_Ncr_T + My_Mcr_T;
            double alphacr_T = 1 / x_T / alphacrit*CroSec.alpha_z;

            double phi = GetPhi(lamOpt, alphacr_T);
            double chi = GetChi(lamOpt, phi);

            //Querbelastung:
            double gamma = details.PointLoadY ? 0.18 / alphacrit : 0.03 / alphacrit;

            double NchiM0_Raum = chi * alphaUltOpt / gammaM1;
            double Mz_d = (1 - gamma) * force1D.MzAbs / details.MzRd;

            double nenner2 = 1 - (1 / NchiM0_Raum) * (1 - 1 / NchiM0_Raum) * (chi * chi) * (lamOpt * lamOpt);

            double k = (((1 / NchiM0_Raum) + Mz_d) / nenner2);
            return k;

        }

        protected double Getkyy(Force1D force1D, double Cmy, double NbYrd, double lamYBar, int csClass)
        {
            double kyy = 1;
            // A zero buckling resistance returns 1, which avoids dividing by zero.
            if (NbYrd == 0)
                return kyy;

            switch (csClass)
            {
                case 1:
                case 2:
                    {
                        var kyy_a = Cmy * (1 + (lamYBar - 0.2) * force1D.NxMod / NbYrd);
                        var kyy_b = Cmy * (1 + 0.8 * force1D.NxMod / NbYrd);
                        // The smaller of the two expressions is taken. The 0.8 form caps growth
                        // once lamYBar exceeds 1.
                        kyy = Math.Min(kyy_a, kyy_b);
                    }
                    break;
                case 3:
                case 4:
                    {
                        if (NbYrd == 0)
                            return 1.0;

                        var kyy_a = Cmy * (1 + 0.6 * lamYBar * force1D.NxMod / NbYrd);
                        var kyy_b = Cmy * (1 + 0.6 * force1D.NxMod / NbYrd);
                        kyy = Math.Min(kyy_a, kyy_b);
                    }
                    break;
                default:
                    throw new InvalidOperationException("No valid CroSec class.");
            }
            return kyy;
        }

        
        protected virtual double Getkzz(Force1D force1D, double Cmz, double NbZrd, double lamZBar, int csClass)
        {
            double kzz = 1;
            if (NbZrd == 0)
                return kzz;

            switch (csClass)
            {
                case 1:
                case 2:
                    {
                        var kzz_a = Cmz * (1 + (lamZBar - 0.2) * force1D.NxMod / NbZrd);
                        var kzz_b = Cmz * (1 + 0.8 * force1D.NxMod / NbZrd);
                        kzz = Math.Min(kzz_a, kzz_b);
                    }
                    break;
                case 3:
                case 4:
                    {
                        if (NbZrd == 0)
                            return 1.0;

                        var kzz_a = Cmz * (1 + 0.6 * lamZBar * force1D.NxMod / NbZrd);
                        var kzz_b = Cmz * (1 + 0.6 * force1D.NxMod / NbZrd);
                        kzz = Math.Min(kzz_a, kzz_b);
                    }
                    break;
                default:
                    throw new InvalidOperationException("No valid CroSec class.");
            }
            return kzz;
        }

        protected double Getkyz(double kzz, double NbZrd, int csClass)
        {
            double kyz = 1;
            if (NbZrd == 0)
                return kyz;

            switch (csClass)
            {
                case 1:
                case 2:
                    // Classes 1 and 2 use 0.6 * kzz, while classes 3 and 4 take kzz unchanged.
                    kyz = 0.6 * kzz;
                    break;
                case 3:
                case 4:
                    kyz = kzz;
                    break;
                default:
                    throw new InvalidOperationException("No valid CroSec class.");
            }

            return kyz;
        }

        /// <summary>
        /// Gets the kzy for a torsionally stiff cross section. <see cref="IsTorsionallyFlexible"/>
        /// </summary>
        /// <param name="force1D">The first order forces.</param>
        /// <param name="CmLT">The modification factor for lateral torsional loading.</param>
        /// <param name="NbZrd">The Nbrd for a flexural bucklign check in Z-Direction.</param>
        /// <param name="lamZBar">Lambda Bar in Z-Direction.</param>
        /// <param name="kyy">The previously calculated kyy on same cross section.</param>
        /// <param name="csClass">The cross section class.</param>
        /// <returns></returns>
        protected virtual double GetkzyStiffCS(Force1D force1D, double CmLT, double NbZrd, double lamZBar, double kyy, int csClass)
        {
            double kzy = 1;
            
            switch (csClass)
            {
                case 1:
                case 2:
                    // The stiff-section factor depends only on kyy and the class. The force and
                    // buckling arguments do not enter.
                    kzy = 0.6 * kyy;
                    break;
                case 3:
                case 4:
                    kzy = 0.8 * kyy;
                    break;
                default:
                    throw new InvalidOperationException("No valid CroSec class.");
            }

            return kzy;
        }

        /// <summary>
        /// Gets the kzy for a torsionally soft cross section. <see cref="IsTorsionallyFlexible"/>
        /// </summary>
        /// <param name="force1D">The first order forces.</param>
        /// <param name="CmLT">The modification factor for lateral torsional loading.</param>
        /// <param name="NbZrd">The Nbrd for a flexural bucklign check in Z-Direction.</param>
        /// <param name="lamZBar">Lambda Bar in Z-Direction.</param>
        /// <param name="kyy">The previously calculated kyy on same cross section.</param>
        /// <param name="csClass">The cross section class.</param>
        /// <returns></returns>
        protected virtual double GetkzySoftCS(Force1D force1D, double CmLT, double NbZrd, double lamZBar, double kyy, int csClass)
        {
            double kzy = 1;
            if (NbZrd == 0)
                return kzy;

            switch (csClass)
            {
                case 1:
                case 2:
                    {
                        // A CmLT of exactly 0.25 makes the divisor zero.
                        var kzy_a = 1 - (0.1 * lamZBar * force1D.NxMod / ((CmLT - 0.25) * NbZrd));
                        var kzy_b = 1 - (0.1 * force1D.NxMod / ((CmLT - 0.25) * NbZrd));

                        // Below a z-slenderness of 0.4, the 0.6 + lamZBar bound limits kzy from
                        // above. Otherwise the larger of the two forms is used.
                        kzy = lamZBar < 0.4 ?
                            Math.Min(kzy_a, 0.6 + lamZBar) :
                            Math.Max(kzy_a, kzy_b);
                    }
                    break;
                case 3:
                case 4:
                    {
                        var kzy_a = 1 - (0.05 * lamZBar * force1D.NxMod / ((CmLT - 0.25) * NbZrd));
                        var kzy_b = 1 - (0.05 * force1D.NxMod / ((CmLT - 0.25) * NbZrd));

                        kzy = Math.Max(kzy_a, kzy_b);
                    }
                    break;
                default:
                    throw new InvalidOperationException("No valid CroSec class.");
            }

            return kzy;
        }

        protected (double psiValue, double CmValue) GetPsiCmValue(Force1DIterator force1DIterator,
            Force1D.ForceComponent momentComponent, Force1D.ForceComponent shearComponent, bool swayFrame)
        {
            var (m_start, m_mid, m_end) = force1DIterator.GetForcesAtStartMidEnd(momentComponent);
            double m1 = m_start[momentComponent], m2 = m_mid[momentComponent], m3 = m_end[momentComponent];
            // m0 is the end moment with the larger magnitude, and m the other one. When magnitudes
            // are equal, m0 is m3. Example: m1 = 100 and m3 = -50 give psi = -0.5.
            var m0 = Math.Abs(m1) > Math.Abs(m3) ? m1 : m3;
            var m = Math.Abs(m1) > Math.Abs(m3) ? m3 : m1;
            // With both end moments zero, psi is taken as 1.
            double psi = m0 != 0 ? m / m0 : 1;
            
            double cmVal;

            bool pointLoading = force1DIterator.IsPointLoading(shearComponent);
            // When an end moment governs, a = m2 / m0 measures the mid moment against it.
            // Otherwise the mid moment governs and a = m0 / m2.
            if (Math.Abs(m0) > Math.Abs(m2))
            {
                double a = m2 / m0;

                if (a >= 0)
                {
                    // Example: a = 0.5 gives 0.2 + 0.4 = 0.6. Cm never drops below 0.4 in this
                    // branch.
                    cmVal = Math.Max(0.4, 0.2 + 0.8 * a);
                }
                else if (psi >= 0)
                {
                    cmVal = pointLoading ? Math.Max(0.4, -0.8 * a) : Math.Max(0.4, 0.1 - 0.8 * a);
                }
                else
                {
                    cmVal = pointLoading ? Math.Max(0.4, 0.2 * (- psi) - 0.8 * a) : Math.Max(0.4, 0.1 * (1 -  psi) - 0.8 * a);
                }
            }
            else
            {
                // Both ends and mid equal to zero gives a = 1, hence Cm = 1.0 for either load
                // type.
                double a = m2 != 0 ? m0 / m2 : 1;

                if (a >= 0)
                {
                    cmVal = pointLoading ? 0.9 + 0.1 * a : 0.95 + 0.05 * a;
                }
                else if (pointLoading)
                {
                    cmVal = psi >= 0 ? 0.9 + 0.1 * a : 0.9 + 0.1 * a * (1 + 2 * psi);
                }
                else
                {
                    cmVal = psi >= 0 ? 0.95 + 0.05 * a : 0.95 + 0.05 * a * (1 + 2 * psi);
                }
            }

            if (swayFrame)
            {
                // For sway frames Cm is raised to at least 0.9.
                cmVal = Math.Max(0.9, cmVal);
            }


            return (psi, cmVal);
        }
        #endregion
        protected UtilizationResults_Item GetUtilizationResultsItem(Vector3 BendingCroSec, Vector3 ShearCroSec, 
            EC3CalcDetailsElement1DSection calcDetailsElement1DSection, int elemIndex, bool withDetails, LoadCase loadCase)
        {
            var item = new UtilizationResults_Item(elemIndex, withDetails, loadCase);

            // OneNorm sums the component magnitudes, so bending and shear each form a linear
            // interaction. The larger of the two is the governing util.
            double bendingUtil = BendingCroSec.OneNorm;
            double shearUtil = ShearCroSec.OneNorm;

            item.util_Vy = ShearCroSec.Y;
            item.util_Vz = ShearCroSec.Z;
            item.util_Mt = ShearCroSec.X;
            item.util_N = BendingCroSec.X;
            item.util_My = BendingCroSec.Y;
            item.util_Mz = BendingCroSec.Z;
            item.util = Math.Max(bendingUtil, shearUtil);

            if (withDetails)
            {
                // This overload writes element details. The stability overload writes
                // GetDetailsAsString instead.
                item.details = calcDetailsElement1DSection.GetElementDetailsAsString(elemIndex);
            }

            return item;
        }

        protected virtual UtilizationResults_Item GetUtilizationResultsItem(Vector3 BendingCroSec, Vector3 ShearCroSec, 
            Vector3 BendingStabilityY, Vector3 BendingStabilityZ ,EC3CalcDetailsElement1DSection calcDetailsElement1DSection, 
            int elemIndex, bool withDetails, LoadCase loadCase)
        {
            var item = new UtilizationResults_Item(elemIndex, withDetails, loadCase);

            // Governing bending is the worst of the y row, the z row and the cross-section check.
            double bendingUtilityResistance = Math.Max( Math.Max(
                BendingStabilityY.OneNorm,BendingStabilityZ.OneNorm),BendingCroSec.OneNorm);

            item.util_Vy =  ShearCroSec.Y;
            item.util_Vz =  ShearCroSec.Z;
            item.util_Mt =  ShearCroSec.X;
            item.util_N = Math.Max(Math.Max(BendingStabilityY.X, BendingStabilityZ.X), BendingCroSec.X);
            // util_My reports the larger of the cross-section ratio and the lateral-torsional
            // buckling ratio.
            item.util_My = Math.Max(BendingCroSec.Y, calcDetailsElement1DSection.UtilMyLTB);
            item.util_Mz = BendingCroSec.Z;
            item.util = Math.Max(bendingUtilityResistance, ShearCroSec.OneNorm );

            if (withDetails)
            {
                item.details = calcDetailsElement1DSection.GetDetailsAsString(elemIndex);
            }


            return item;
        }
        #endregion
    }
}
