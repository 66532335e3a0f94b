using System.Collections.Generic;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Utilities;

namespace Quadaria.Algorithms
{
    /// <summary>
    /// Cross-section optimization for the deformation targets alone: the optimization of
    /// OptiCroSec with no utilization target, so no load case is checked for strength.
    /// </summary>
    public static class OptiCroSec_Deformation
    {
        public static void solve(
            Models.Model inModel,
            IEnumerable<string> lCasesDisp,
            IEnumerable<string> lCasesVirt,
            int slsIter,
            int slsIncs,
            double targetDeform,
            double targetDeformTol,
            List<Vector3> targetDeformDirs,
            List<Vector3> targetDeformPlanes,
            double targetWork,
            List<string> elemIds,
            List<string> elemGrpIds,
            IReadOnlyList<CroSec> inCrosec,
            int nSamples,
            out IReadOnlyList<double> maxDisplacements,
            out IReadOnlyList<double> compliances,
            MessageLogger messageLogger,
            out IEnumerable<string> insufficientCSOptiElemsSLS,
            out Models.Model outModel)
        {
            // A target utilization of 0 turns strength sizing off; the elastic design, partial
            // safety factors of 1 and the non-sway frame then only set up the unused checker.
#pragma warning disable CS0618
            OptiCroSec.solve(inModel, nSamples, true, new List<string>(), lCasesDisp, lCasesVirt,
                0, slsIter, slsIncs, targetDeform, targetDeformTol, targetDeformDirs, targetDeformPlanes,
                0.0, targetWork, elemIds, elemGrpIds, inCrosec, 1.0, 1.0, false,
                out maxDisplacements, out compliances, messageLogger,
                out insufficientCSOptiElemsSLS, out _, out _, out outModel);
#pragma warning restore CS0618
        }
    }
}
