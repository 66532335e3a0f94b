/*
 * Converts mesh loads from the Quadaria model into SAF Excel surface-load objects and adds them to
 * a shared concurrent bag. VisitMeshLoad picks one of three paths. When the mesh has no underlying
 * brep or carries several unit stresses, it only logs a warning. When the brep duplicates a
 * membrane's brep within the exporter's planar tolerance, it emits surface actions on that member.
 * Otherwise it emits free surface actions bounded by each face's outer curve. Both load-producing
 * paths record the load's Guid in a shared set and emit one object per nonzero stress component,
 * named from per-instance Interlocked counters.
 */
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Utilities;
using SAF.DataAccess.Models;
using SAF.DataAccess.Models.Enums;
using SAF.DataAccess.Models.Interfaces;
using SAF.DataAccess.Models.Loads;
using SAF.DataAccess.Models.Subtypes;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnitsNet;
using UnitsNet.Units;
using PressureUnit = UnitsNet.Units.PressureUnit;

namespace Quadaria.Exporters.SAF
{
    public class SAFLoads2D
    {
        /// <summary>
        /// Multipliers from model units to kN/m² and metres, each obtained once in the constructor
        /// by converting the value 1.
        /// </summary>
        protected readonly double to_kN_m2;
        protected readonly double to_m;

        /// <summary>
        /// A counter value is appended to each prefix, and Interlocked.Increment returns the
        /// incremented value, so the first free action is named SurfLoadFree1.
        /// </summary>
        internal const string PrefixStructuralSurfaceActionFree = "SurfLoadFree";
        internal const string PrefixStructuralSurfaceAction = "SurfLoad";
        /// <summary>
        /// The counters start at zero and are never reset, so names are unique only among objects
        /// made by this instance.
        /// </summary>
        private int surfActionFreeCount = 0;
        private int surfActionCount = 0;

        private readonly Model _model;
        private readonly ConcurrentBag<IExcelModuleObject> _excelLoads;
        private readonly Version _version;
        private readonly SAFExporter _exporter;
        private readonly MessageLogger _logger;
        /// <summary>
        /// Set passed in by the caller; the Guid of every mesh load that produced surface actions
        /// is added here.
        /// </summary>
        private readonly HashSet<Guid> _exportedMeshLoads;
        /// <summary>
        /// Stress components whose absolute value is below this are skipped, so a stress of (0, 0,
        /// -5) yields a single action in the third direction.
        /// </summary>
        private double limitStress_ = 1e-10;

        internal SAFLoads2D(SAFExporter exporter, MessageLogger logger, Version version, ConcurrentBag<IExcelModuleObject> excelLoads, HashSet<Guid> exportedMeshLoads)
        {
            // The model is taken from the exporter, and the same exporter later supplies element
            // names and the planar tolerance.
            _model = exporter.Model;
            _version = version;
            _exporter = exporter;
            _logger = logger;
            _excelLoads = excelLoads;
            _exportedMeshLoads = exportedMeshLoads;
            UnitConversionCollection conversions = UnitsConversionFactory.Conv().InOutConversion;
            to_kN_m2 = conversions["kN/m2"].toUnit(1);
            to_m = conversions["m"].toUnit(1);
        }

        /// <summary>
        /// Create ExcelStructuralSurfaceActions or ExcelStructuralSurfaceActionFrees from a MeshLoad.
        /// </summary>
        /// <param name="load"></param>
        /// <param name="factor"></param>
        /// <param name="element"></param>
        public void VisitMeshLoad(MeshLoad load, double factor, ModelElement element)
        {
            // When the exporter option is off, the method returns with no output and no log entry.
            if (!_exporter.ExportMeshLoadsAsSurfaceActions) return;
            Quadaria.Geometry.IBrep brep = load.Mesh.UnderlyingBrep;
            // A missing brep or more than one unit stress sends the load to the warning-only path,
            // and its Guid is not recorded.
            if (brep == null || load.unit_stresses.Count > 1)
            {
                MeshToSurfaceActionFree(load, brep, factor);
                return;
            }
            // Keys are indices into Model.elems; only membranes whose brep duplicates the load's
            // brep count. FirstOrDefault takes the name list of the first match, or null when none
            // matches.
            List<string> names = _exporter.Elements2D.ElementIndexToSurfaceElements2DNames
                .Where(i => _exporter.Model.elems[i.Key] as ModelMembrane != null)
                .Where(i => (_exporter.Model.elems[i.Key] as ModelMembrane).mesh.UnderlyingBrep != null)
                .Where(i => ((_exporter.Model.elems[i.Key] as ModelMembrane).mesh.UnderlyingBrep).IsDuplicate(brep, _exporter.ToleranceIsPlanar))
                .Select(i => i.Value)
                .FirstOrDefault();
            if (names != null)
            {
                MeshLoadOnFullSurface(load, brep, factor, names);
                return;
            }
            // No membrane matched, so the load becomes free surface actions described by its own
            // geometry.
            MeshLoadToSurfaceActionFree(load, brep, factor);
        }
        private void MeshToSurfaceActionFree(Quadaria.Loads.MeshLoad load, Quadaria.Geometry.IBrep brep, double factor)
        {
            // Only a warning is logged here; no Excel object is added and the Guid is not
            // recorded.
            _logger.Add($"[Warning] - MeshLoad on Surface {load.Guid}: Equivalent point loads will be generated instead.");
            return;
        }
        private void MeshLoadToSurfaceActionFree(Quadaria.Loads.MeshLoad load, Quadaria.Geometry.IBrep brep, double factor)
        {
            _exportedMeshLoads.Add(load.Guid);
            for (int faceIndex = 0; faceIndex < brep.Faces.Count; faceIndex++)
            {
                // Faces without an outer boundary curve produce no actions.
                ICurve boundary = brep.OuterBoundaryCurve(faceIndex, 1e-10);
                if (boundary == null) continue;
                var (edgeShapes, points) = SAFUtilities.ToExcelCurveShape(boundary, true);
                // Points are converted to metres once per face, and the same arrays are shared by
                // up to three direction actions.
                Length?[] coordinatesX = points.Select(p => (Length?)Length.FromMeters(p.X * to_m)).ToArray();
                Length?[] coordinatesY = points.Select(p => (Length?)Length.FromMeters(p.Y * to_m)).ToArray();
                Length?[] coordinatesZ = points.Select(p => (Length?)Length.FromMeters(p.Z * to_m)).ToArray();
                // Only the first unit stress is used, scaled by the load's unit_stresses_factor.
                Quadaria.Geometry.Vector3 loadStress = load.unit_stresses[0] * load.unit_stresses_factor;
                // The loop index doubles as the ExcelActionDirection value.
                for (int i = 0; i < 3; i++) // dx, dy, dz
                {
                    if (Math.Abs(loadStress[i]) < limitStress_) continue;
                    ExcelStructuralSurfaceActionFreeLoadDefinition definition = new ExcelStructuralSurfaceActionFreeLoadDefinition
                    {
                        ValueFirst = Pressure.FromKilonewtonsPerSquareMeter(loadStress[i] * to_kN_m2)
                    };
                    // CoordinateSystem is Local only for local orientation, and Location is
                    // Projected only for proj; every other orientation maps to Global and
                    // OnMember.
                    ExcelStructuralSurfaceActionFree action = new ExcelStructuralSurfaceActionFree
                    {
                        Name = PrefixStructuralSurfaceActionFree + Interlocked.Increment(ref surfActionFreeCount),
                        Direction = (ExcelActionDirection)i,
                        Distribution = ExcelSurfaceDistribution.Uniform,
                        Q = definition,
                        LoadCase = load.LcName,
                        Validity = ExcelValidity.All,
                        CoordinatesX = coordinatesX,
                        CoordinatesY = coordinatesY,
                        CoordinatesZ = coordinatesZ,
                        EdgeShapes = edgeShapes,
                        CoordinateSystem = load.LoadOrientation == Quadaria.Loads.LoadOrientation.local ? ExcelFreeLoadCoordinateSystem.Local : ExcelFreeLoadCoordinateSystem.Global,
                        Location = load.LoadOrientation == Quadaria.Loads.LoadOrientation.proj ? ExcelLocation.Projected : ExcelLocation.OnMember,
                        LocalZDirection = ExcelLocalZDirection.Z
                    };
                    _excelLoads.Add(action);
                }
            }
        }
        private void MeshLoadOnFullSurface(Quadaria.Loads.MeshLoad load, Quadaria.Geometry.IBrep brep, double factor, List<string> elementNames)
        {
            // Guard for a null list; the Guid is recorded only after it passes.
            if (elementNames == null) return;
            _exportedMeshLoads.Add(load.Guid);
            // The stress is computed once and reused for every element name. For example, two
            // names with stress (0, 0, -5) give two actions whose names carry consecutive counter
            // values.
            Quadaria.Geometry.Vector3 loadStress = load.unit_stresses[0] * load.unit_stresses_factor;
            foreach (var elementName in elementNames)
            {
                for (int i = 0; i < 3; i++) // dx, dy, dz
                {
                    if (Math.Abs(loadStress[i]) < limitStress_) continue;
                    // Unlike the free variant, this action points to the member by name and
                    // carries no coordinates.
                    ExcelStructuralSurfaceAction action = new ExcelStructuralSurfaceAction
                    {
                        Name = PrefixStructuralSurfaceAction + Interlocked.Increment(ref surfActionCount),
                        Direction = (ExcelActionDirection)i,
                        ForceAction = ExcelSurfaceForceAction.Continuous,
                        Value = Pressure.FromKilonewtonsPerSquareMeter(loadStress[i] * to_kN_m2),
                        Member2DReference = elementName,
                        LoadCase = load.LcName,
                        CoordinateSystem = load.LoadOrientation == Quadaria.Loads.LoadOrientation.local ? ExcelCoordinateSystem.Local : ExcelCoordinateSystem.Global,
                        Location = load.LoadOrientation == Quadaria.Loads.LoadOrientation.proj ? ExcelLocation.Projected : ExcelLocation.OnMember
                    };
                    _excelLoads.Add(action);
                }
            }
        }

    }
}
