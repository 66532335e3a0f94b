/*
 * Attaches an action type, a load type and a load duration to a named load case as a pseudo-load.
 * The values live in a LoadComponentProperties object that starts as a default instance. The
 * parameterized and deserialization constructors replace that instance rather than changing it. It
 * is serialized under "Properties" and reaches visitors through
 * VisitLoadCaseCombinationProperties.
 */
using System;
using System.Runtime.Serialization;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;

namespace Quadaria.Loads
{
    [Serializable]
    [DataContract]
    public class BuilderLoadCaseProperties : Load
    {
        /// <summary>
        /// Initialized here so the parameterless constructor still leaves a usable properties
        /// object.
        /// </summary>
        [DataMember]
        private LoadComponentProperties properties_ = new LoadComponentProperties();

        public LoadComponentProperties Properties => properties_;

        public BuilderLoadCaseProperties()
        {
        }

        public BuilderLoadCaseProperties(string loadCaseCombinationName, ActionType actionType, LoadType LoadType,
            LoadDuration loadDuration)
        {
            LcName = loadCaseCombinationName;
            properties_ = new LoadComponentProperties(actionType, LoadType, loadDuration);
        }

        protected BuilderLoadCaseProperties(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Key "Properties" matches the one written in GetObjectData.
            properties_ = (LoadComponentProperties)info.GetValue("Properties", typeof(LoadComponentProperties));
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
            v.VisitLoadCaseCombinationProperties(this, factor, arg);
        }

        public override string ToString()
        {
            // Each of the three values is printed in its own string form, separated by semicolons.
            return "Load-Case Options: LC:'" + LcName + "';" +
                   " Action Type: " + properties_.ActionType + ";" +
                   " Load Type: " + properties_.LoadType + ";" +
                   " Load Duration: " + properties_.LoadDuration + ";";
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Properties", properties_);
        }
    }
}
