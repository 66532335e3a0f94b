/*
 * Turns a model's loads into SAF spreadsheet load records and collects them in one concurrent bag.
 * Export walks the model's mesh loads, point loads, point displacements and supports, then the
 * loads of each visible, active element. Each load is dispatched through its own Accept so the
 * matching Visit method runs. Beam loads are handed to SAFLoads1D and mesh loads to SAFLoads2D;
 * both get the same bag and the same set of mesh-load Guids. Point loads, temperature loads and
 * support displacements are built here as per-direction records named from running counters.
 * Unsupported load kinds are counted and logged as warnings when Export ends, after which
 * GetResult returns the records.
 */
namespace Quadaria.Exporters.SAF {
  using System;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.Linq;
  using System.Threading;
  using UnitsNet;
  using UnitsNet.Units;
  using Elements;
  using Geometry;
  using Loads;
  using Loads.Beam;
  using Loads.ModalLoads;
  using Utilities;
  using Supports;
  using Models;

  using global::SAF.DataAccess.Models.Interfaces;
  using global::SAF.DataAccess.Models.Loads;
  using global::SAF.DataAccess.Models.Enums;
  using global::SAF.DataAccess.Models.Subtypes;

  /// <summary>
  /// Visitor over model loads. Each Visit method gets a scale factor, which Export always passes as
  /// 1.0, and the element the load belongs to; that element is null for model-level loads. Supports
  /// are not loads, so VisitSupport is called directly rather than through Accept.
  /// </summary>
  public class SAFLoads : IModelLoadVisitor<ModelElement>, IExportElements<IExcelModuleObject> {
    /// <summary>
    /// Multipliers from model units, set once in the constructor. VisitPointLoad multiplies by
    /// to_kN and to_kNm before building kilonewton and kilonewton-metre quantities.
    /// </summary>
    protected readonly double to_kN_m;
    protected readonly double to_kNm;
    protected readonly double to_kN;

    /// <summary>
    /// Joined with a running counter to name records, e.g. PointLoad1, PointLoad2, PointMoment1.
    /// </summary>
    internal const string PrefixPointLoad = "PointLoad";
    internal const string PrefixPointMoment = "PointMoment";

    /// <summary>
    /// Force or moment vectors whose length is at or below this value produce no record.
    /// </summary>
    private const double ExcelTolerance = 1e-6; // excelの値の精度のleast significant figureが6であることから。

    /// <summary>
    /// ConcurrentBag gives no ordering guarantee, so callers must not rely on records coming back
    /// in the order they were added.
    /// </summary>
    private readonly ConcurrentBag<IExcelModuleObject> _excelLoads = new ConcurrentBag<IExcelModuleObject>();
    /// <summary>
    /// Holds type names of loads routed to NotSupported; a set, so each type is listed once in the
    /// warning.
    /// </summary>
    private readonly HashSet<string> _notSupportedTypes = new HashSet<string>();
    /// <summary>
    /// Guids of mesh loads. The mesh point and mesh distributed visits skip any load whose Guid is
    /// in this set, so a load is not exported twice.
    /// </summary>
    private readonly HashSet<Guid> _exportedMeshLoads = new HashSet<Guid>();

    /// <summary>
    /// _pointActionCount numbers both point-force records and support deformations. Because
    /// supports are visited after point loads, two point-force records PointLoad1 and PointLoad2
    /// make the first support record SupportDef3.
    /// </summary>
    private int _distributedForceCount;
    private int _pointActionCount;
    private int _pointMomentCount;
    private int _notSupportedCount;

    private readonly Model _model;
    private readonly Version _version;
    private readonly SAFExporter _exporter;
    private readonly MessageLogger _logger;
    private readonly SAFLoads1D _loads1D;
    private readonly SAFLoads2D _loads2D;

    /// <summary>
    /// The parameters share names with the fields, which is why assignments use this. Both helpers
    /// receive the same bag and Guid set, so their records land in this object's result.
    /// </summary>
    internal SAFLoads(
      SAFExporter _exporter,
      MessageLogger _logger,
      Version _version
    ) {
      this._model = _exporter.Model;
      this._version = _version;
      this._exporter = _exporter;
      this._logger = _logger;
      _loads1D = new SAFLoads1D(
        _exporter,
        _logger,
        _version,
        _excelLoads,
        _exportedMeshLoads
      );
      _loads2D = new SAFLoads2D(
        _exporter,
        _logger,
        _version,
        _excelLoads,
        _exportedMeshLoads
      );

      // Each factor is the result of converting 1.0 of the named unit.
      UnitConversionCollection unitsInOut = UnitsConversionFactory.Conv().InOutConversion;
      this.to_kN_m = unitsInOut["kN/m"].toUnit(1.0); // from kN/m
      this.to_kNm = unitsInOut["kNm"].toUnit(1.0); // from kNm
      this.to_kN = unitsInOut["kN"].toUnit(1.0); // from kN
    }

    /// <summary>
    /// Counters, the bag and the unsupported tally are never reset, so a second call would add
    /// duplicate records with higher numbers. The log is written only after every load has been
    /// visited.
    /// </summary>
    public void Export() {
      foreach (MeshLoad mload in _model.mloads) {
        Visit(mload, 1.0);
      }
      foreach (PointLoad pload in _model.ploads) {
        Visit(pload, 1.0);
      }
      foreach (PointDisplacement pDisplace in _model.pointDisplacements) {
        Visit(pDisplace, 1.0);
      }
      foreach (Support supp in _model.supports) {
        VisitSupport(supp, 1.0);
      }
      // Hidden or inactive elements contribute no loads; each element load is visited with its
      // owning element as context.
      foreach (
        ModelElement element in _model.elems.Where(
          element => element.is_visible && element.IsActive)
      ) {
        foreach (ElementLoad eload in element.Elem_loads) {
          Visit(eload, 1.0, element);
        }
      }

      GetLog();
    }

    /// <summary>
    /// Returns a list copy of the bag, so later additions do not change it.
    /// </summary>
    public IReadOnlyCollection<IExcelModuleObject> GetResult()
      => _excelLoads.ToList();

    /// <summary>
    /// Double dispatch: the load's Accept calls back the Visit method for its own runtime type.
    /// </summary>
    private void Visit(Load load, double factor, ModelElement element = null)
      => load.Accept(this, factor, element);

    public void VisitConcentratedForce(ConcentratedForce load, double factor, ModelElement element) {
      _loads1D.VisitConcentratedForce(load, factor, element);
    }

    public void VisitConcentratedMoment(ConcentratedMoment load, double factor, ModelElement element) {
      _loads1D.VisitConcentratedMoment(load, factor, element);
    }

    /// <summary>
    /// Eigen-mode, gravity and load-case-combination visits add nothing and are not counted as
    /// unsupported, so they never appear in the warning.
    /// </summary>
    public void VisitEigenModeLoad(EigenModeLoad load, double factor, ModelElement element) { }

    public void VisitGravityLoad(GravityLoad load, double factor, ModelElement element) { }

    public void VisitImperfectionLoad(Imperfection load, double factor, ModelElement element) {
      NotSupported(load);
    }

    public void VisitLoadCaseCombination(BuilderLoadCaseCombination load, double factor, ModelElement element) { }

    public void VisitLoadCaseCombinationOptions(BuilderLoadCaseOptions load, double factor, ModelElement element) { }

    public void VisitLoadCaseCombinationProperties(BuilderLoadCaseProperties load, double factor, ModelElement element) { }

    public void VisitMeshLoad(MeshLoad load, double factor, ModelElement element) {
      _loads2D.VisitMeshLoad(load, factor, element);
    }

    /// <summary>
    /// A mesh point load not yet in the Guid set is exported the same way as a plain nodal point
    /// load.
    /// </summary>
    public void VisitMeshPointLoad(Mesh_PointLoad load, double factor, ModelElement element) {
      if(_exportedMeshLoads.Contains(load.Guid))
        return;
      VisitPointLoad(load, factor, element);
    }

    /// <summary>
    /// A mesh distributed force not already exported falls back to the 1D polyline path.
    /// </summary>
    public void VisitMeshUniformDistLoad(Mesh_DistributedForce load, double factor, ModelElement element) {
      if(_exportedMeshLoads.Contains(load.Guid))
        return;
      VisitPolylinearForce(load, factor, element);
    }

    /// <summary>
    /// The force and moment parts are handled separately, so a load with only a moment adds only
    /// moment records. Each part is scaled by factor and the unit multiplier, then split by
    /// SAFUtilities into direction/value pairs. One record is added for each pair returned, all on
    /// the load's node and load case.
    /// </summary>
    public void VisitPointLoad(PointLoad load, double factor, ModelElement element) {
      Vector3 force = load.force * factor * to_kN;
      // The test uses the whole vector's length, so a load with near-zero magnitude adds nothing
      // at all.
      if(force.Length > ExcelTolerance) {
        foreach(var (direction, forceTuple) in SAFUtilities.ResolveForceDirections(force, false)) {
          var excelAction = new ExcelStructuralPointAction {
            Name = PrefixPointLoad + Interlocked.Increment(ref _pointActionCount).ToString(),
            CoordinateSystem = load.local ? ExcelCoordinateSystem.Local : ExcelCoordinateSystem.Global,
            Direction = direction,
            Value = Force.FromKilonewtons(forceTuple),
            ForceAction = ExcelPointForceAction.Direct,
            LoadCase = load.LcName,
            ReferenceNode = _exporter.getVertexName(load.node_ind),
          };
          _excelLoads.Add(excelAction);
        }
      }

      Vector3 moment = load.moment * factor * to_kNm;
      if(moment.Length > ExcelTolerance) {
        foreach(var (direction, momentTuple) in SAFUtilities.ResolveMomentDirections(moment, false)) {
          var excelMoment = new ExcelStructuralPointMoment {
            Name = PrefixPointMoment + Interlocked.Increment(ref _pointMomentCount).ToString(),
            CoordinateSystem = load.local ? ExcelCoordinateSystem.Local : ExcelCoordinateSystem.Global,
            Direction = direction,
            ForceAction = ExcelPointForceAction.Direct,
            LoadCase = load.LcName,
            ReferenceNode = _exporter.getVertexName(load.node_ind),
            Value = Torque.FromKilonewtonMeters(momentTuple),
          };
          _excelLoads.Add(excelMoment);
        }
      }
    }

    public void VisitPointDisplacement(PointDisplacement load, double factor, ModelElement element) {
      NotSupported(load);
    }

    public void VisitPointMassLoad(PointMass load, double factor, ModelElement element) {
      NotSupported(load);
    }

    /// <summary>
    /// The vectorized and plain polyline forces share one dispatch in SAFLoads1D.
    /// </summary>
    public void VisitPolylinearForceVectorized(DistributedForce load, double factor, ModelElement element) {
      _loads1D.VisitPolylinearForceDispatch(load, factor, element);
    }

    public void VisitPolylinearForce(DistributedForce load, double factor, ModelElement element) {
      _loads1D.VisitPolylinearForceDispatch(load, factor, element);
    }

    public void VisitPolylinearMoment(DistributedMoment load, double factor, ModelElement element) {
      _loads1D.VisitPolylinearMoment(load, factor, element);
    }

    public void VisitStrainLoad(StrainLoad load, double factor, ModelElement element) {
      NotSupported(load);
    }

    public void VisitTemperatureLoad(TemperatureLoad load, double factor, ModelElement element) {
      // Only the uniform change incT is exported. A gradient adds a warning but is not counted
      // among unsupported loads.
      if(load.incdT.Length > ExcelTolerance) {
        _logger.Add("[Warning] - Temperature Load: gradients are not supported.");
      }

      switch(element) {
        case ModelElementStraightLine _:
          // 1D Element
          _excelLoads.Add(new ExcelStructuralCurveActionThermal {
            Name = "TemperatureLoad" + Interlocked.Increment(ref _distributedForceCount).ToString(),
            ForceAction = ExcelCurveForceAction.Direct,
            Variation = ExcelTemperatureVariation.Uniform,
            DeltaT = new Temperature(load.incT, TemperatureUnit.DegreeCelsius),
            Member = SAFUtilities.Element1DName(element),
            LoadCase = load.LcName,
            CoordinateDefinition = ExcelCoordinateDefinition.Absolute,
            Origin = ExcelOrigin.Start,
            StartPoint = 0.0,
            EndPoint = 1.0,
          });
          break;
        // A membrane gets one surface record with a uniform value.
        case ModelMembrane _:
          _excelLoads.Add(new ExcelStructuralSurfaceActionThermal {
            Name = "TemperatureLoad" + Interlocked.Increment(ref _distributedForceCount).ToString(),
            Variation = ExcelTemperatureVariation.Uniform,
            Member2D = SAFUtilities.Element2DName(element),
            Value1 = new Temperature(load.incT, TemperatureUnit.DegreeCelsius),
            LoadCase = load.LcName,
          });
          break;
      }
    }

    public void VisitRotationalGap(RotationalGap load, double factor, ModelElement element) {
      NotSupported(load);
    }

    public void VisitTranslationalGap(TranslationalGap load, double factor, ModelElement element) {
      NotSupported(load);
    }

    /// <summary>
    /// Writes nothing when no unsupported load was seen. Otherwise it writes the total count, then
    /// one warning per distinct type name.
    /// </summary>
    private void GetLog() {
      if(!_notSupportedTypes.Any() || _notSupportedCount == 0) {
        return;
      }
      _logger.Add(_notSupportedCount.ToString() + " Loads were not exported:", ErrorLevel.Warning);
      foreach(var type in _notSupportedTypes) {
        _logger.Add("'" + type + "' is not supported.", ErrorLevel.Warning);
      }
    }

    /// <summary>
    /// A support whose six displacement entries are all zero is skipped. Otherwise translations and
    /// rotations are transformed separately from the support plane to global axes, and one
    /// deformation record is added per non-zero global component. For example, a local (0.01, 0, 0)
    /// that maps to global (0, 0.01, 0) gives a single Y record of 0.01 m.
    /// </summary>
    public void VisitSupport(Support supp, double factor) {
      if(supp._displacement.All(i => i == 0.0)) {
        return;
      }

      Vector3 dtra = supp.plane().transformToGlobal(new Vector3(supp._displacement[0], supp._displacement[1],
        supp._displacement[2]));
      Vector3 drot = supp.plane().transformToGlobal(new Vector3(supp._displacement[3], supp._displacement[4],
        supp._displacement[5]));
      var v = new List<double> { dtra.X, dtra.Y, dtra.Z, drot.X, drot.Y, drot.Z };
      var directionsT = new List<ExcelDeformationDirection>();
      directionsT.Add(ExcelDeformationDirection.X);
      directionsT.Add(ExcelDeformationDirection.Y);
      directionsT.Add(ExcelDeformationDirection.Z);
      // (int)item indexes v, so this relies on X, Y and Z casting to 0, 1 and 2.
      foreach(var item in directionsT) {
        // 変位しているとき
        if(v[(int)item] != 0.0) {
          var load = new ExcelStructuralPointSupportDeformation {
            Name = "SupportDef" + Interlocked.Increment(ref _pointActionCount).ToString(),
            PointSupport = SAFUtilities.SupportName(supp),
            Direction = item,
            Translation = Length.FromMeters(v[(int)item]),
            LoadCase = supp.LcName,
          };
          _excelLoads.Add(load);
        }
      }

      var directionsR = new List<ExcelDeformationDirection>();
      directionsR.Add(ExcelDeformationDirection.RX);
      directionsR.Add(ExcelDeformationDirection.RY);
      directionsR.Add(ExcelDeformationDirection.RZ);

      // RX, RY and RZ must cast to 3, 4 and 5 to select the rotational entries of v.
      foreach(var item in directionsR) {
        // 変位しているとき
        if(v[(int)item] != 0.0) {
          // Rotations are written in radians and translations in metres; the factor is not
          // applied.
          var load = new ExcelStructuralPointSupportDeformation {
            Name = "SupportDef" + Interlocked.Increment(ref _pointActionCount).ToString(),
            PointSupport = SAFUtilities.SupportName(supp),
            Direction = item,
            Rotation = Angle.FromRadians(v[(int)item]),
            LoadCase = supp.LcName,
          };
          _excelLoads.Add(load);
        }
      }
    }

    /// <summary>
    /// Counts every unsupported load, even duplicates of one type, while the set keeps each type
    /// name once.
    /// </summary>
    private void NotSupported(Load load) {
      Interlocked.Increment(ref _notSupportedCount);
      _notSupportedTypes.Add(load.GetType().Name);
    }
  }
}
