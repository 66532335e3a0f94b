/*
 * Load is the abstract root of every load: it stores the load-case name, serializes it under the
 * key LCName, and leaves color, visitor dispatch and maximum magnitude to subclasses. Accept hands
 * a load to the visitor method matching its type, together with a factor and an extra argument.
 * The KnownType list lets DataContract serialization recognize the listed subclasses when reading
 * a Load member.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;

using Quadaria.Models;
using Quadaria.Geometry;
using Quadaria.Nodes;
using Quadaria.Utilities;



namespace Quadaria.Loads
{
    /// <summary>
    /// base class of all loads; a load belongs to a load-case.
    /// </summary>
    [Serializable]
    [DataContract]    
    [KnownType(typeof(ElementLoad))]
    [KnownType(typeof(GravityLoad))]
    [KnownType(typeof(MeshLoad))]
    [KnownType(typeof(PointLoad))]
    [KnownType(typeof(Mesh_PointLoad))]
    [KnownType(typeof(StrainLoad))]
    [KnownType(typeof(Mesh_DistributedForce))]
    [KnownType(typeof(PointMass))]
    [KnownType(typeof(TemperatureLoad))]
    [KnownType(typeof(Beam.Imperfection))]
    [KnownType(typeof(Beam.ConcentratedForce))]
    [KnownType(typeof(Beam.ConcentratedMoment))]
    [KnownType(typeof(Beam.RotationalGap))]
    [KnownType(typeof(Beam.TranslationalGap))]
    [KnownType(typeof(Beam.DistributedForce))]
    [KnownType(typeof(Beam.DistributedMoment))]
    public abstract class Load : CommonObject, ICloneable, ISerializable
    {
        /// <summary>
        /// Starts as an empty string, which the parameterless constructor keeps.
        /// </summary>
        [DataMember]
        protected string lc_name_ = string.Empty;

        protected Load(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
            lc_name_ = (string)info.GetValue("LCName", typeof(string));
        }

        protected Load(Load other) {
            lc_name_ = other.lc_name_;
        }

        protected Load() { }

        protected Load(string lcName) {
            lc_name_ = lcName;
        }

        /// <summary>
        /// Checks if a load is valid. In principle, 
        /// it checks if the variables are set.
        /// </summary>
        public virtual bool IsValid => true;

        public virtual BoundingBox3 BoundingBox => new BoundingBox3(0, 0, 0, 5, 5, 5);

        public string LcName {
            get { return lc_name_; }
            set { lc_name_ = value; }
        }
        /// <summary>
        /// MemberwiseClone makes a shallow copy, so reference-typed fields are shared by original
        /// and clone.
        /// </summary>
        public virtual Load Clone() {
            return (Load) this.MemberwiseClone();
        }
        /// <summary>
        /// Returns false here; a subclass can override it to mark generated loads.
        /// </summary>
        public virtual bool generated() {
            return false; 
        }

        public abstract Color CharColor { get; }

        public abstract void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg);

        /// Returns maximum load for the auto-arrow scaling
        public abstract double MaxAbsLoad();

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("LCName", lc_name_);
            
        }

        /// <summary>
        /// The default returns this same instance untouched; PointAction overrides it to move its
        /// position.
        /// </summary>
        public virtual Load Transformed(Transform3 xform) {
            return this;
        }


        /// <summary>
        /// Subclasses prepend this text to their own description.
        /// </summary>
        public override string ToString() {
            return "Load: LC:'" + LcName + "';";
        }

    }
}
