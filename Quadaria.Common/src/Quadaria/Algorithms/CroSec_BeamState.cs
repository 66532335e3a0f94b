/*
 * Finds the strain state (axial strain and two curvatures) of a beam cross-section that balances a
 * given axial force and pair of moments, using Newton–Raphson iteration. Each solver starts from a
 * stiffness from GetInitialStiff. It solves the force residual with Solve, adds the increment to
 * the strains, and asks the section for new internal forces and tangent stiffness through
 * GetFIntStiff. This repeats until the residual length falls below accuracy. The arc-length
 * variants also scale the external load by a factor lambda so a chosen fibre lands on a strain
 * limit. Results come back in a CroSec_BeamState, which stores strains and internal forces as two
 * vectors.
 */
using System;
using System.Runtime.Serialization;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Algorithms {
    /// <summary>
    /// Holds the strain triple (EpsX, KapaY, KapaZ) in Eps_ and the matching internal forces (Nx,
    /// My, Mz) in FInt_; only these two fields are data members, so every named property serializes
    /// through them.
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class CroSec_BeamState {
        [DataMember]
        private Vector3 Eps_;
        [DataMember]
        private Vector3 FInt_;
        /// <summary>
        /// Fills only the strains; the forces keep whatever the field initially holds.
        /// </summary>
        public CroSec_BeamState(double epsx, double kapay, double kapaz) {
            Eps_.X = epsx;
            Eps_.Y = kapay;
            Eps_.Z = kapaz;
        }

        public CroSec_BeamState() { }
        public Vector3 Eps {
            get { return Eps_; }
            // Copies each component into the stored vector instead of replacing the field.
            set {
                Eps_.X = value.X;
                Eps_.Y = value.Y;
                Eps_.Z = value.Z;
            }
        }

        public double EpsX {
            get { return Eps_.X; }
            set { Eps_.X = value; }
        }
        public double KapaY {
            get { return Eps_.Y; }
            set { Eps_.Y = value; }
        }
        public double KapaZ {
            get { return Eps_.Z; }
            set { Eps_.Z = value; }
        }

        public double Nx {
            get { return FInt_.X; }
            set { FInt_.X = value; }
        }
        public double My {
            get { return FInt_.Y; }
            set { FInt_.Y = value; }
        }
        public double Mz {
            get { return FInt_.Z; }
            set { FInt_.Z = value; }
        }
        /// <summary>
        /// Builds the moment pair with Mz first and My second, the reverse of their order in FInt_.
        /// </summary>
        public Vector2YZ M {
            get { return new Vector2YZ(FInt_.Z, FInt_.Y); }
        }
    }

    /// <summary>
    /// In every solver the loop checks the residual before taking a step, so a load that is already
    /// balanced at the start returns after zero iterations; if maxIter runs out first, the returned
    /// state is the unfilled one from the parameterless constructor.
    /// </summary>
    public static class BeamStateCalculation {

        // the calculation is based on
        // https://www.mathpages.com/rr/s3-06/3-06.htm with ideas from 
        // fea_fixpoint.c in feb

        public static CroSec_BeamState NewtonRaphson(
                CroSec_Beam crossSection, Vector3 FExt,
                int maxIter, double accuracy, out int requiredIter) {
            requiredIter = 0;

            Vector3 deltaEps = new Vector3();
            Vector3 Eps = new Vector3();
            Vector3 FInt = new Vector3();

            // The first step uses the section's initial stiffness for zero axial force and zero
            // eccentricity; the force part of that call is dropped because FInt starts at zero
            // here.
            Matrix3x3sym stiffMat =
                crossSection.GetInitialStiff(0.0, new Vector2()).Item2;
            CroSec_BeamState beamState = new CroSec_BeamState();

            for (int i = 0; i < maxIter; i++) {
                Vector3 Fres = FExt - FInt;
                if (Fres.Length < accuracy) {
                    // Solution is found, write new beam state and return
                    beamState.Eps = Eps;
                    beamState.Nx = FInt.X;
                    beamState.My = FInt.Y;
                    beamState.Mz = FInt.Z;
                    // requiredIter is set only on convergence, to the number of completed steps.
                    requiredIter = i;
                    break;
                }
                // Each pass solves K·Δε = residual, adds the result to the strains, then
                // reevaluates forces and tangent stiffness at the new strains for the next pass.
                deltaEps = Solve(Fres, stiffMat);
                Eps += deltaEps;
                (FInt, stiffMat) = crossSection.GetFIntStiff(Eps);
            }
            return beamState;
        }

        /// <summary>
        /// Same scheme as NewtonRaphson, but the axial force FExt.X and eccentricity ecc go into
        /// the initial evaluation and into every GetFIntStiff call, and the starting internal
        /// forces come from GetInitialStiff instead of zero.
        /// </summary>
        public static CroSec_BeamState NewtonRaphsonInclEcc(
                CroSec_Beam crossSection,
                Vector3 FExt, Vector2 ecc,
                int maxIter, double accuracy, out int requiredIter) {

            requiredIter = 0;

            Vector3 deltaEps = new Vector3();
            Vector3 Eps = new Vector3();
            Vector3 FInt;
            Matrix3x3sym stiffMat;
            (FInt, stiffMat) =
                crossSection.GetInitialStiff(FExt.X, ecc);
            CroSec_BeamState beamState = new CroSec_BeamState();

            for (int i = 0; i < maxIter; i++) {
                Vector3 Fres = FExt - FInt;
                if (Fres.Length < accuracy) {
                    // Solution is found, write new beam state and return
                    beamState.Eps = Eps;
                    beamState.Nx = FInt.X;
                    beamState.My = FInt.Y;
                    beamState.Mz = FInt.Z;
                    break;
                }
                deltaEps = Solve(Fres, stiffMat);
                // requiredIter counts every completed step here, so after a run that never
                // converged it holds maxIter, unlike in NewtonRaphson.
                Eps += deltaEps; requiredIter = i + 1;
                (FInt, stiffMat) = crossSection.GetFIntStiff(Eps, FExt.X, ecc);
            }
            return beamState;
        }

        /// <summary>
        /// Newton–Raphson on lambda·FExt, starting at lambda 1, that lowers or raises lambda
        /// whenever the first strain reported by GetMinMaxStrain passes targetStrain in magnitude,
        /// so the result is the load level at which that fibre sits on targetStrain; only the state
        /// is returned, not lambda.
        /// </summary>
        public static CroSec_BeamState ArcLengthTargetStrain(
                CroSec_Beam crossSection, Vector3 FExt,
                double targetStrain, int maxIter, double accuracy,
                out int requiredIter) {

            requiredIter = 0;

            Vector3 deltaEps = new Vector3();
            Vector3 Eps = new Vector3();
            Vector3 FInt;
            Vector3 FExtSolved;
            double denominator;
            double lambdaFactor = 1.0;
            double lambdaDeltaFactor = 0.0;

            Matrix3x3sym stiffMat;
            (FInt, stiffMat) =
                crossSection.GetInitialStiff(0.0, new Vector2());
            CroSec_BeamState beamState = new CroSec_BeamState();

            for (int i = 0; i < maxIter; i++) {
                // The residual is taken against the scaled load, so a change of lambda in the
                // previous pass shows up in this check.
                Vector3 Fres = lambdaFactor * FExt - FInt;
                if (Fres.Length < accuracy) {
                    // Solution is found, write new beam state and return
                    beamState.Nx = FInt.X;
                    beamState.My = FInt.Y;
                    beamState.Mz = FInt.Z;
                    beamState.Eps = Eps;
                    requiredIter = i;
                    break;
                }
                deltaEps = Solve(Fres, stiffMat);
                Eps += deltaEps;
                // Item1 is the first entry of GetMinMaxStrain: a strain and the (y, z) position
                // where it occurs.
                var (mstrain, mstrainPos) = crossSection.GetMinMaxStrain(Eps).Item1;
                if (Math.Abs(mstrain) > Math.Abs(targetStrain)) {
                    // FExtSolved is the strain change per unit of lambda; denominator is the
                    // strain change it causes at the fibre position, from the point strain εx +
                    // κy·z − κz·y.
                    FExtSolved = Solve(FExt, stiffMat);
                    denominator = FExtSolved.X + FExtSolved.Y * mstrainPos.Z - FExtSolved.Z * mstrainPos.Y;
                    // Example: mstrain −0.004, targetStrain −0.0035 and denominator −0.002 give
                    // (−0.0035 + 0.004)/−0.002 = −0.25, so lambda drops from 1 to 0.75 and that
                    // fibre's strain moves by +0.0005 onto −0.0035.
                    lambdaDeltaFactor = (targetStrain - mstrain) / denominator;
                    lambdaFactor += lambdaDeltaFactor;
                    // The strains get the matching correction so they agree with the new lambda
                    // before forces are reevaluated.
                    Eps += lambdaDeltaFactor * FExtSolved;
                }
                (FInt, stiffMat) = crossSection.GetFIntStiff(Eps);
            }
            return beamState;
        }

        /// <summary>
        /// Same scheme as ArcLengthTargetStrain, but the limit is the material's strain range:
        /// GetMaxAbsMaterialOverStrain reports the fibre that goes furthest past it, a nonzero
        /// value starts the lambda correction, and the step is then pulled back while the whole
        /// section is strained to one sign.
        /// </summary>
        public static CroSec_BeamState ArcLengthMaterialStrain(
                CroSec_Beam crossSection, Vector3 FExt,
                int maxIter, double accuracy,
                out int requiredIter) {

            requiredIter = 0;

            Vector3 deltaEps = new Vector3();
            Vector3 Eps = new Vector3();
            Vector3 FInt;
            Vector3 FExtSolved;
            double denominator;
            double lambdaFactor = 1.0;
            double lambdaDeltaFactor = 0.0;

            Matrix3x3sym stiffMat;
            (FInt, stiffMat) =
                crossSection.GetInitialStiff(0.0, new Vector2());
            CroSec_BeamState beamState = new CroSec_BeamState();

            for (int i = 0; i < maxIter; i++) {
                Vector3 Fres = lambdaFactor * FExt - FInt;
                if (Fres.Length < accuracy) {
                    // Solution is found, write new beam state and return
                    beamState.Nx = FInt.X;
                    beamState.My = FInt.Y;
                    beamState.Mz = FInt.Z;
                    beamState.Eps = Eps;
                    requiredIter = i;
                    break;
                }
                // Strains and lambda before this step are kept as the point the halving loop below
                // moves back towards.
                var (epsBefore, lambdaBefore) = (Eps, lambdaFactor);
                deltaEps = Solve(Fres, stiffMat);
                Eps += deltaEps;
                var (maxMStrain, maxMStrainPos) = crossSection.GetMaxAbsMaterialOverStrain(Eps);
                if (Math.Abs(maxMStrain) > 0.0) {
                    FExtSolved = Solve(FExt, stiffMat);
                    denominator = FExtSolved.X + FExtSolved.Y * maxMStrainPos.Z - FExtSolved.Z * maxMStrainPos.Y;
                    // The fibre goes back onto the limit that the load drives it towards, even where
                    // the step has overshot it past the opposite one.
                    maxMStrain = (denominator > 0 ? crossSection.material.SigEpsRange.UpperStrainLimit
                        : crossSection.material.SigEpsRange.LowerStrainLimit) - CroSec_Beam.GetPointStrain(Eps, maxMStrainPos);
                    // Example: upper limit 0.01, fibre strain 0.012 after the step and denominator
                    // 0.004 give (0.01 − 0.012)/0.004 = −0.5, lowering lambda by 0.5 and bringing
                    // that fibre back onto 0.01.
                    lambdaDeltaFactor = maxMStrain / denominator;
                    lambdaFactor += lambdaDeltaFactor;
                    Eps += lambdaDeltaFactor * FExtSolved;
                }
                // Under a moment the neutral axis stays in the section: a step that strains all of it
                // to one side is halved back towards the state before it.
                for (int h = 0; h < 50 && crossSection.GetMinMaxStrain(Eps) is var (com, ten) && com.strain * ten.strain > 0; h++)
                    (Eps, lambdaFactor) = (0.5 * (Eps + epsBefore), 0.5 * (lambdaFactor + lambdaBefore));
                (FInt, stiffMat) = crossSection.GetFIntStiff(Eps * (1 - 1e-12));
                stiffMat.Regularize(1.0e-10);
            }
            return beamState;
        }

        /// <summary>
        /// Combines the eccentric evaluation of NewtonRaphsonInclEcc with a material-limit
        /// correction, taking the reported overstrain itself as the strain change to apply at the
        /// fibre, without the sign test on the limit and without the halving step.
        /// </summary>
        public static CroSec_BeamState CalcEquilibriumStateInclEcc(
                CroSec_Beam crossSection,
                Vector3 FExt, Vector2 ecc,
                int maxIter, double accuracy,
                out int requiredIter) {

            requiredIter = 0;
            Vector3 deltaEps = new Vector3();
            Vector3 Eps = new Vector3();
            Vector3 FInt = new Vector3();
            Vector3 FExtSolved;
            double denominator;
            double lambdaFactor = 1.0;
            double lambdaDeltaFactor = 0.0;

            Matrix3x3sym stiffMat;
            (FInt, stiffMat) = crossSection.GetInitialStiff(FExt.X, ecc);
            CroSec_BeamState beamState = new CroSec_BeamState();

            for (int i = 0; i < maxIter; i++) {
                Vector3 Fres = lambdaFactor * FExt - FInt;
                if (Fres.Length < accuracy) {
                    // Solution is found, write new beam state and return
                    beamState.Nx = FInt.X;
                    beamState.My = FInt.Y;
                    beamState.Mz = FInt.Z;
                    beamState.Eps = Eps;
                    requiredIter = i;
                    break;
                }
                deltaEps = Solve(Fres, stiffMat);
                Eps += deltaEps;
                var (maxMStrain, maxMStrainPos) = crossSection.GetMaxAbsMaterialOverStrain(Eps);
                if (Math.Abs(maxMStrain) > 0.0) {
                    FExtSolved = Solve(FExt, stiffMat);
                    denominator = FExtSolved.X + FExtSolved.Y * maxMStrainPos.Z - FExtSolved.Z * maxMStrainPos.Y;
                    // Dividing by the per-unit-lambda strain change makes the strain at that fibre
                    // change by exactly maxMStrain.
                    lambdaDeltaFactor = maxMStrain / denominator;
                    lambdaFactor += lambdaDeltaFactor;
                    Eps += lambdaDeltaFactor * FExtSolved;
                }
                (FInt, stiffMat) = crossSection.GetFIntStiff(Eps, FExt.X, ecc);
            }
            return beamState;
        }

        /// <summary>
        /// Solves the symmetric 3×3 system stiffMat·x = Fres in closed form: each component is a
        /// cofactor expansion of the right-hand side, multiplied by the reciprocal determinant.
        /// </summary>
        public static Vector3 Solve(Vector3 Fres, Matrix3x3sym stiffMat) {
            /*
            Linear system:
            detA* [  a  b  c * [du   = [Fu
                     b  d  e     dkappay   Fkappay
                     c  e  f]    dkappaz]  Fkappaz] 
            */
            Vector3 deltaEps = new Vector3();
            double a = stiffMat.M00;
            double b = stiffMat.M01;
            double c = stiffMat.M02;
            double d = stiffMat.M11;
            double e = stiffMat.M12;
            double f = stiffMat.M22;
            double Fu = Fres.X;
            double Fkapy = Fres.Y;
            double Fkapz = Fres.Z;
            double ee = e * e, ag = Fu * f, cdf = Fkapz * b, bdg = Fkapy * c, bf = Fkapy * f, bb = b * b, cc = c * c;

            // Determinant of the symmetric matrix, expanded: a·d·f + 2·b·c·e − a·e² − d·c² − f·b².
            double detA = -a * ee - d * cc + (a * d - bb) * f + 2 * b * c * e;

            double fcd = Fu * e;

            // Stored as its reciprocal so the three components only multiply; a zero determinant
            // gives an infinite factor in double arithmetic and infinite or NaN components, with
            // no exception.
            detA = 1 / detA;

            deltaEps.X = (-Fu * ee + (-Fkapz * c + ag) * d
                + (cdf + bdg) * e - bf * b) * detA;
            deltaEps.Y = -(Fkapy * cc + (Fkapz * e - bf) * a + (-cdf - fcd) * c + ag * b) * detA;
            deltaEps.Z = -(Fkapz * bb + (Fkapy * e - Fkapz * d) * a + (-bdg - fcd) * b + Fu * c * d) * detA;

            return deltaEps;
        }
    }
}
