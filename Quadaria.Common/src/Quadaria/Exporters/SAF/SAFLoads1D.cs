/*
 * Translates loads on one-dimensional members into SAF Excel load objects. Point forces and point
 * moments become point actions and point moments. Distributed forces and moments become curve
 * actions, one per direction component and one per segment that has length. The constructor reads
 * three unit factors once and takes, from the caller, a shared bag for output objects and a shared
 * set of exported mesh-load ids; every visit method only appends to that bag. Names are built from
 * a per-kind prefix and a per-instance counter. The SAF version passed in decides whether constant
 * segments are written as rectangular and which distributed-force branch is dispatched.
 */
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Models;
using Quadaria.Utilities;
using SAF.DataAccess.Models;
using SAF.DataAccess.Models.Enums;
using SAF.DataAccess.Models.Interfaces;
using SAF.DataAccess.Models.Loads;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnitsNet;

namespace Quadaria.Exporters.SAF
{
    /// <summary>
    /// Loads visitor class.
    /// </summary>
    public class SAFLoads1D
    {
        /// <summary>
        /// Multipliers from the model's internal units to kN/m, kNm and kN, read once in the
        /// constructor. The visit methods multiply raw values by one of them before wrapping the
        /// result in UnitsNet quantities built from kilonewton units.
        /// </summary>
        protected readonly double to_kN_m;
        protected readonly double to_kNm;
        protected readonly double to_kN;

        /// <summary>
        /// Name prefixes for the created objects, each followed by the next number from the
        /// matching counter; for example, the first distributed force of an instance becomes
        /// DistributedForce_1.
        /// </summary>
        internal const string PrefixDistributedForce = "DistributedForce_";
        internal const string PrefixDistributedMoment = "DistributedMoment_";

        internal const string PrefixConcentratedForce = "ConcentratedForce_";
        internal const string PrefixConcentratedMoment = "ConcentratedMoment_";

        /// <summary>
        /// Counters behind the generated names. They only advance through Interlocked.Increment, so
        /// concurrent visits on the same instance still get distinct numbers; each starts at zero
        /// and its first name uses 1.
        /// </summary>
        private int _distributedForceCount;
        private int _distributedMomentCount;
        private int _pointActionCount;
        private int _pointMomentCount;

        private readonly Quadaria.Models.Model _model;
        /// <summary>
        /// Absolute tolerance for treating two relative positions as one point or two ordinates as
        /// equal; for example, 0.5 and 0.5000004 count as the same position.
        /// </summary>
        readonly double _excelTolerance = 1e-6;
        /// <summary>
        /// Output collection owned by the caller and filled by every visit. ConcurrentBag keeps no
        /// order, so readers must not rely on insertion order.
        /// </summary>
        private readonly ConcurrentBag<IExcelModuleObject> _excelLoads;
        private readonly Version _version;
        private readonly SAFExporter _exporter;
        private readonly MessageLogger _logger;
        private readonly double _safTrapezoidLimitFactor = 0.01;
        private readonly HashSet<Guid> _exportedMeshLoads = new HashSet<Guid>();

        internal SAFLoads1D(SAFExporter exporter, MessageLogger logger, Version version, ConcurrentBag<IExcelModuleObject> excelLoads, HashSet<Guid> exportedMeshLoads)
        {
            _model = exporter.Model;
            _version = version;
            _exporter = exporter;
            _logger = logger;
            _excelLoads = excelLoads;
            // The caller's set replaces the empty set from the field initializer, so this instance
            // and the caller share the same ids.
            _exportedMeshLoads = exportedMeshLoads;

            // toUnit(1) converts a single internal unit, which gives the factor by which any model
            // value is multiplied; a model already working in kN would give 1.
            var conv = UnitsConversionFactory.Conv();
            var unitConversionCollection = conv.InOutConversion;
            to_kN_m = unitConversionCollection["kN/m"].toUnit(1);
            to_kNm = unitConversionCollection["kNm"].toUnit(1);
            to_kN = unitConversionCollection["kN"].toUnit(1);
        }

        /// <summary>
        /// Processes Point Load <paramref name="load"/>
        /// </summary>
        /// <param name="load">Quadaria <see cref="ConcentratedForce"/></param>
        public void VisitConcentratedForce(
          ConcentratedForce load,
          double factor,
          ModelElement element
        )
        {
            // The force vector is scaled by the load factor and the kN factor first, then split
            // into direction and value pairs, and one point action is written per pair.
            foreach (Tuple<ExcelActionDirection, double>? dirValLoad in SAFUtilities.ResolveForceDirections(load.Values * factor * to_kN, false))
            {
                // The position is relative and measured from the member start, so the model's
                // relative Position is passed unchanged; any orientation other than global maps to
                // the local system.
                var pointAction = new ExcelStructuralPointAction
                {
                    Name = string.Concat(PrefixConcentratedForce, Interlocked.Increment(ref _pointActionCount).ToString()),
                    Direction = dirValLoad.Item1,
                    ForceAction = ExcelPointForceAction.Force,
                    ReferenceMember = SAFUtilities.Element1DName(element),
                    Value = Force.FromKilonewtons(dirValLoad.Item2),
                    LoadCase = load.LcName,
                    CoordinateSystem = load.LoadOrientation == LoadOrientation.global ? ExcelCoordinateSystem.Global : ExcelCoordinateSystem.Local,
                    Origin = ExcelOrigin.FromStart,
                    CoordinateDefinition = ExcelCoordinateDefinition.Relative,
                    PositionX = load.Position,
                };
                _excelLoads.Add(pointAction);
            }
        }

        /// <summary>
        /// Processes Moment Load <paramref name="load"/>
        /// </summary>
        /// <param name="load">Quadaria <see cref="ConcentratedMoment"/></param>
        public void VisitConcentratedMoment(
          ConcentratedMoment load,
          double factor,
          ModelElement element
        )
        {
            // Point moments are scaled with the kNm factor before being stored as
            // kilonewton-metres.
            foreach (Tuple<ExcelMomentDirection, double>? dirValLoad in SAFUtilities.ResolveMomentDirections(load.Values * factor * to_kNm, false))
            {
                // Built like the point action in VisitConcentratedForce, but with a torque value
                // and the moment counter for its name.
                var pointMoment = new ExcelStructuralPointMoment
                {
                    Name = string.Concat(PrefixConcentratedMoment, Interlocked.Increment(ref _pointMomentCount).ToString()),
                    Direction = dirValLoad.Item1,
                    ForceAction = ExcelPointForceAction.Force,
                    ReferenceMember = SAFUtilities.Element1DName(element),
                    Value = Torque.FromKilonewtonMeters(dirValLoad.Item2),
                    LoadCase = load.LcName,
                    CoordinateSystem = load.LoadOrientation == LoadOrientation.global ? ExcelCoordinateSystem.Global : ExcelCoordinateSystem.Local,
                    Origin = ExcelOrigin.FromStart,
                    CoordinateDefinition = ExcelCoordinateDefinition.Relative,
                    PositionX = load.Position,
                };
                _excelLoads.Add(pointMoment);
            }
        }

        /// <summary>
        /// Processes Distributed Load <paramref name="load"/>
        /// </summary>
        /// <param name="load">Quadaria <see cref="DistributedForce"/></param>
        public void VisitPolylinearForceDispatch(DistributedForce load, double factor, ModelElement element)
        {
            // Versions 2.3.0 and later go through VisitPolylinearForceVectorized, which delegates
            // to VisitPolylinearForce, so both branches write the same objects; the version is
            // checked again inside to pick the distribution.
            if (_version >= new Version(2, 3, 0))
            {
                VisitPolylinearForceVectorized(load, factor, element);
            }
            else
            {
                VisitPolylinearForce(load, factor, element);
            }
        }

        private void VisitPolylinearForceVectorized(DistributedForce load, double factor, ModelElement element)
        {
            VisitPolylinearForce(load, factor, element);
        }

        /// <summary>
        /// Writes one curve action per pair of consecutive positions and per direction component.
        /// For example, positions [0, 0.5, 0.5, 1] with values [2, 2, 5, 5] give segments 0 to 0.5
        /// and 0.5 to 1, which form a step; the zero-length segment at 0.5 is skipped.
        /// </summary>
        private void VisitPolylinearForce(DistributedForce load, double factor, ModelElement element)
        {
            var positions = load.Positions.ToArray();
            var values = load.Values.ToArray();

            // Values must have at least as many entries as positions. With zero or one position
            // the loop body never runs and nothing is written.
            for (int i = 0; i < positions.Length - 1; i++)
            {
                if (Math.Abs(positions[i] - positions[i + 1]) < _excelTolerance)
                {
                    continue;
                }

                // The resolution depends only on the load, so every segment gets the same pairs;
                // Item2 scales both ordinates of the segment.
                var dirsLoads = SAFUtilities.ResolveForceDirections(load.Direction, true);
                foreach (Tuple<ExcelActionDirection, double>? dirValLoad in dirsLoads)
                {
                    double startValue = dirValLoad.Item2 * values[i] * factor * to_kN_m;
                    double endValue = dirValLoad.Item2 * values[i + 1] * factor * to_kN_m;
                    var distribution = ExcelCurveDistribution.Linear;
                    if (_version >= new Version(2, 3, 0))
                    {
                        // Before 2.3.0 every segment is Linear. From 2.3.0, a segment whose raw
                        // ordinates differ by less than the tolerance is Rectangular; the test
                        // uses unscaled values, so the factor and the direction component don't
                        // affect it.
                        distribution = Math.Abs(values[i] - values[i + 1]) < _excelTolerance ? ExcelCurveDistribution.Rectangular : ExcelCurveDistribution.Linear;
                    }
                    // Extent looks at the first two positions of the whole load, not at the
                    // current segment. It is Full only when the first segment runs from 0 to 1, as
                    // with positions [0, 1]; positions [0, 0.5, 1] make every segment Partial.
                    var extent = Math.Abs(positions[0] - 0.0) < _excelTolerance && Math.Abs(positions[1] - 1.0) < _excelTolerance ? ExcelExtentOfForceOnBeam.Full : ExcelExtentOfForceOnBeam.Partial;
                    var curve = new ExcelStructuralCurveAction
                    {
                        Name = string.Concat(PrefixDistributedForce, Interlocked.Increment(ref _distributedForceCount).ToString()),
                        ForceAction = ExcelCurveForceAction.Force,
                        Distribution = distribution,
                        Direction = dirValLoad.Item1,
                        Value = ForcePerLength.FromKilonewtonsPerMeter(startValue),
                        Value2 = ForcePerLength.FromKilonewtonsPerMeter(endValue),
                        Member = SAFUtilities.Element1DName(element),
                        LoadCase = load.LcName,
                        CoordinateSystem = load.LoadOrientation == LoadOrientation.global ? ExcelCoordinateSystem.Global : ExcelCoordinateSystem.Local,
                        Location = load.LoadOrientation == LoadOrientation.proj ? ExcelLocation.Projection : ExcelLocation.Length,
                        CoordinateDefinition = ExcelCoordinateDefinition.Relative,
                        Origin = ExcelOrigin.FromStart,
                        Extent = extent,
                        StartPoint = positions[i],
                        EndPoint = positions[i + 1],
                    };
                    _excelLoads.Add(curve);
                }
            }
        }

        /// <summary>
        /// Alternative path that builds curve actions from components returned by
        /// ExportUtilities.DeconstructLoad, pairing them through ForEachLoadSegment instead of
        /// walking raw positions.
        /// </summary>
        private void _VisitPolylinearForce(DistributedForce load, double factor, ModelElement element)
        {
            IEnumerable<LoadComponent> loadComponents = ExportUtilities.DeconstructLoad(load, factor, includeAll: false);
            // Extent is decided once for the whole load by component count: fewer than six
            // components are written as Full, six or more as Partial.
            ExcelExtentOfForceOnBeam extent = loadComponents.Count() < 6 ? ExcelExtentOfForceOnBeam.Full : ExcelExtentOfForceOnBeam.Partial;

            void AddSegmentAction(LoadComponent start, LoadComponent end)
            {
                // Each segment must join two components of the same direction. A mismatch throws
                // and stops this load, after earlier segments may already be in the bag.
                if (start.Direction != end.Direction)
                {
                    throw new Exception("Iterating load components failed.");
                }

                double startValue = start.Value * factor * to_kN_m;
                double endValue = end.Value * factor * to_kN_m;
                var distribution = ExcelCurveDistribution.Linear;
                if (_version >= new Version(2, 3, 0))
                {
                    // Unlike VisitPolylinearForce, equality is tested on the scaled kN/m values,
                    // so the tolerance applies after unit conversion.
                    distribution = Math.Abs(startValue - endValue) < _excelTolerance ? ExcelCurveDistribution.Rectangular : ExcelCurveDistribution.Linear;
                }
                var curve = new ExcelStructuralCurveAction
                {
                    Name = string.Concat(PrefixDistributedForce, Interlocked.Increment(ref _distributedForceCount).ToString()),
                    ForceAction = ExcelCurveForceAction.Force,
                    Distribution = distribution,
                    Direction = (ExcelActionDirection)start.Direction,
                    Value = ForcePerLength.FromKilonewtonsPerMeter(startValue),
                    Value2 = ForcePerLength.FromKilonewtonsPerMeter(endValue),
                    Member = SAFUtilities.Element1DName(element),
                    LoadCase = load.LcName,
                    CoordinateSystem = load.LoadOrientation == LoadOrientation.global ? ExcelCoordinateSystem.Global : ExcelCoordinateSystem.Local,
                    Location = load.LoadOrientation == LoadOrientation.proj ? ExcelLocation.Projection : ExcelLocation.Length,
                    CoordinateDefinition = ExcelCoordinateDefinition.Relative,
                    Origin = ExcelOrigin.FromStart,
                    Extent = extent,
                    StartPoint = start.RelativeDistance,
                    EndPoint = end.RelativeDistance,
                };
                _excelLoads.Add(curve);
            }

            // ForEachLoadSegment invokes AddSegmentAction with a start and an end component, and
            // each call adds one curve action.
            ExportUtilities.ForEachLoadSegment(loadComponents, AddSegmentAction);
        }

        /// <summary>
        /// Processes Distributed Moment Load <paramref name="load"/>
        /// </summary>
        /// <param name="load">Quadaria <see cref="DistributedMoment"/></param>
        public void VisitPolylinearMoment(DistributedMoment load, double factor, ModelElement element)
        {
            // Follows VisitPolylinearForce for distributed moments. It skips zero-length segments
            // and uses the same per-component split, extent rule and version-dependent
            // distribution, but writes curve moments named with the moment counter.
            var positions = load.Positions.ToArray();
            var values = load.Values.ToArray();

            for (int i = 0; i < positions.Length - 1; i++)
            {
                if (Math.Abs(positions[i] - positions[i + 1]) < _excelTolerance)
                {
                    continue;
                }

                var dirsLoads = SAFUtilities.ResolveMomentDirections(load.Direction, true);
                foreach (Tuple<ExcelMomentDirection, double>? dirValLoad in dirsLoads)
                {
                    double startValue = values[i] * dirValLoad.Item2 * factor * to_kN;
                    double endValue = values[i + 1] * dirValLoad.Item2 * factor * to_kN;
                    var distribution = ExcelCurveDistribution.Linear;
                    if (_version >= new Version(2, 3, 0))
                    {
                        distribution = Math.Abs(values[i] - values[i + 1]) < _excelTolerance ? ExcelCurveDistribution.Rectangular : ExcelCurveDistribution.Linear;
                    }
                    // As for forces, this is Full only when the load's first segment spans 0 to 1.
                    var extent = Math.Abs(positions[0] - 0.0) < _excelTolerance && Math.Abs(positions[1] - 1.0) < _excelTolerance ? ExcelExtentOfForceOnBeam.Full : ExcelExtentOfForceOnBeam.Partial;
                    var curve = new ExcelStructuralCurveMoment
                    {
                        Name = string.Concat(PrefixDistributedMoment, Interlocked.Increment(ref _distributedMomentCount).ToString()),
                        ForceAction = ExcelCurveForceAction.Force,
                        Distribution = distribution,
                        Direction = dirValLoad.Item1,
                        Value1 = TorquePerLength.FromKilonewtonMetersPerMeter(startValue),
                        Value2 = TorquePerLength.FromKilonewtonMetersPerMeter(endValue),
                        Member = SAFUtilities.Element1DName(element),
                        LoadCase = load.LcName,
                        CoordinateSystem = load.LoadOrientation == LoadOrientation.global ? ExcelCoordinateSystem.Global : ExcelCoordinateSystem.Local,
                        Location = load.LoadOrientation == LoadOrientation.proj ? ExcelLocation.Projection : ExcelLocation.Length,
                        CoordinateDefinition = ExcelCoordinateDefinition.Relative,
                        Origin = ExcelOrigin.FromStart,
                        Extent = extent,
                        StartPoint = positions[i],
                        EndPoint = positions[i + 1],
                    };
                    // A load with n segments of nonzero length and k resolved components adds n
                    // times k moments, for example 2 segments with 3 components give 6.
                    _excelLoads.Add(curve);
                }
            }
        }
    }

}
