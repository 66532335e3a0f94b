/*
 * Value type grouping six stress and strain components, named with the same tt, nn and tn suffixes
 * as ForceState.
 */
using feb;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Utilities;

namespace Quadaria.Results.ShellSection
{
    public struct StressStrainState
    {
        public double Sigtt;
        public double Signn;
        public double Sigtn;
        public double Epstt;
        public double Epsnn;
        public double Epstn;
        public StressStrainState(double sigtt, double signn, double sigtn, double epstt, double epsnn, double epstn)
        {
            Sigtt = sigtt;
            Signn = signn;
            Sigtn = sigtn;
            Epstt = epstt;
            Epsnn = epsnn;
            Epstn = epstn;
        }
    }
}
