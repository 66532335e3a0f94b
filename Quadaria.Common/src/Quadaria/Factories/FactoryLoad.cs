using System;
using System.Collections.Generic;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Beam;

namespace Quadaria.Factories
{
    /// <summary>
    /// Stateless factory; every member builds a new load or option object from its arguments and
    /// keeps nothing between calls, so one instance can be shared.
    /// </summary>
    public class FactoryLoad
    {
        /// <summary>
        /// Creates a concentrated load acting on a beam.
        /// </summary>
        /// <param name="position">position of the concentrated load with value between 0 and 1</param>
        /// <param name="force">force vector applied</param>
        /// <param name="loadOrientation">coordinate system associated to the load</param>
        /// <param name="lcName">load case name</param>
        /// <param name="beamIds">beam ids</param>
        /// <param name="beamGuids">beam guids</param>
        /// <returns>concentrated load for beam</returns>
        public virtual Quadaria.Loads.Beam.ConcentratedForce ConcentratedForceLoad(double position, Vector3 force,
          LoadOrientation loadOrientation = LoadOrientation.global, string lcName = "LC0",
          List<string> beamIds = null,
          List<Guid> beamGuids = null
        )
        {
            // A null id list becomes a list holding one empty string, not an empty list, so the
            // load always carries exactly one id entry; an empty id list is passed on unchanged.
            beamIds = beamIds ?? new List<string>() { string.Empty };
            // Guids default to an empty list, so the load starts with no guid references unless
            // the caller supplies them.
            beamGuids = beamGuids ?? new List<Guid>();

            // The load case defaults to "LC0", so loads created without a name all land in the
            // same case.
            return new ConcentratedForce(beamIds, beamGuids, lcName, position, force, loadOrientation);
        }

        /// <summary>
        /// Creates a concentrated moment acting on a beam.
        /// </summary>
        /// <param name="position">position of the concentrated momentum with value between 0 and 1</param>
        /// <param name="moment">moment vector applied</param>
        /// <param name="loadOrientation">coordinate system associated to the load</param>
        /// <param name="lcName">load case name</param>
        /// <param name="beamIds">beam ids</param>
        /// <param name="beamGuids">beam guids</param>
        /// <returns>concentrated load for beam</returns>
        public virtual Quadaria.Loads.Beam.ConcentratedMoment ConcentratedMomentLoad(
          double position, Vector3 moment,
          LoadOrientation loadOrientation = LoadOrientation.global, string lcName = "LC0",
          List<string> beamIds = null,
          List<Guid> beamGuids = null
        )
        {
            // Same defaulting as the concentrated force: one empty-string id when none are given,
            // and no guids.
            beamIds = beamIds ?? new List<string>() { string.Empty };
            beamGuids = beamGuids ?? new List<Guid>();

            return new ConcentratedMoment(beamIds, beamGuids, lcName, position, moment, loadOrientation);
        }

        /// <summary>
        /// Creates a load acting over a beam.
        /// </summary>
        /// <param name="direction">load direction</param>
        /// <param name="value">load intensity</param>
        /// <param name="start">load applied starting in this value. Value must be greater than zero </param>
        /// <param name="end">load applied ending this valued. Value must be lower than 1</param>
        /// <param name="loadOrientation">coordinate system associated to the load</param>
        /// <param name="lcName">load case name</param>
        /// <param name="beamId">beam id</param>
        /// <returns>distributed load over beam</returns>
        public virtual DistributedForce ConstantForceLoad(Vector3 direction,
          double value,
          double start = 0.0,
          double end = 1.0,
          LoadOrientation loadOrientation = LoadOrientation.global,
          string lcName = "LC0",
          string beamId = ""
        )
        {
            // Only one beam id is taken, and an empty string is kept as given; the guid list is
            // always empty here.
            var ids = new List<string>() { beamId };
            var guids = new List<Guid>();
            // Two stations with equal values give a constant load over [start, end]; for example
            // start 0.2, end 0.8 and value 5 give positions {0.2, 0.8} and values {5, 5}. The
            // order start, end must be kept because positions and values pair up by index.
            var positions = new List<double>() { start, end };
            var vals = new List<double>() { value, value };

            return new DistributedForce(ids, guids, lcName, loadOrientation, direction, positions, vals);
        }

        /// <summary>
        /// Constant distributed moment for the length of a beam
        /// </summary>
        /// <param name="direction">load direction</param>
        /// <param name="value">load intensity</param>
        /// <param name="start">load applied starting in this value. Value must be greater than zero </param>
        /// <param name="end">load applied ending this valued. Value must be lower than 1</param>
        /// <param name="loadOrientation">coordinate system associated to the load</param>
        /// <param name="lcName">load case name</param>
        /// <param name="beamIds">beam ids</param>
        /// <param name="beamGuids">beam guids</param>
        /// <returns>distributed load over beam</returns>
        public virtual Quadaria.Loads.Beam.DistributedMoment ConstantMomentLoad(Vector3 direction,
          double value,
          double start = 0.0,
          double end = 1.0,
          LoadOrientation loadOrientation = LoadOrientation.global,
          string lcName = "LC0",
          List<string> beamIds = null,
          List<Guid> beamGuids = null
        )
        {
            // Null ids become one empty-string entry, as in the other beam loads.
            beamIds = beamIds ?? new List<string>() { string.Empty };
            beamGuids = beamGuids ?? new List<Guid>();
            // The two stations pair with two equal values, so the moment is constant between start
            // and end.
            var positions = new List<double>() { start, end };
            var vals = new List<double>() { value, value };

            return new DistributedMoment(beamIds, beamGuids, lcName, loadOrientation, direction, positions, vals);
        }

        /// <summary>
        /// Creates a gravity load.
        /// </summary>
        /// <param name="force">force vector</param>
        /// <param name="lcName">load case name</param>
        /// <returns>gravity load</returns>
        public virtual GravityLoad GravityLoad(
          Vector3 force,
          string lcName = "LC0")
        {
            return new GravityLoad(force, lcName);
        }

        /// <summary>
        /// Creates a temperature load for shell elements.
        /// </summary>
        /// <param name="elemId">element id</param>
        /// <param name="incT">Temperature increase</param>
        /// <param name="kappa0">Curvature induced by the temperature load</param>
        /// <param name="LcName">Load case name</param>
        /// <returns>temperature load for shell</returns>
        public virtual TemperatureLoad TemperatureLoad(string elemId, double incT, Vector3 kappa0, string LcName = "LC0")
        {
            return new TemperatureLoad(elemId, incT, kappa0, LcName);
        }

        /// <summary>
        /// Creates a strain load for shell elements.
        /// </summary>
        /// <param name="elemId">element id</param>
        /// <param name="eps0">strain vector at the midplane of the element</param>
        /// <param name="kappa0">curvatura of the midplane of the element</param>
        /// <param name="LcName">load case name</param>
        /// <returns>strain load for shell</returns>
        public virtual StrainLoad StrainLoad(string elemId, Vector3 eps0, Vector3 kappa0, string LcName = "LC0")
        {
            return new StrainLoad(elemId, eps0, kappa0, LcName);
        }
        /// <summary>
        /// Mesh Loads
        /// </summary>
        /// <param name="loadVecs">Vector applied to the mesh</param>
        /// <param name="mesh">mesh for load application</param>
        /// <param name="ori">Define the orientation of the mesh</param>
        /// <param name="generatePointLoads">generate point loads</param>
        /// <param name="generateLineLoads">generate line loads</param>
        /// <param name="loadPoints">points for load application</param>
        /// <param name="elemIDs">element ids</param>
        /// <param name="meshUnitLoadsCache">cache of mesh unit loads</param>
        /// <param name="lineLoadsPerElement">number of line loads per element</param>
        /// <param name="minLineLoadLength">minimum length of line loads</param>
        /// <param name="lcName">load case name</param>
        /// <returns>mesh load</returns>
        public virtual MeshLoad MeshLoad(
          List<Vector3> loadVecs,
          Mesh3 mesh,
          LoadOrientation ori = LoadOrientation.global,
          bool generatePointLoads = true,
          bool generateLineLoads = true,
          List<Point3> loadPoints = null,
          List<string> elemIDs = null,
          Dictionary<MeshUnitLoad, MeshUnitLoad> meshUnitLoadsCache = null,
          int lineLoadsPerElement = 1,
          double minLineLoadLength = 1.0,
          string lcName = "LC0")
        {

            // Null point and element filters become empty lists so InitUnitLoads always receives a
            // list.
            loadPoints = loadPoints ?? new List<Point3>();
            elemIDs = elemIDs ?? new List<string>();

            // The load is built first and then filled by InitUnitLoads, so the returned object
            // already holds its unit loads.
            var oldMeshLoad = new MeshLoad(loadVecs, lineLoadsPerElement, minLineLoadLength, lcName);
            // Without a supplied cache a fresh dictionary is made for this call only, so nothing
            // is shared with other calls.
            meshUnitLoadsCache = meshUnitLoadsCache ?? new Dictionary<MeshUnitLoad, MeshUnitLoad>();

            // The flag list is positional: index 0 switches point loads and index 1 switches line
            // loads, so the order must stay as written. The guid list passed here is always empty.
            oldMeshLoad.InitUnitLoads(mesh, ori,
              new List<bool> { generatePointLoads, generateLineLoads },
              loadPoints, elemIDs, new List<Guid>(),
              meshUnitLoadsCache);
            return oldMeshLoad;
        }

        /// <summary>
        /// Creates a PointLoad for a node given its position on the model.
        /// </summary>
        /// <param name="pos">position on the model for load application</param>
        /// <param name="force">load applied</param>
        /// <param name="moment">momentum applied</param>
        /// <param name="LcName">load case name</param>
        /// <param name="local">flag to indicate if force and moment vectors are given in local reference system</param>
        /// <returns>point load for node</returns>
        public virtual PointLoad PointLoad(
          Point3 pos,
          Vector3 force,
          Vector3 moment = new Vector3(),
          string LcName = "LC0",
          bool local = false)
        {
            // The moment defaults to the zero vector, so a call without one applies force only.
            return new PointLoad(pos, force, moment, LcName, local);
        }

        /// <summary>
        /// Create a point load for node.
        /// </summary>
        /// <param name="ind">node index</param>
        /// <param name="force">force vector</param>
        /// <param name="moment">moment vector</param>
        /// <param name="LcName">load case name</param>
        /// <param name="local">flag to indicate if force and moment vectors are given in local reference system</param>
        /// <returns>point load for node</returns>
        public virtual PointLoad PointLoad(
          int ind,
          Vector3 force,
          Vector3 moment = new Vector3(),
          string LcName = "LC0",
          bool local = false)
        {
            // Here the node is found by its index in the model rather than by position; the moment
            // default is the same.
            return new PointLoad(ind, force, moment, LcName, local);
        }

        /// <summary>
        /// Create a point mass at position.
        /// </summary>
        /// <param name="pos">position of the mass</param>
        /// <param name="m">mass</param>
        /// <param name="rho">density</param>
        /// <returns>point mass</returns>
        public virtual PointMass PointMass(
          Point3 pos,
          double m,
          double rho)
        {
            return new PointMass(pos, m, rho);
        }

        /// <summary>
        /// Create point mass at Node.
        /// </summary>
        /// <param name="ind">index of node in model</param>
        /// <param name="m">mass</param>
        /// <param name="rho">density</param>
        /// <returns>point mass</returns>
        public virtual PointMass PointMass(
          int ind,
          double m,
          double rho)
        {
            return new PointMass(ind, m, rho);
        }
        /// <summary>
        /// Creates a distributed load acting over a beam.
        /// </summary>
        /// <param name="direction"> load direction</param>
        /// <param name="values">load intensity based on beam location</param>
        /// <param name="positions">list of location given values</param>
        /// <param name="loadOrientation">coordinate orientation for loading</param>
        /// <param name="lcName">load case for single load</param>
        /// <param name="beamIds">beam ids</param>
        /// <param name="beamGuids">beam guids</param>
        /// <returns>Distributed load over beam</returns>
        public virtual Quadaria.Loads.Beam.DistributedForce DistributedForceLoad(
          Vector3 direction,
          List<double> values,
          List<double> positions,
          LoadOrientation loadOrientation = LoadOrientation.global,
          string lcName = "LC0",
          List<string> beamIds = null,
          List<Guid> beamGuids = null)
        {
            // Positions and values are passed through unchecked and pair by index, so both lists
            // should have the same length.
            beamIds = beamIds ?? new List<string>() { string.Empty };
            beamGuids = beamGuids ?? new List<Guid>();

            return new DistributedForce(beamIds, beamGuids, lcName, loadOrientation, direction, positions, values);
        }

        /// <summary>
        /// Create distributed moment for a segment of a beam
        /// </summary>
        /// <param name="direction">load direction</param>
        /// <param name="values">load intensity based on beam location</param>
        /// <param name="positions">list of location given values</param>
        /// <param name="loadOrientation">coordinate orientation for loading</param>
        /// <param name="lcName">load case name</param>
        /// <param name="beamIds">beam ids</param>
        /// <param name="beamGuids">beam guids</param>
        /// <returns>Distributed load over beam</returns>
        public virtual Quadaria.Loads.Beam.DistributedMoment DistributedMomentLoad(
          Vector3 direction,
          List<double> values,
          List<double> positions,
          LoadOrientation loadOrientation = LoadOrientation.global,
          string lcName = "LC0",
          List<string> beamIds = null,
          List<Guid> beamGuids = null)
        {
            // Same pass-through as DistributedForceLoad: positions pair with values by index, and
            // null ids become one empty-string entry.
            beamIds = beamIds ?? new List<string>() { string.Empty };
            beamGuids = beamGuids ?? new List<Guid>();

            return new DistributedMoment(beamIds, beamGuids, lcName, loadOrientation, direction, positions, values);
        }
        /// <summary>
        /// Creates a rotational gap (loose joint) load for specified position over a beam.
        /// </summary>
        /// <param name="position">position of the gap with value between 0 and 1</param>
        /// <param name="gap">rotational gap values</param>
        /// <param name="loadOrientation">coordinate system associated to the load</param>
        /// <param name="lcName">load case name</param>
        /// <param name="beamIds">beam ids</param>
        /// <param name="beamGuids">beam guids</param>
        /// <returns>rotational gap for beam</returns>
        public virtual Quadaria.Loads.Beam.RotationalGap RotationalGapLoad(double position, Vector3 gap,
          LoadOrientation loadOrientation = LoadOrientation.global, string lcName = "LC0",
          List<string> beamIds = null,
          List<Guid> beamGuids = null)
        {
            // Null ids become one empty-string entry and null guids an empty list, as in the other
            // beam loads.
            beamIds = beamIds ?? new List<string>() { string.Empty };
            beamGuids = beamGuids ?? new List<Guid>();

            return new RotationalGap(beamIds, beamGuids, lcName, position, gap, loadOrientation);
        }
        /// <summary>
        /// Creates a displacement gap (loose joint) load for specified position over a beam.
        /// </summary>
        /// <param name="position">position of the gap with value between 0 and 1</param>
        /// <param name="gap">translational gap values</param>
        /// <param name="loadOrientation">coordinate system associated to the load</param>
        /// <param name="lcName">load case name</param>
        /// <param name="beamIds">beam ids</param>
        /// <param name="beamGuids">beam guids</param>
        /// <returns>translational gap for beam</returns>
        public virtual Quadaria.Loads.Beam.TranslationalGap TranslationalGapLoad(double position, Vector3 gap,
          LoadOrientation loadOrientation = LoadOrientation.global, string lcName = "LC0",
          List<string> beamIds = null,
          List<Guid> beamGuids = null)
        {
            // Same defaulting of ids and guids as the rotational gap.
            beamIds = beamIds ?? new List<string>() { string.Empty };
            beamGuids = beamGuids ?? new List<Guid>();

            return new TranslationalGap(beamIds, beamGuids, lcName, position, gap, loadOrientation);
        }

        /// <summary>
        /// Creates a trapezoidal load acting over a beam.
        /// </summary>
        /// <param name="direction">load direction</param>
        /// <param name="t0">edge of trapezoid 0</param>
        /// <param name="t1">edge of trapezoid 1</param>
        /// <param name="t2">edge of trapezoid 2</param>
        /// <param name="t3">edge of trapezoid 3</param>
        /// <param name="loadValue">load intensity</param>
        /// <param name="loadOrientation">coordinate system associated to the load</param>
        /// <param name="lcName">load case name</param>
        /// <param name="beamIds">beam ids</param>
        /// <param name="beamGuids">beam guids</param>
        /// <returns>distributed load over beam</returns>
        public virtual Quadaria.Loads.Beam.DistributedForce TrapezoidalForceLoad(Vector3 direction,
            double t0, double t1, double t2, double t3,
            double loadValue,
            LoadOrientation loadOrientation = LoadOrientation.global,
            string lcName = "LC0",
            List<string> beamIds = null,
            List<Guid> beamGuids = null
        )
        {
            beamIds = beamIds ?? new List<string> { string.Empty };
            beamGuids = beamGuids ?? new List<Guid>();

            // The four stations bound a trapezoid whose load is zero at t0 and t3 and full between
            // t1 and t2. For example t = {0, 0.2, 0.8, 1} with value 10 ramps from 0 to 10 over
            // the first 0.2 and back to 0 over the last 0.2.
            var positions = new List<double>() { t0, t1, t2, t3 };
            var vals = new List<double>() { 0, loadValue, loadValue, 0 };

            return new DistributedForce(beamIds, beamGuids, lcName, loadOrientation, direction, positions, vals);
        }
        /// <summary>
        /// Creates a trapezoidal moment load acting over a beam.
        /// </summary>
        /// <param name="direction">load direction</param>
        /// <param name="t0">edge of trapezoid 0</param>
        /// <param name="t1">edge of trapezoid 1</param>
        /// <param name="t2">edge of trapezoid 2</param>
        /// <param name="t3">edge of trapezoid 3</param>
        /// <param name="loadValue">load intensity</param>
        /// <param name="loadOrientation">coordinate system associated to the load</param>
        /// <param name="lcName">load case name</param>
        /// <param name="beamIds">beam ids</param>
        /// <param name="beamGuids">beam guids</param>
        /// <returns>distributed load over beam</returns>

        public virtual Quadaria.Loads.Beam.DistributedMoment TrapezoidalMomentLoad(Vector3 direction,
            double t0, double t1, double t2, double t3,
            double loadValue,
            LoadOrientation loadOrientation = LoadOrientation.global,
            string lcName = "LC0",
            List<string> beamIds = null,
            List<Guid> beamGuids = null
        )
        {
            beamIds = beamIds ?? new List<string>() { string.Empty };
            beamGuids = beamGuids ?? new List<Guid>();

            // Same trapezoid layout as the force version: the outer stations carry 0 and the inner
            // two carry loadValue.
            var positions = new List<double>() { t0, t1, t2, t3 };
            var vals = new List<double>() { 0, loadValue, loadValue, 0 };

            return new DistributedMoment(
              beamIds,
              beamGuids,
              lcName, loadOrientation,
              direction,
              positions, vals);
        }

        /// <summary>
        /// Creates a load case combination given a list of rules.
        /// </summary>
        /// <param name="rules">load rules as strings</param>
        /// <returns>combinatin of load cases</returns>
        public virtual BuilderLoadCaseCombination LoadCaseCombination(List<string> rules)
        {
            return new BuilderLoadCaseCombination(rules);
        }

        /// <summary>
        /// Load case options
        /// </summary>
        /// <param name="loadCaseCombinationName">load case</param>
        /// <param name="initialNII">Use true in order to initially imperfections(NII / GMNIA) </param>
        /// <returns>solver parameter for displacement solver</returns>
        public virtual BuilderLoadCaseOptions LoadCaseOptions(string loadCaseCombinationName,
          bool initialNII)
        {
            return new BuilderLoadCaseOptions(loadCaseCombinationName, initialNII);
        }

        /// <summary>
        /// Load case options
        /// </summary>
        /// <param name="loadCaseCombinationName">load case</param>
        /// <param name="initialNII">use true in order to initially imperfections(NII / GMNIA) </param>
        /// <param name="combiNII">Use true to combine second order and linear memberforces(presently not available) </param>
        /// <param name="noTenNii">Use true to zero all tension forces during solving the GMNIA </param>
        /// <param name="tolerance">precision for displacement solution convergence</param>
        /// <param name="maxIter">total number of iterations of displacement solution algorithm</param>
        /// <returns>solver parameter for displacement solver</returns>
        public virtual BuilderLoadCaseOptions LoadCaseOptions(string loadCaseCombinationName,
          bool initialNII, bool combiNII, bool noTenNii, double tolerance, int maxIter)
        {
            // This overload always passes false for noComNIIMem; use the seven-argument overload
            // to set it.
            return new BuilderLoadCaseOptions(loadCaseCombinationName, initialNII, combiNII, noTenNii, false, tolerance, maxIter);
        }

        /// <summary>
        /// Load case options
        /// </summary>
        /// <param name="loadCaseCombinationName">load case</param>
        /// <param name="initialNII">use true in order to initially imperfections(NII / GMNIA) </param>
        /// <param name="combiNII">Use true to combine second order and linear memberforces(presently not available) </param>
        /// <param name="noTenNii">Use true to zero all tension forces during solving the GMNIA </param>
        /// <param name="noComNIIMem">Not available</param>
        /// <param name="tolerance">precision for displacement solution convergence</param>
        /// <param name="maxIter">total number of iterations of displacement solution algorithm</param>
        /// <returns>solver parameter for displacement solver</returns>
        public virtual BuilderLoadCaseOptions LoadCaseOptions(string loadCaseCombinationName,
            bool initialNII, bool combiNII, bool noTenNii, bool noComNIIMem, double tolerance, int maxIter)
        {
            return new BuilderLoadCaseOptions(loadCaseCombinationName, initialNII, combiNII, noTenNii, noComNIIMem, tolerance, maxIter);
        }
    }
}
