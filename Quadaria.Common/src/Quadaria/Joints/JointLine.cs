/*
 * Joint spread along a line. Its location comes from one of three sources: a vicinity that pulls
 * points onto a curve, a polyline turned into a point position, or a list of node indices. Each
 * constructor sets only one of these, leaving position at its default or the vicinity null.
 * pullPoints splits the joint into one clone per point group the vicinity returns. Copy, Clone and
 * the serialization pair each cover the same six fields. Copy and Clone share lists and position
 * objects with the source rather than duplicating them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.Elements;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Quadaria.Joints
{
    /// <summary>
    /// Line joints are defined over a curve, which may not match exactly to the finite element.
    /// Therefore specific vicinity (e.g. border) information are needed, to compute the correct nodal displacements.
    /// Because each jointed element must have same dof-restrains at start and at end (limitation of rod based elements), 
    /// we need to compute the rotation around the beam axis. But the axis is only approximated by the simple FE-beam.
    /// Therefore a cross-section-point is searched for at the joint. It is defined by a give z-dir and/or y-dir. These information are 
    /// computed in the joint phase on grasshopper side. With simple interpolation the second point is
    /// found on the FEM line axis. With that the rotation angle can be corrected by a factor called Dalpha.
    /// </summary>
    [Serializable()]
    [DataContract()]
    public class JointLine: Joint, ISerializable
    {
        /// <summary>
        /// Rotation correction in radians, since ToString converts it to degrees.
        /// </summary>
        [DataMember]
        protected double dAlpha;

        /// <summary>
        /// Null unless the vicinity constructor is used. In that case pullPoints returns the joint
        /// itself.
        /// </summary>
        [DataMember]
        protected IVicinityPointsToCurve vicinityPointsToCurve;

        [DataMember]
        protected Vector3 yDir;

        [DataMember]
        protected Vector3 zDir;

        /// <summary>
        /// Stays at this default when the vicinity constructor is used.
        /// </summary>
        [DataMember]
        protected IBuilderElementPosition position = BuilderElementPosition.Default;        

        /// <summary>
        /// Empty except when built by the constructor that takes edge element indices.
        /// </summary>
        [DataMember]
        protected List<int> edgeElemIdxs = new List<int>();

        public JointLine() { }

        public JointLine(
            List<string> atElemIds,
            List<Guid> atElemGuids,
            IVicinityPointsToCurve vicinity_points_to_curve,
            Vector3? y_dir,
            Vector3? z_dir,
            double dAlpha_,
            double?[] _c)
            : base(_c, atElemIds, atElemGuids )
        {
            this.vicinityPointsToCurve = vicinity_points_to_curve;
            // A missing direction becomes a zero vector.
            this.zDir = z_dir??new Vector3();
            this.yDir = y_dir??new Vector3();
            this.dAlpha = dAlpha_;
        }

        public JointLine(
            List<string> atElemIds,
            List<Guid> atElemGuids,
            PolyLine3 polyline,
            Vector3? y_dir,
            Vector3? z_dir,
            double dAlpha_,
            double?[] _c)
            : base(_c, atElemIds, atElemGuids)
        {
            // The polyline's points are copied into a new list for a point-based position.
            this.position = new BuilderElementPositionByPoints( polyline.Points.ToList()) ;
            this.zDir = z_dir ?? new Vector3();
            this.yDir = y_dir ?? new Vector3();
            this.dAlpha = dAlpha_;
        }

        public JointLine( List<string> atElemIds,
                          List<Guid> atElemGuids,
                          List<int> node_inds,
                          Vector3 y_dir,
                          Vector3 z_dir,
                          double dAlpha_,
                          double?[] _c)
        : base(_c, atElemIds, atElemGuids)
        {
            this.position = new BuilderElementPositionByIndexes(node_inds);
            this.zDir = z_dir ;
            this.yDir = y_dir ;
            this.dAlpha = dAlpha_;            
        }

        /// <summary>
        /// Copy shares the source's edge list, so it is replaced here with a new list of the given
        /// indices.
        /// </summary>
        public JointLine(JointLine other, IEnumerable<int> edgeElemIdxs)
        {            
            Copy(other);
            this.edgeElemIdxs = edgeElemIdxs.ToList();
        }

        // The special constructor is needed for deserialization.
        protected JointLine(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The keys must match those written in GetObjectData. Change the two together.
            this.dAlpha = (double)info.GetValue("dAlpha", typeof(double));            
            this.position = (IBuilderElementPosition)info.GetValue("position", typeof(IBuilderElementPosition));
            this.vicinityPointsToCurve = (IVicinityPointsToCurve)info.GetValue("vicinityPointsToCurve", typeof(IVicinityPointsToCurve));
            this.yDir = (Vector3)info.GetValue("yDir", typeof(Vector3));
            this.zDir = (Vector3)info.GetValue("zDir", typeof(Vector3));
            this.edgeElemIdxs = (List<int>)info.GetValue("edgeElemIdxs", typeof(List<int>));
        }

        public IVicinityPointsToCurve VicinityPointsToCurve
        {
            get { return vicinityPointsToCurve; }
        }

        public Vector3 Zdir
        {
            get { return zDir; }
        }

        public Vector3 Ydir
        {
            get { return yDir; }
        }

        public double DAlpha
        {
            get { return dAlpha; }
        }

        public IBuilderElementPosition Pos
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        public IEnumerable<int> EdgeElemIdxs
        {
            get { return edgeElemIdxs; }
        }
    
        /// <summary>
        /// Assigns references, so the position, vicinity and edge list are shared with other.
        /// </summary>
        public void Copy(JointLine other)
        {
            base.Copy(other);
            this.dAlpha = other.dAlpha;
            this.position = other.position;
            this.vicinityPointsToCurve = other.vicinityPointsToCurve;
            this.yDir = other.yDir;
            this.zDir = other.zDir;
            this.edgeElemIdxs = other.edgeElemIdxs;

        }

        /// <summary>
        /// MemberwiseClone is shallow: arrays and lists, including c, are shared with the source.
        /// </summary>
        public virtual JointLine Clone() { return (JointLine)this.MemberwiseClone(); }

        /// <summary>
        /// Without a vicinity, the joint itself is returned in a one-item list, not a copy.
        /// Otherwise each point group from Pull becomes one clone, so an empty Pull result gives an
        /// empty list.
        /// </summary>
        public IEnumerable<JointLine> pullPoints(IEnumerable<Point3> points, double limit_dist)
        {
            if (this.vicinityPointsToCurve == null)
            {
                return new List<JointLine>() { this };
            }

            List<JointLine> rc = new List<JointLine>();
            foreach (IEnumerable<Point3> new_points in this.vicinityPointsToCurve.Pull(points, limit_dist))
            {
                JointLine clonedJoint = this.Clone();
                // Only the position differs between the clones. All other fields stay shared.
                clonedJoint.position = new BuilderElementPositionByPoints( new_points.ToList());
                rc.Add(clonedJoint);
            }
            return rc;
        }

        public override string ToString()
        {
            string description = "Position: " + position.ToString() + "; " ;
            description += "Z-dir: " + zDir.ToString() + "; ";
            description += "Y-dir: " + yDir.ToString() + "; ";
            // dAlpha is stored in radians and printed in degrees.
            description += "dalpha: " + Utilities.Utils.ToDeg(this.DAlpha) + "[deg]; ";

            string[] DOF_strs = { "Ctx:", "Cty:", "Ctz:", "Crx:", "Cry:", "Crz:" };
            Utilities.UnitsConversionFactory kuConv = Utilities.UnitsConversionFactory.Conv();
            // Uses the kN_m_m and kNm_m_rad conversions, where JointAgent_0_depr uses kN_m and
            // kNm_rad.
            Utilities.UnitConversion f = kuConv.kN_m_m();
            Utilities.UnitConversion fm = kuConv.kNm_m_rad();
            string[] units = { f.unitB, f.unitB, f.unitB, fm.unitB, fm.unitB, fm.unitB };
            double fc = f.toUnit(1);
            double fmc = fm.toUnit(1);
            double[] convs = { fc, fc, fc, fmc, fmc, fmc };

            description += "JointDofs:";
            for (int i = 0; i < 6; i++)
            {
                description += " " + DOF_strs[i];
                // A null DOF value is printed as fixed.
                if (c[i] == null)
                    description += "fixed";
                else
                    description += string.Format("{0:0.##}", c[i] * convs[i]) + units[i];
            }
            description += "; ";

            // Ids are quoted and comma-joined, for example 'a','b'. An empty list gives ''.
            var elemIdsStr = "'" + String.Join("','", ElementIds.ToArray()) + "'";
            description += " applies to elements:" + elemIdsStr;
            return description;
        }

        /// <summary>
        /// Writes the six keys read back by the protected deserialization constructor, after the
        /// base class data.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("dAlpha", this.dAlpha);
            info.AddValue("position", this.position);
            info.AddValue("vicinityPointsToCurve", this.vicinityPointsToCurve);
            info.AddValue("yDir", this.yDir);
            info.AddValue("zDir", this.zDir);            
            info.AddValue("edgeElemIdxs", this.edgeElemIdxs);
        }

        protected override Guid defaultGuid()
        {
            // Fixed guid for this joint type, assigned by setDefaults.
            return new Guid("694A55DE-9969-468C-9666-617B64D38736");
        }

        /// <summary>
        /// Sets the first six DOF values to 0.0 and assigns the default guid.
        /// </summary>
        protected override void setDefaults()
        {
            for (int i = 0; i < 6; i++)
                this.c[i] = 0.0;

            guid_ = defaultGuid();
        }
    }
}
