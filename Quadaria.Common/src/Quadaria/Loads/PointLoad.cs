/*
 * PointAction holds a translational and a rotational vector applied at one node, addressed by node
 * index or by a position, with a flag for local or global orientation. PointLoad reads the vectors
 * as force and moment, PointDisplacement as prescribed translation and rotation. The node_ind and
 * position setters lower each other's flag, so the latest one assigned decides how the node is
 * addressed. PointDisplacement filters its nonzero components into numbered degrees of freedom,
 * checks them against the node's rigid supports and emits one feb displacement boundary condition
 * per supported dof and load case, while PointLoad emits one feb LoadPoint on its node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Drawing;

using feb;

using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Utilities;
using Quadaria.Loads.Combination;

namespace Quadaria.Loads
{
    /// <summary>
    /// represents a point load or moment on a node or at an arbitrary point
    /// within or outside the model that was loaded onto its nearest node in the
    /// moment of of their addition to the model.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class PointAction : Load, ISerializable {
        /// <summary>
        /// Leaves both addressing flags false and the node index at -1.
        /// </summary>
        public PointAction() {}

        /// <summary>
        /// Assigns the backing fields directly, bypassing the setters, so both addressing flags
        /// keep the source's values.
        /// </summary>
        public PointAction(PointAction other) : base(other) {
            _node_ind = other._node_ind;
            _position = other._position;
            actionTranslational = other.actionTranslational;
            actionRotational = other.actionRotational;
            _pos_set = other._pos_set;
            _node_ind_set = other._node_ind_set;
            _local = other._local;
        }

        public PointAction(
                        int idx,
                        Vector3 actionTranslational,
                        Vector3 actionRotational,
                        bool local) {
            // Goes through the node_ind setter, so indexSet becomes true.
            this.node_ind = idx;
            this.actionTranslational = actionTranslational;
            this.actionRotational = actionRotational;
            _local = local ;
        }


        public PointAction(
                        int idx,
                        Vector3 actionTranslational,
                        Vector3 actionRotational,
                        string LcName,
                        bool local) : base(LcName) {
            this.node_ind = idx;
            this.actionTranslational = actionTranslational;
            this.actionRotational = actionRotational;
            _local = local ;
        }


        public PointAction(
                        Point3 pos,
                        Vector3 actionTranslational,
                        Vector3 actionRotational,
                        string LcName,
                        bool local) : base(LcName) {
            this.position = pos;
            this.actionTranslational = actionTranslational;
            this.actionRotational = actionRotational;
            _local = local ;
        }


        /// <summary>
        /// node_ind is set before position, so the position setter wins: indexSet ends false and
        /// positionSet true, while node_ind still holds idx.
        /// </summary>
        public PointAction(
                        int idx,
                        Point3 pos,
                        Vector3 actionTranslational,
                        Vector3 actionRotational,
                        string LcName,
                        bool local) : base(LcName) {
            this.node_ind = idx;
            this.position = pos;
            this.actionTranslational = actionTranslational;
            this.actionRotational = actionRotational;
            _local = local ;
        }


        /// parameterized constructor used by serialization conventions
        protected PointAction
        (
            SerializationInfo info,
            StreamingContext context
        )
        : base(info, context) {
            // Each key must match the one written in GetObjectData.
            actionTranslational = (Vector3) info.GetValue("ActionTranslational", typeof(Vector3));
            actionRotational = (Vector3) info.GetValue("ActionRotational", typeof(Vector3) );
            _local = (bool) info.GetValue("Local", typeof(bool));
            _node_ind_set = (bool) info.GetValue("NodeIndSet", typeof(bool));
            _node_ind =(int) info.GetValue("NodeInd", typeof(int));
            _pos_set = (bool) info.GetValue("PosSet", typeof(bool));
            _position = (Point3) info.GetValue("Position", typeof(Point3));
        }



        [DataMember]
        protected Vector3 actionTranslational;

        [DataMember]
        protected Vector3 actionRotational;

        [DataMember]
        private bool _local;



        public bool local => _local;


        [DataMember]
        private bool _node_ind_set = false;

        /// <summary>
        /// Stays -1 until a node index is assigned.
        /// </summary>
        [DataMember]
        private int _node_ind = -1;


        public bool indexSet => _node_ind_set;


        [DataMember]
        private bool _pos_set = false;

        [DataMember]
        protected Point3 _position;

        public bool positionSet => _pos_set;


        public override bool IsValid => true;


        public override BoundingBox3 BoundingBox => new BoundingBox3(0, 0, 0, 5, 5, 5);


        public int node_ind {
            get { return _node_ind; }

            // Setting an index lowers the position flag, so the two addressing modes are not both
            // flagged at once.
            set {
                _node_ind = value;
                _pos_set = false;
                _node_ind_set = true;
            }
        }


        public Point3 position {
            get { return _position; }

            set {
                _position = value;
                _pos_set = true;
                _node_ind_set = false;
            }
        }


        /// <summary>
        /// Only the flag changes; the stored vectors stay as they are.
        /// </summary>
        public void makeGlobal() {
            _local = false;
        }


        /// <summary>
        /// Takes the larger of the two vector lengths; for example a force length of 5 and a moment
        /// length of 3 give 5.
        /// </summary>
        public override double MaxAbsLoad() {
            return Math.Max(actionTranslational.Length, actionRotational.Length);
        }


        public Color momentColor() {return Color.FromName("DarkViolet");}


        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info,context);
            info.AddValue("ActionTranslational", actionTranslational);
            info.AddValue("ActionRotational", actionRotational);
            info.AddValue("Local", _local);

            info.AddValue("NodeIndSet", _node_ind_set);
            info.AddValue("NodeInd", _node_ind);

            info.AddValue("PosSet", _pos_set);
            info.AddValue("Position", _position);
        }


        /// <summary>
        /// Returns a memberwise copy whose position field is transformed; the action vectors and
        /// the local flag are not changed by this method.
        /// </summary>
        public override Load Transformed(Transform3 xform) {
            Point3 p = _position;
            Load newLoay = (PointAction) MemberwiseClone();
            (newLoay as PointAction)._position.Transform(xform);
            return newLoay;
        }
    } //class PointAction



    /// <summary>
    /// Prescribes nodal translations and rotations that become displacement boundary conditions in
    /// the feb model.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PointDisplacement : PointAction, ISerializable {

        public Vector3 translation {
            get { return this.actionTranslational; }
            set { this.actionTranslational = value; }
        }

        public Vector3 rotation {
            get { return this.actionRotational; }
            set { this.actionRotational = value; }
        }

        /// <summary>
        /// Indexed by the dof numbers from Displacements: 0 to 2 are x, y, z translations and 3 to
        /// 5 are x, y, z rotations.
        /// </summary>
        private feb.Node.DOF[] dofs =
        {
            feb.Node.DOF.x_t, feb.Node.DOF.y_t, feb.Node.DOF.z_t,
            feb.Node.DOF.x_r, feb.Node.DOF.y_r, feb.Node.DOF.z_r
        };

        public PointDisplacement() { }

        /// <summary>
        /// Copies every PointAction field, so the source's force and moment become this translation
        /// and rotation.
        /// </summary>
        public PointDisplacement(PointLoad other) : base(other) { }

        public PointDisplacement(int idx, Vector3 f, Vector3 m, bool local) :
            base(idx, f, m, local) { }

        public PointDisplacement(int idx, Vector3 f, Vector3 m, string LcName, bool local) :
            base(idx, f, m, LcName, local) { }

        public PointDisplacement(Point3 pos, Vector3 f, Vector3 m, string LcName, bool local) :
            base(pos, f, m, LcName, local) { }

        public PointDisplacement(int idx, Point3 pos, Vector3 f, Vector3 m, string LcName, bool local) :
            base(idx, pos, f, m, LcName, local) { }

        /// parameterized constructor used by serialization conventions
        protected PointDisplacement
        (
            SerializationInfo info,
            StreamingContext context
        )
        : base(info, context) { }


        public override Color CharColor => IniConfigData.IniConfig.LoadPointTranslation;


        /// <summary>
        /// Yields (dof index, value) pairs only for components whose size exceeds a threshold
        /// relative to their own vector; the index keeps counting after the translations, so
        /// rotations take the later numbers.
        /// </summary>
        public IEnumerable<Tuple<int, double>> Displacements(double tolerance = 1e-10) {
            int dofIdx = 0;
            // For example translation (0.01, 1e-14, 0) with the default tolerance gives tol =
            // 1e-12, so only (0, 0.01) is yielded; a zero vector gives tol = 0 and yields nothing.
            double tol = tolerance * translation.Length;
            foreach (double d in translation.Components()) {
                if (Math.Abs(d) > tol) yield return Tuple.Create(dofIdx, d);
                dofIdx++;
            }
            // The rotation threshold depends only on the rotation's own length, not on the
            // translation.
            tol = tolerance * rotation.Length;
            foreach (double d in rotation.Components()) {
                if (Math.Abs(d) > tol) yield return Tuple.Create(dofIdx, d);
                dofIdx++;
            }
        }

        /// <summary>
        /// Only logs messages and leaves the load unchanged; supportedDofs maps a node index to the
        /// dof numbers 0 to 5 that are rigidly supported there.
        /// </summary>
        public void CheckSupportedDofs(Dictionary<int, HashSet<int>> supportedDofs, MessageLogger logger) {
            if (supportedDofs.TryGetValue(node_ind, out var supported)) {
                var unsupported = from d in Displacements()
                                  select d.Item1 into i where !supported.Contains(i) select i;
                if (unsupported.Any()) {
                    var dofAsString = new[] { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };
                    // Picks plural or singular wording by the number of unsupported dofs.
                    if (unsupported.Count() > 1) {
                        logger.Add($"Displacement load at node {node_ind}: the dofs {string.Join(", ", unsupported.Select(i => dofAsString[i]))} are not rigidly supported. The corresponding prescribed displacements will be ignored.");
                    } else {
                        logger.Add($"Displacement load at node {node_ind}: the dof {string.Join(", ", unsupported.Select(i => dofAsString[i]))} is not rigidly supported. The corresponding prescribed displacement will be ignored.");
                    }
                }
            } else {
                // A node with no entry in supportedDofs drops the whole displacement load.
                logger.Add($"Displacement load at node {node_ind}: there is no support defined. Displacement load will be ignored.");
            }
        }

        public Color RotationColor => IniConfigData.IniConfig.LoadPointRotation;


        public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg) {
            v.VisitPointDisplacement(this, factor, arg);
        }

        /// <summary>
        /// Translation and position are converted to the base length unit, while rotation is
        /// printed unconverted in radians.
        /// </summary>
        public override string ToString() {
            UnitsConversionFactory f = UnitsConversionFactory.Conv();
            string s = base.ToString();
            UnitConversion unit = f.base_length;
            if(indexSet) {
                s += "Point-displacement:" + node_ind + ";";
            }
            else {
                s += "Point-displacement:(" + unit.toUnit(position) + ")" + unit.unitB + ";";
            }

            s += "T(" + unit.toUnit(this.translation) + ")" + unit.unitB + ";";
            s += "R(" + this.rotation + ")[rad];";
            if(this.local == true) s += "local";
            else s += "global";

            return s;
        }

        /// <summary>
        /// Returns without logging when the node has no supports; CheckSupportedDofs is the method
        /// that reports such cases.
        /// </summary>
        public void addTo(Quadaria.Models.Model model, LoadCaseActivation lcActivation,
                Dictionary<int, HashSet<int>> supportedDofs,
                feb.Model fe_model) {
            if (!supportedDofs.TryGetValue(node_ind, out var supported)) return;
            // effective factors per load-case
            var effLCsIndFacs = lcActivation.ContributionsIndexFactor(LcName);
            if (!effLCsIndFacs.Any()) return;
            // loads
            foreach (var indFac in effLCsIndFacs) {
                foreach (var dofVal in Displacements()) {
                    if (supported.Contains(dofVal.Item1)) {
                        // For example a z translation of 0.01 with factor 1.5 in case index 3
                        // yields a z_t displacement condition of 0.015 in case 3; unsupported dofs
                        // are skipped.
                        var load = new BoundaryCondition(node_ind,
                            dofs[dofVal.Item1], BoundaryCondition.BCType.disp,
                            dofVal.Item2 * indFac.Item2, indFac.Item1)
                        { swigCMemOwn = false };
                        fe_model.add(load);
                    }
                }
            }
        }
    } //class PointDisplacement


    /// <summary>
    /// Applies a nodal force and moment, in local or global orientation, to the feb model node.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PointLoad : PointAction, ISerializable {
        public Vector3 force {
            get { return this.actionTranslational; }
            set { this.actionTranslational = value; }
        }

        public Vector3 moment {
            get { return this.actionRotational; }
            set { this.actionRotational = value; }
        }


        public PointLoad() { }

        public PointLoad(PointLoad other) : base(other) { }

        public PointLoad(int idx, Vector3 f, Vector3 m, bool local) :
            base(idx, f, m, local) { }

        public PointLoad(int idx, Vector3 f, Vector3 m, string LcName, bool local) :
            base(idx, f, m, LcName, local) { }

        public PointLoad(Point3 pos, Vector3 f, Vector3 m, string LcName, bool local) :
            base(pos, f, m, LcName, local) { }

        public PointLoad(int idx, Point3 pos, Vector3 f, Vector3 m, string LcName, bool local) :
            base(idx, pos, f, m, LcName, local) { }

        /// parameterized constructor used by serialization conventions
        protected PointLoad
        (
            SerializationInfo info,
            StreamingContext context
        )
        : base(info, context) { }


        public override Color CharColor => IniConfigData.IniConfig.LoadPointForce;

        public Color MomentColor => IniConfigData.IniConfig.LoadPointMoment;



        public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg) {
            v.VisitPointLoad(this, factor, arg);
        }

        /// <summary>
        /// The location is written as the node number when indexSet is true, otherwise as the
        /// position converted to the base length unit.
        /// </summary>
        public override string ToString() {
            UnitsConversionFactory f = UnitsConversionFactory.Conv();
            string s = base.ToString();
            if(indexSet) {
                s += "Point-load:" + node_ind + ";";
            }
            else {
                UnitConversion unit = f.base_length;
                s += "Point-load:(" + unit.toUnit(position) + ")" + unit.unitB + ";";
            }

            UnitConversion cpfconv = f.PointLoad();
            UnitConversion cpmconv = f.PointMoment();
            s += "F(" + cpfconv.toUnit(this.force) + ")" + cpfconv.unitB + ";";
            s += "M(" + cpmconv.toUnit(this.moment) + ")" + cpmconv.unitB + ";";

            if(this.local == true) s += "local";
            else s += "global";

            return s;
        }

        /// <summary>
        /// Builds one native LoadPoint from force and moment, oriented by the local flag, and hands
        /// its ownership to the native node.
        /// </summary>
        public void addTo(Quadaria.Models.Model model, LoadCaseActivation lcActivation, feb.Model fe_model) {
            feb.Load.loadOrientation ori = feb.Load.loadOrientation.global;
            if (local) ori = feb.Load.loadOrientation.local;
            var load = new LoadPoint(
                    new Vec3d(force.X, force.Y, force.Z),
                    new Vec3d(moment.X, moment.Y, moment.Z),
                    ori)
            { swigCMemOwn = false };
            // The index and factor vectors come from the model's own lcActivation, not from the
            // lcActivation parameter.
            var indsFacs = model.lcActivation.ContributionIndexesFactors(LcName);
            // node_ind must name an existing node of the feb model.
            model.febmodel.node(node_ind).add(load, indsFacs.Item1, indsFacs.Item2);
        }
    } //class PointLoad
}
