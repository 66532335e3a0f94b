/*
 * GravityLoad holds one acceleration vector for a load case, serializes it under the key Force,
 * and can be summed with another gravity load of the same case. The vector length sets the arrow
 * scale, and the display color comes from the ini configuration.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;

using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;


namespace Quadaria.Loads
{
    // gravity load
    [Serializable]
    [DataContract]
    public class GravityLoad : Load, ISerializable {


        /// <summary>
        /// Public field, so it may be replaced directly as well as through setForce.
        /// </summary>
        [DataMember]
        public Vector3 force;



        /// <summary>
        /// Constructors without a case name leave LcName at Load's default empty string.
        /// </summary>
        public GravityLoad() {}


        public GravityLoad(Vector3 f) {
            force = f;
        }


        public GravityLoad(Vector3 f, string LcName) : base(LcName) {
            force = f;
        }


        protected GravityLoad
        (
            SerializationInfo info,
            StreamingContext context
        ) : base(info, context) {
            force = (Vector3) info.GetValue("Force", typeof(Vector3) );
        }


        /// <summary>
        /// A load counts as valid once force has been assigned.
        /// </summary>
        public override bool IsValid {
            get { return force != null; }
        }


        public override BoundingBox3 BoundingBox {
            get {
                return new BoundingBox3(0, 0, 0, 5, 5, 5);
            }
        }


        public override Color CharColor {
            get { return IniConfigData.IniConfig.LoadGravity; }
        }


        public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg) {
            v.VisitGravityLoad(this, factor, arg);
        }
        /// Returns maximum load for the auto-arrow scaling
        public override double MaxAbsLoad() {
            // For example a force of (3, 0, -4) gives 5.
            return force.Length;
        }



        public void setForce(Vector3 vec) {
            force = vec;
        }

        public override string ToString() {
            return base.ToString() + string.Format("Gravity:{0}[g]", force);
        }


        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Force", force);

        }



        /// operators
        public static GravityLoad operator+(GravityLoad g1, GravityLoad g2) {
            // Sums only loads of the same case and otherwise throws; for example (0,0,-1) plus
            // (0,0,-0.5) in case G gives (0,0,-1.5) in case G.
            if (g1.LcName != g2.LcName)
                throw new ArgumentException("Cannot add GravityLoads with different load-case names.");
            return new GravityLoad(g1.force + g2.force, g1.LcName);
        }

    }
 }
