/*
 * Draws internal-force diagrams for beams and trusses. Each visible, active element gets one
 * polyline per selected force or moment type, and optionally a colored mesh filling between the
 * element axis and the diagram. VisitBeam and VisitTruss share VisitElementStraightLine. It
 * samples positions along the element and reads the state at each one. GetPointOnGraph offsets the
 * displaced axis point by the scaled result, and AddFaceToMeshDiagram stitches consecutive samples
 * into faces. Curves and meshes build up in two lists across visits, and Result hands out those
 * lists.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;
using feb;
using Model = Quadaria.Models.Model;

namespace Quadaria.Results
{
  public class BeamsCrossSectionForcesVisitor : ModelElementVisitor
  {
    protected IStateElement1DSelector StateElement1DSelector;
    private readonly List<PolyLine3> _curves;
    private readonly List<IMesh> _meshes;
    /// <summary>
    /// Keys come from the configuration with "Mx" renamed to "Mt" before parsing, and unparsable
    /// keys become None. Every displayed option needs an entry here and in the negative map, or the
    /// lookup in VisitElementStraightLine throws KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<Element1DOption, Color> _colorsForPositiveValues;
    private readonly Dictionary<Element1DOption, Color> _colorsForNegativeValues;
    private readonly Dictionary<Element1DOption, int> _localAxisIndexToBeUsedForPlotting;
    private readonly Dictionary<Element1DOption, double> _resultsScalingFactors;
    private readonly IEnumerable<Element1DOption> _resultTypesToDisplay;
    private readonly double _maxDistance;
    private readonly int _minIntervals;
    private readonly bool _drawMesh;
    private readonly double _scalingFactor;

    public BeamsCrossSectionForcesVisitor
      (Model model, IStateElement1DSelector stateElement1DSelector) : base(model)
    {
      StateElement1DSelector = stateElement1DSelector;
      _meshes = new List<IMesh>();
      _curves = new List<PolyLine3>();
      var conf = IniConfigData.IniConfig;
      _colorsForPositiveValues = conf.NxVyzMxyzColorsPerAxis("crosec_force_pos").ToDictionary
      (
        e => e.Key.Replace("Mx","Mt").ParseAs
          (Element1DOption.None), 
        e => e.Value
      );
      _colorsForNegativeValues = conf.NxVyzMxyzColorsPerAxis("crosec_force_neg").ToDictionary
      (
        e => e.Key.Replace("Mx", "Mt").ParseAs
          (Element1DOption.None),
        e => e.Value
      );
      // Each value is passed unchanged to GetAxis of the displaced coordinate system to pick the
      // direction the diagram is drawn in for that result type.
      _localAxisIndexToBeUsedForPlotting = new Dictionary<Element1DOption, int>
      {
        {Element1DOption.Nx, 2},
        {Element1DOption.Vy, 1},
        {Element1DOption.Vz, 2},
        {Element1DOption.Mt, 2},
        {Element1DOption.My, 2},
        {Element1DOption.Mz, -1}
      };
      _resultsScalingFactors = model.dp.beam.ForceValuesScalingFactors;
      _resultTypesToDisplay = GetFromBoolArray(model.dp.beam.CrossSectionForcesToDisplay);
      _maxDistance = model.dp.basic.maxSectLength;
      _minIntervals = model.dp.beam.elementSectNumber;
      _drawMesh = model.dp.beam.fillCSF;
      _scalingFactor = model.dp.beam.CrossSectionScaleFactor;
    }

    /// <summary>
    /// Hands out the live lists the visitor fills, so elements visited after this call still appear
    /// in them.
    /// </summary>
    public void Result
      (out IList<IMesh> meshes, out IList<PolyLine3> curves)
    {
      meshes = _meshes;
      curves = _curves;
    }

    public override void VisitBeam(ModelBeam beam)
    {
      VisitElementStraightLine(beam);
    }

    public override void VisitTruss(ModelTruss truss)
    {
      VisitElementStraightLine(truss);
    }

    /// <summary>
    /// Index i of the flags enables the i-th option in the order Nx, Vy, Vz, Mt, My, Mz.
    /// ElementAtOrDefault yields false past the array's end, so a short array disables the trailing
    /// options. Where is deferred, so the array is read again on every enumeration.
    /// </summary>
    private static IEnumerable<Element1DOption> GetFromBoolArray(bool[] booleanArray)
    {
      return new List<Element1DOption>
      {
        Element1DOption.Nx,
        Element1DOption.Vy,
        Element1DOption.Vz,
        Element1DOption.Mt,
        Element1DOption.My,
        Element1DOption.Mz
      }.Where((_, idx) => booleanArray.ElementAtOrDefault(idx));
    }

    private void VisitElementStraightLine(ModelElementStraightLine element)
    {
      if (!element.is_visible) return;
      if (!element.IsActive) return;
      foreach (var outputVariable in _resultTypesToDisplay)
      {
        // Sample parameters along the element for this one result type, with 1e-6 passed as the
        // tolerance. Each result type gets its own curve and mesh.
        var intervalStartsOfBeamTimeOutputVariable =
          DiscontinuityEnhancedPoint1D.GetParametrizedPositions
          (
            model,
            element,
            new List<Element1DOption> {outputVariable},
            _maxDistance,
            _minIntervals,
            1e-6
          );
        var curve = new PolyLine3();
        var mesh = _drawMesh ? new Mesh3() : null;
        var wasAddedOnlyOneVertex = false;
        var def_scale = model.dp.basic.DisplacementScale;
        var projector = model.dp.basic.dispProjector.febProjector;
        foreach (var timeStart in intervalStartsOfBeamTimeOutputVariable)
        {
          var state = element.GetState1D
          (
            timeStart,
            model,
            StateElement1DSelector,
            true,
            out var loadCase,
            out var numberOfOutputVariables
          );
          var listOfPointsToAdd = new List<Point3>();
          // When the value is non-zero, the list holds the graph point and then the displaced axis
          // point. When it is zero, the list holds only the axis point, so the curve touches the
          // axis there.
          var pointOnGraph = GetPointOnGraph(state, outputVariable, out var parallelOrientedOffset);
          if (parallelOrientedOffset != 0)
          {
            listOfPointsToAdd.Add(pointOnGraph);
          }
          listOfPointsToAdd.Add
          (
            state.DisplacedPosition(out var orientedOffset, def_scale, projector)
          );
          // A value of exactly zero takes the negative color.
          var colorToUse = parallelOrientedOffset > 0
            ? _colorsForPositiveValues[outputVariable]
            : _colorsForNegativeValues[outputVariable];
          AddFaceToMeshDiagram
            (ref mesh, listOfPointsToAdd.ToArray(), colorToUse, ref wasAddedOnlyOneVertex);
          // The curve follows the first point of the list, which is the graph point or the axis
          // point when the value is zero.
          curve.Add(listOfPointsToAdd[0]);
        }
        _curves.Add(new PolyLine3(curve));
        // The mesh is null when filling is turned off, so only the curve is kept.
        if (mesh == null) continue;
        mesh.ComputeNormals();
        mesh.Compact();
        _meshes.Add(mesh);
      }
    }

    private Point3 GetPointOnGraph
    (
      IStateElement1D state,
      Element1DOption option,
      out double value
    )
    {
      var def_scale = model.dp.basic.DisplacementScale;
      var projector = model.dp.basic.dispProjector.febProjector;
      CoordinateSystem3 cs = state.DisplacedCoordinateSystem(local: false, def_scale, projector);
      var point = cs.Origin;
      // The global scale, the per-type factor and the first result value are multiplied together.
      // For example, 0.5 × 0.01 × 200 gives an offset of 1, which moves the origin one unit along
      // the chosen axis.
      double offset = _scalingFactor * _resultsScalingFactors[option] * state.GetResult(option, out _).First();
      Vector3 axis = cs.GetAxis(_localAxisIndexToBeUsedForPlotting[option]);
      value = offset;
      return offset == 0 ? point : point + offset * axis;
    }

    /// <summary>
    /// Vertices arrive as a graph point followed by an axis point (two points), or as an axis point
    /// alone (one point). In the latter case addedMultiplePoints stays true, and the ref flag
    /// records that the previous step added one vertex. Two two-point steps give a quad of the form
    /// previous graph, previous axis, current axis, current graph. A switch between one and two
    /// points gives a triangle. For values 5, 0, -3 the steps produce the faces (0,1,2) and
    /// (2,4,3).
    /// </summary>
    private void AddFaceToMeshDiagram
    (
      ref Mesh3 mesh,
      Point3[] pointsToAdd,
      Color vertexColor,
      ref bool wasAddedOnlyOneVertex
    )
    {
      if (mesh == null) return;
      var addedMultiplePoints = true;
      mesh.AddVertex(pointsToAdd[0]);
      mesh.AddVertexColor(vertexColor);
      if (pointsToAdd.Length == 2)
      {
        mesh.AddVertex(pointsToAdd[1]);
        mesh.AddVertexColor(vertexColor);
        addedMultiplePoints = false;
      }
      // Two axis-only steps in a row add no face, because all their vertices lie on the axis.
      if (wasAddedOnlyOneVertex && addedMultiplePoints)
      {
        wasAddedOnlyOneVertex = true;
        return;
      }
      var verts = mesh.Vertices;
      var n = verts.Count;
      // The first sample cannot close a face yet, so only the flag is recorded.
      if (n < 3)
      {
        wasAddedOnlyOneVertex = addedMultiplePoints;
        return;
      }
      if (!wasAddedOnlyOneVertex && !addedMultiplePoints)
      {
        mesh.AddFace
          (n - 4, n - 3, n - 1, n - 2);
        wasAddedOnlyOneVertex = false;
        return;
      }
      if (addedMultiplePoints)
      {
        mesh.AddFace
          (n - 3, n - 2, n - 1);
        wasAddedOnlyOneVertex = true;
        return;
      }
      mesh.AddFace
        (n - 3, n - 1, n - 2);
      wasAddedOnlyOneVertex = false;
    }

  }
}
