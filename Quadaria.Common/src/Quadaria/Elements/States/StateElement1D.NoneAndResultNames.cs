/*
 * StateElement1DNone stands in as an IStateElement1D with exactly one state: a fixed point on the
 * straight element's axis, shifted by its global eccentricity, together with the element's local
 * axes, both computed once in the constructor. Every displacement query returns that same point
 * and frame unchanged. Every result query returns an empty list, a zero vector or zero, with the
 * selection output set to an empty list or 0. StateElement1DResults pairs result names with
 * Element1DOption values and resolves a name with a hash set check followed by a search of the
 * list.
 */
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Elements.States
{
    public class StateElement1DNone : IStateElement1D
    {
        /// <summary>
        /// Computed once and never changed, so Position and every displaced query return the same
        /// point.
        /// </summary>
        readonly Point3 _position;
        /// <summary>
        /// Indices 0, 1 and 2 become the three axes of each CoordinateSystem3 built below.
        /// </summary>
        readonly Vector3[] _coordinateSystem;

        public StateElement1DNone(Model model, ModelElementStraightLine element, double position, bool isCurveReparametrized, bool maximize)
        {
            // The axis point at the parameter position, with isCurveReparametrized passed along,
            // is shifted by ecce_glo so the state sits on the eccentric axis rather than the
            // reference axis.
            _position = element.pointOnAxis(model.nodes, position, isCurveReparametrized) +
                element.ecce_glo;
            _coordinateSystem = element.localCoSys(model.nodes);
        }

        /// <summary>
        /// Fixed at 1, matching the single frame that DisplacedCoordinateSystems returns.
        /// </summary>
        public int NumberOfStates { get => 1; }
        public Point3 Position { get => _position; }
        public Point3 DisplacedPosition(out Vector3 displacement, double scalingFactor = 1, feb.Vec3dProjector projector = null)
        {
            // Displacement is a zero vector and scalingFactor and projector have no effect, so the
            // displaced position equals Position.
            displacement = new Vector3();
            return _position;
        }
        public CoordinateSystem3 DisplacedCoordinateSystem(bool local, double scalingFactor = 1, feb.Vec3dProjector projector = null)
        {
            // The local flag is not read, so local and global requests get the same frame.
            return new CoordinateSystem3(_position, _coordinateSystem[0], _coordinateSystem[1], _coordinateSystem[2]);
        }
        public IEnumerable<CoordinateSystem3> DisplacedCoordinateSystems(bool local, double scalingFactor = 1, feb.Vec3dProjector projector = null)
        {
            // A new one-element list on each call, holding the same frame as
            // DisplacedCoordinateSystem.
            return new List<CoordinateSystem3>() { new CoordinateSystem3(_position, _coordinateSystem[0], _coordinateSystem[1], _coordinateSystem[2]) }; ;
        }

        public IEnumerable<feb.CroSecStrain> Strain(double EA, double EIyy, double EIzz, double EIyz, out List<int> selectionInds)
        {
            // Selection indices and results are both empty, so code pairing them by index finds
            // nothing to pair.
            selectionInds = new List<int>();
            return new List<feb.CroSecStrain>();
        }
        public List<double> UtilizationStressWise(out List<int> selectionInds)
        {
            selectionInds = new List<int>();
            return new List<double>();
        }
        public List<double> NormalStress(out List<int> selectionInds)
        {
            selectionInds = new List<int>();
            return new List<double>();
        }
        public IEnumerable<double> GetResult(Element1DOption option, out List<int> selectionInds)
        {
            selectionInds = new List<int>();
            return new List<double>();
        }
        public Vector3 GetResultVec(Element1DOption option, out int selectionInd)
        {
            selectionInd = 0;
            return Vector3.Zero;
        }
        public Vector3 GetForce(out int selectionInd)
        {
            selectionInd = 0;
            return Vector3.Zero;
        }
        public Vector3 GetMoment(out int selectionInd)
        {
            selectionInd = 0;
            return Vector3.Zero;
        }
        public Vector3 GetTranslation(out int selectionInd)
        {
            selectionInd = 0;
            return Vector3.Zero;
        }
        public Vector3 GetRotation(out int selectionInd)
        {
            selectionInd = 0;
            return Vector3.Zero;
        }
        public Vector3 GetMomentAtBasePoint(Vector3 eccentricity, out int selectionInd)
        {
            selectionInd = 0;
            return Vector3.Zero;
        }
        public double GetResultantTranslationalDisplacements(out int selectionInd, feb.Vec3dProjector projector = null)
        {
            selectionInd = 0;
            return 0;
        }
    }
public class StateElement1DResults
    {
        /// <summary>
        /// List order sets the order in which resultNames yields names; the names are unique, which
        /// keeps namesSet and the First lookup in agreement.
        /// </summary>
        public static List<Tuple<string, Element1DOption>> resultNameOptions = new List<Tuple<string, Element1DOption>>()
        {
            new Tuple<string, Element1DOption> ("Nx", Element1DOption.Nx),
            new Tuple<string, Element1DOption> ("Vy", Element1DOption.Vy),
            new Tuple<string, Element1DOption> ("Vz", Element1DOption.Vz),
            new Tuple<string, Element1DOption> ("RF", Element1DOption.RF),
            new Tuple<string, Element1DOption> ("Mt", Element1DOption.Mt),
            new Tuple<string, Element1DOption> ("My", Element1DOption.My),
            new Tuple<string, Element1DOption> ("Mz", Element1DOption.Mz),
            new Tuple<string, Element1DOption> ("RM", Element1DOption.RM),
            new Tuple<string, Element1DOption> ("TransX", Element1DOption.TransX),
            new Tuple<string, Element1DOption> ("TransY", Element1DOption.TransY),
            new Tuple<string, Element1DOption> ("TransZ", Element1DOption.TransZ),
            new Tuple<string, Element1DOption> ("Trans", Element1DOption.Trans),
            new Tuple<string, Element1DOption> ("RotX", Element1DOption.RotX),
            new Tuple<string, Element1DOption> ("RotY", Element1DOption.RotY),
            new Tuple<string, Element1DOption> ("RotZ", Element1DOption.RotZ),
            new Tuple<string, Element1DOption> ("Rot", Element1DOption.Rot),
            new Tuple<string, Element1DOption> ("SigXX", Element1DOption.SigXX),
            new Tuple<string, Element1DOption> ("Util", Element1DOption.Util),
            new Tuple<string, Element1DOption> ("None", Element1DOption.None)
        };
        /// <summary>
        /// Must stay below resultNameOptions: static field initializers run in textual order, so
        /// moving it above would read a null list when the type is initialized.
        /// </summary>
        static HashSet<string> namesSet = new HashSet<string>(resultNameOptions.Select(i => i.Item1));
        public static IEnumerable<string> resultNames()
        {
            return resultNameOptions.Select(i => i.Item1);
        }
        /// <summary>
        /// The lookup is exact and case-sensitive: "My" passes the set check, First returns its
        /// tuple, and option becomes My with true; "my" or null fails the set check and gives None
        /// with false.
        /// </summary>
        public static bool TryFindResultOption(string resultName, out Element1DOption option)
        {
            if (namesSet.Contains(resultName))
            {
                var result = resultNameOptions.First(i => i.Item1 == resultName);
                option = result.Item2;
                return true;
            }
            // The name "None" also maps to Element1DOption.None, so callers must use the bool, not
            // the option, to tell a miss from a match.
            option = Element1DOption.None;
            return false;
        }
    }
}
