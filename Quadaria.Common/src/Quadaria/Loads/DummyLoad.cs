/*
 * Placeholder load that belongs to a load case by name but carries no load. MaxAbsLoad is 0, it is
 * always valid, and Accept does nothing, so visitors never get a callback for it. Its display
 * colour is read from the configured point-force colour each time it is requested.
 */
using System;
using System.Runtime.Serialization;
using Quadaria.Geometry;
using Quadaria.Utilities;

namespace Quadaria.Loads
{
    [Serializable]
    [DataContract]
    public class DummyLoad : Load
    {
        public DummyLoad() { }

        public DummyLoad(DummyLoad other) : base(other) { }

        public DummyLoad(string LcName) : base(LcName) { }

        public override double MaxAbsLoad()
        {
            return 0;
        }

        /// <summary>
        /// No own fields, so the base constructor restores everything that is serialized.
        /// </summary>
        protected DummyLoad(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public override bool IsValid
        {
            get { return true; }
        }

        public override BoundingBox3 BoundingBox
        {
            get 
            { 
                return new BoundingBox3(0, 0, 0, 5, 5, 5); 
            }
        }

        public override System.Drawing.Color CharColor
        {
            get
            {
                return IniConfigData.IniConfig.LoadPointForce;
            }
        }

        /// <summary>
        /// Empty on purpose: walking loads with a visitor skips this load entirely.
        /// </summary>
        public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg)
        {
        }

        public override string ToString()
        {
            return "DummyLoad: LC:'" + LcName + "';";
        }
    }
}
