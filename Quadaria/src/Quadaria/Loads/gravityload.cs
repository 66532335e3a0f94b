using Quadaria.FEBridge;
using Rhino.Geometry;
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Quadaria.Loads
{
    /// <summary>
    /// description of a gravity load
    /// </summary>
    [Serializable]
    [DataContract]
    public class GravityLoad : Load
    {
        [DataMember]
        public Vector3d force;

        /// <summary> default constructor </summary>
        public GravityLoad()
        { }
        /// <summary> constructor taking a gravity vector as an argument </summary>
        /// <param name="f"> the gravity load direction vector </param>
        public GravityLoad(Vector3d f)
        { force = f; }
        /// <summary> constructor taking force vector and a load case number as an argument </summary>
        /// <param name="f"> the gravity load force vector </param>
        /// <param name="loadCase"> the load case </param>
        public GravityLoad(Vector3d f, int loadCase) : base(loadCase)
        { force = f; }

        /// <summary> sets a force vector</summary>
        /// <param name="vec"> the gravity load direction vector </param>
        public void setForce(Vector3d vec) { force = vec; }

        public override string toString()
        {
            // The load case is shown in brackets after the vector.
            string ret = "Gravity: " + force + " LC[" + loadcase + "]";
            return ret;
        }
        /// <summary>
        /// The load is always reported as valid, whatever the vector holds.
        /// </summary>
        public override bool IsValid =>true;
        /// <summary>
        /// A fixed box, independent of the force vector.
        /// </summary>
        public override BoundingBox BoundingBox => new BoundingBox(0, 0, 0, 5.0, 5.0, 5.0);

        public override System.Drawing.Color charColor()
        {
            return System.Drawing.Color.Brown;
        }

        public override double maxAbsLoad()
        {
            // A fixed magnitude is returned for scaling, whatever the vector length.
            return 1.0;
        }
    }
}
