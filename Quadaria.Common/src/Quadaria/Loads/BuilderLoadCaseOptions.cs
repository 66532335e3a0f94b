/*
 * Carries solver options for a named load-case combination as a pseudo-load. The two-argument
 * constructor creates LoadCaseCombinationOptionsThI from the initial flag alone. The
 * seven-argument constructor creates LoadCaseCombinationOptionsThII with the full set of flags,
 * tolerance and iteration limit. Both store the combination name in LcName. Options is serialized
 * under the interface type, so either implementation round-trips through "Options". Visitors
 * receive the load through VisitLoadCaseCombinationOptions.
 */
using System;
using System.Runtime.Serialization;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;

namespace Quadaria.Loads
{
    [Serializable]
    [DataContract]
    public class BuilderLoadCaseOptions : Load
    {
        /// <summary>
        /// Holds one of the two options implementations; it stays null after the parameterless
        /// constructor.
        /// </summary>
        [DataMember] public ILoadCaseCombinationOptions Options;

        public BuilderLoadCaseOptions()
        {
        }

        public BuilderLoadCaseOptions(string loadCaseCombinationName, bool initialNII)
        {
            LcName = loadCaseCombinationName;
            Options = new LoadCaseCombinationOptionsThI(initialNII);
        }

        public BuilderLoadCaseOptions(string loadCaseCombinationName, bool initialNII, bool combiNII, bool noTenNii,
            bool noComNIIMem, double tolerance, int maxIter)
        {
            LcName = loadCaseCombinationName;
            Options = new LoadCaseCombinationOptionsThII(initialNII, combiNII, noTenNii, noComNIIMem, tolerance,
                maxIter);
        }

        protected BuilderLoadCaseOptions(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Read back as ILoadCaseCombinationOptions, matching the declared type written in
            // GetObjectData.
            Options = (ILoadCaseCombinationOptions)info.GetValue("Options", typeof(ILoadCaseCombinationOptions));
        }

        public override bool IsValid => true;

        public override BoundingBox3 BoundingBox => new BoundingBox3(0, 0, 0, 5, 5, 5);

        public override System.Drawing.Color CharColor => System.Drawing.Color.FromName("Green");

        public override double MaxAbsLoad()
        {
            return 0; // no min/max-values for combinations
        }

        public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg)
        {
            v.VisitLoadCaseCombinationOptions(this, factor, arg);
        }

        public override string ToString()
        {
            // Options is appended through its own string form; a null Options contributes nothing
            // after the semicolon.
            return "Load-Case Options: LC:'" + LcName + "';" + Options;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Passing the interface type explicitly keeps the stored type independent of the
            // concrete options class.
            info.AddValue("Options", Options, typeof(ILoadCaseCombinationOptions));
        }
    }
}
