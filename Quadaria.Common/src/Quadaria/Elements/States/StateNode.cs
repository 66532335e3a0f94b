/*
 * Gathers the feb node states of one model node over several load cases and answers displacement
 * and rotation queries. OptimumItem.Optimized picks the optimum among those states according to
 * the minimize and maximize flags. The constructor fills _nodeStates once; each getter then maps
 * every state to a value, lets Optimized choose, and reports the chosen position through
 * selectionInd or selectionInds. StateNodeNone implements the same interface for nodes without
 * results: it returns the undisplaced position and zero, empty or unchanged values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Nodes;
using QuadariaUtils=Quadaria.Utilities;

namespace Quadaria.Elements.States
{
    public class StateNode : IStateNode
    {
        public const double Tolerance = 1.0e-10;

        private readonly bool _minimize;
        private readonly bool _maximize;

        private readonly Node _node;
        /// <summary>
        /// One state per usable load case, in loadCases order; never empty once construction
        /// finishes.
        /// </summary>
        private readonly List<feb.NodeState> _nodeStates = new List<feb.NodeState>();

        internal StateNode(Node node, Model model, IEnumerable<Loads.Combination.LoadCase> loadCases, bool minimize, bool maximize)
        {
            _minimize = minimize;
            _maximize = maximize;
            _node = node;

            // Checked before the loop, so a model with zero load cases throws even when loadCases
            // is empty.
            if (model.lcActivation.NumberOfLoadCases == 0)
            {
                throw new ArgumentException("Cannot select a load case because there are none", nameof(model));
            }

            var numberOfStates = model.febmodel.states_collection().size();
            foreach (Loads.Combination.LoadCase loadCase in loadCases)
            {
                var febLoadCaseInd = model.lcActivation.FebLoadCaseInd(loadCase);
                // Skips load cases whose feb index is at or past the number of stored states.
                // Selection indices then count only the kept states and can differ from positions
                // in loadCases.
                if (febLoadCaseInd >= numberOfStates) continue;
                _nodeStates.Add(model.febmodel.state(febLoadCaseInd).nodeState(node.ind));
            }

            // Falls back to a default NodeState(6,6) when nothing was kept, so the getters always
            // have one entry to select from.
            if (!_nodeStates.Any()) _nodeStates.Add(new feb.NodeState(6,6));
        }

        public Vector3 GetTranslation(out int selectionInd, double scalingFactor = 1, feb.Vec3dProjector projector = null)
        {
            // Without a projector, each scaled global translation is converted to Vector3 and
            // Optimized chooses among those vectors; with one, the projected vectors are used
            // instead.
            if (projector == null)
                return QuadariaUtils.OptimumItem.Optimized(
                    _nodeStates.Select(i => QuadariaUtils.ToSynoRo.Convert(i.disp_trans_global(scalingFactor))),
                    _minimize, _maximize, out selectionInd);
            return QuadariaUtils.OptimumItem.Optimized(
                _nodeStates.Select(i => QuadariaUtils.ToSynoRo.Convert(projector.dir(i.disp_trans_global(scalingFactor)))),
                _minimize, _maximize, out selectionInd);
        }

        public Vector3 GetRotation(out int selectionInd)
        {
            return QuadariaUtils.OptimumItem.Optimized(
                _nodeStates.Select(i => QuadariaUtils.ToSynoRo.Convert(i.disp_rotat_global())),
                _minimize, _maximize, out selectionInd);
        }
        
        /// <summary>
        /// Ranks states by squared translation length, which orders them like the length without a
        /// square root (lengths 3 and 5 give 9 and 25). It returns the scaled vector of the first
        /// selected state. Ranking uses the unscaled vectors, and a given projector applies both to
        /// ranking and to the result.
        /// </summary>
        private Vector3 GetTranslationFromResultant(out int selectionInd, double scalingFactor = 1, feb.Vec3dProjector projector = null)
        {
            if (projector == null)
            {
                QuadariaUtils.OptimumItem.Optimized(
                    _nodeStates.Select(i => i.disp_trans_global().squaredLength()), _minimize, _maximize, out List<int> indSel);
                selectionInd = indSel[0];
                return QuadariaUtils.ToSynoRo.Convert(_nodeStates[selectionInd].disp_trans_global(scalingFactor));
            }
            QuadariaUtils.OptimumItem.Optimized(
                _nodeStates.Select(i => projector.dir(i.disp_trans_global()).squaredLength()), _minimize, _maximize,
                out List<int> indSel2);
            selectionInd = indSel2[0];
            return QuadariaUtils.ToSynoRo.Convert(projector.dir(_nodeStates[selectionInd].disp_trans_global(scalingFactor)));
        }

        /// <summary>
        /// Selects by running Optimized on the vectors, while DisplacedDisplayPosition selects by
        /// magnitude, so the two may pick different load cases.
        /// </summary>
        public Point3 DisplacedPosition(out int selectionInd, out Vector3 displacement, double scalingFactor = 1, feb.Vec3dProjector projector = null)
        {
            displacement = GetTranslation(out selectionInd, scalingFactor, projector);
            return _node.pos + displacement;
        }

        public Point3 DisplacedDisplayPosition(out int selectionInd, out double resDisp, double scalingFactor = 1, feb.Vec3dProjector projector = null)
        {
            var disp = GetTranslationFromResultant(out selectionInd, scalingFactor, projector);
            // resDisp is the length of the scaled displacement, e.g. 5 for (3, 4, 0).
            resDisp = disp.Length;
            return _node.pos + disp;
        }

        /// <summary>
        /// Rotates dir by each state's scaled rotation and optimizes over the rotated vectors.
        /// </summary>
        public Vector3 RotatedVector(Vector3 dir, out int selectionInd, double scalingFactor = 1)
        {
            return QuadariaUtils.OptimumItem.Optimized(
                _nodeStates.Select(i => QuadariaUtils.ToSynoRo.Convert(i.rotation(scalingFactor)
                    .rotatedVector(QuadariaUtils.ToFeb.ConvertToFebVec3d(dir)))),
                _minimize, _maximize, out selectionInd);
        }

        public IEnumerable<double> GetResult(
            StateNodeOption resultType, out List<int> selectionInds)
        {
            // Trans and Rot use the vector length, and the other options take one global
            // component. The projection is lazy and runs inside Optimized.
            IEnumerable<double> resList;
            switch (resultType)
            {
                case StateNodeOption.TransX:
                    resList=_nodeStates.Select(i => i.disp_trans_global().x());
                    break;
                case StateNodeOption.TransY:
                    resList= _nodeStates.Select(i => i.disp_trans_global().y());
                    break;
                case StateNodeOption.TransZ:
                    resList=_nodeStates.Select(i => i.disp_trans_global().z());
                    break;
                case StateNodeOption.Trans:
                    resList= _nodeStates.Select(i => i.disp_trans_global().Length());
                    break;
                case StateNodeOption.RotX:
                    resList=_nodeStates.Select(i => i.disp_rotat_global().x());
                    break;
                case StateNodeOption.RotY:
                    resList=_nodeStates.Select(i => i.disp_rotat_global().y());
                    break;
                case StateNodeOption.RotZ:
                    resList = _nodeStates.Select(i => i.disp_rotat_global().z());
                    break;
                case StateNodeOption.Rot:
                    resList= _nodeStates.Select(i => i.disp_rotat_global().Length());
                    break;
                default:
                    throw new InvalidEnumArgumentException("Invalid result option: " + resultType);
            }
            return QuadariaUtils.OptimumItem.Optimized(resList, _minimize, _maximize, out selectionInds);
        }
    }

    public class StateNodeNone : IStateNode
    {
        private readonly Point3 _position;

        public StateNodeNone(Node node)
        {
            _position = node.pos;

        }

        public Vector3 GetTranslation(out int selectionInd, double scalingFactor = 1, feb.Vec3dProjector projector = null)
        {
            // -1 means no state was selected.
            selectionInd = -1;
            return Vector3.Zero;
        }

        public Vector3 GetRotation(out int selectionInd)
        {
            selectionInd = -1;
            return Vector3.Zero;
        }

        public Point3 DisplacedPosition(out int selectionInd, out Vector3 displacement, double scalingFactor = 1, feb.Vec3dProjector projector = null)
        {
            selectionInd = -1;
            displacement = new Vector3();
            return _position;
        }

        public Point3 DisplacedDisplayPosition(out int selectionInd, out double resDisp, double scalingFactor = 1, feb.Vec3dProjector projector = null)
        {
            selectionInd = -1;
            resDisp = 0.0;
            return _position;
        }

        /// <summary>
        /// Returns dir unchanged because there is no rotation to apply.
        /// </summary>
        public Vector3 RotatedVector(Vector3 dir, out int selectionInd, double scalingFactor = 1)
        {
            selectionInd = -1;
            return dir;
        }

        public IEnumerable<double> GetResult(StateNodeOption resultType, out List<int> selectionInds)
        {
            // Returns empty lists, unlike StateElement2DNone.GetResults, which yields zeros.
            selectionInds = new List<int>();
            return new List<double>();
        }
    }

}
