/*
 * Lays a row of quad truss cells across a surface and can shift the cell boundaries to even out
 * corner angles. The constructor spreads nCells-1 boundary parameters evenly and turns them
 * through TrussSurface into one flat point list. Each cell gets four indices into that list.
 * Geometry gathers five line lists from every cell and joins them, merging chord segments where a
 * cell reports valence 1. relax repeatedly takes the finite-difference gradient of cell angle
 * energy from Forces, moves params_ and rebuilds positions_, which must always follow params_.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities.SurfaceToTruss
{
  /// <summary>
  /// Parametric truss, the geometry is defined by a surface and double parameters.
  /// </summary>
  public class Truss
  {
    /// <summary>
    /// Wraps the input surface with the flip and swap options; every truss point is evaluated
    /// through it.
    /// </summary>
    protected TrussSurface surface_;

    /// <summary>
    /// Flat point list shared by all cells, 2*nCells+2 long (8 for three cells). Even indices are
    /// sampled with second argument 1. Odd ones are sampled with 0, or come from the projection
    /// when a target direction is set.
    /// </summary>
    protected List<Point3d> positions_;

    /// <summary>
    /// Interior boundary parameters along the first surface argument. Without a target direction
    /// each boundary has two entries, one per edge, so its two points slide independently; with
    /// one, a single entry drives both.
    /// </summary>
    protected List<double> params_;

    /// <summary>
    /// A zero vector means no target direction; withTargetDir tests exactly this, and it decides
    /// the layout of params_ and positions_.
    /// </summary>
    protected Vector3d targetDir_;

    /// <summary> Flag whether to target any direction or whether to follow perpendicular curves on the surface.</summary>
    protected bool withTargetDir { get { return targetDir_.SquareLength != 0; } }

    /// <summary>
    /// Returns the live list, not a copy; Forces copies it before perturbing points.
    /// </summary>
    public List<Point3d> Positions { get { return positions_; } }

    /// <summary>
    /// One cell per span, in order; neighbouring cells share two points of positions_.
    /// </summary>
    protected List<TrussCell> cells_ = new List<TrussCell>();

    /// <summary>
    /// cellType 1 to 6 picks a cell layout, and any other value gives the Vierendeel cell.
    /// targetDir is stored before InitParams because withTargetDir shapes the parameter list.
    /// </summary>
    public Truss(Surface surf, int cellType, int nCells, bool flipU, bool flipV, bool swapUV, bool relax, Vector3d targetDir)
    {
      surface_ = new TrussSurface(surf, flipU, flipV, swapUV);
      targetDir_ = targetDir;

      // Without this check, an empty cells_ would make the boundary flags at the end fail.
      if (nCells < 1)
        throw new ArgumentException("Number of cells must be at least 1.");

      // Parameters come first because InitPositions reads params_.
      InitParams(nCells);
      positions_ = InitPositions();

      for (int i = 0; i < nCells; i++)
      {
        // Corners go around the quad: start on edge 1, start on edge 0, end on edge 0, end on edge
        // 1. For cell 1 this gives indices 2, 3, 5, 4, and the first two are cell 0's last two.
        int i2 = 2 * i;
        var baseInds = new List<int>() { i2, i2 + 1, i2 + 3, i2 + 2 };
        switch (cellType)
        {
          case 1: cells_.Add(new TrussCellPratt(baseInds)); break;
          case 2: cells_.Add(new TrussCellWarren(baseInds)); break;
          case 3: cells_.Add(new TrussCellWarrenVerticals(baseInds)); break;
          case 4: cells_.Add(new TrussCellK(baseInds)); break;
          case 5: cells_.Add(new TrussCellDiamond(baseInds)); break;
          case 6: cells_.Add(new TrussCellDiamondStraight(baseInds)); break;
            default: cells_.Add(new TrussCellVierendeel(baseInds)); break;
        }


      }

      // First cell closes the start side, last cell the end side; with one cell both flags land on
      // the same cell.
      cells_[0].Boundaries[0] = true;
      cells_[cells_.Count - 1].Boundaries[1] = true;
    }

    /// <summary>
    /// For nCells 3 without a target direction params_ becomes 1/3, 1/3, 2/3, 2/3; with one it
    /// becomes 1/3, 2/3. nCells 1 leaves it empty.
    /// </summary>
    protected void InitParams(int nCells)
    {
      params_ = new List<double>();

      for (int i = 0; i < nCells - 1; i++)
      {
        var p = (i + 1d) / nCells;
        params_.Add(p);

        if (!withTargetDir)
          params_.Add(p);
      }
    }

    /// <summary>
    /// Two fixed corners at parameter 0 come first, then the boundary points, then two fixed
    /// corners at parameter 1. Placeholders are appended before each InitPosition call so it can
    /// write its slots by index.
    /// </summary>
    protected List<Point3d> InitPositions()
    {
      double uMax = 1.0;
      double uMin = 0.0;
      double vMin = 0.0;
      double vMax = 1.0;

      var sp = new List<Point3d>() { surface_.PointAt(vMin, uMax), surface_.PointAt(vMin, uMin) };

      for (int i = 0; i < params_.Count; i++)
      {
        sp.Add(new Point3d());
        if (withTargetDir)
          sp.Add(new Point3d());

        InitPosition(i, sp);
      }
      
      sp.Add(surface_.PointAt(vMax, uMax));
      sp.Add(surface_.PointAt(vMax, uMin));

      return sp;
    }

    /// <summary>
    /// Writes only the points driven by params_[ind], which lets Forces update one parameter in a
    /// copy. Without a target direction, even ind goes to edge 1 and odd ind to edge 0, so
    /// params_[2] lands at positions[4]. With one, slots 2*ind+2 and 2*ind+3 are filled, the second
    /// from TrussUtils.SurfaceBoundaryPointProjection.
    /// </summary>
    protected void InitPosition(int ind, List<Point3d> positions)
    {
      double uMax = 1.0;
      double uMin = 0.0;

      if (!withTargetDir)
      {
        double parr = params_[ind];
        double uv = ind % 2 == 0 ? uMax : uMin;
        positions[ind + 2] = surface_.PointAt(parr, uv);
      }
      else
      {
        double parr = params_[ind];
        positions[ind * 2 + 2] = surface_.PointAt(parr, uMax);
        positions[ind * 2 + 3] = TrussUtils.SurfaceBoundaryPointProjection(new Point3d(parr, uMax, 0), targetDir_, surface_, 1e-10, 30);
      }
    }

    /// <summary>
    /// Concatenates the cells' line lists index by index. For chord lists 0 and 1, a valence of 1
    /// in the current cell turns the previous cell's last line and this cell's first line, which
    /// meet at the shared corner, into one line. For example, (a, P) and (P, b) become (a, b).
    /// </summary>
    public List<List<Line>> Geometry()
    {
      var geom = cells_[0].geometry(positions_);

      for (int i = 1; i < cells_.Count; i++)
      {
        var ccell = cells_[i].geometry(positions_);

        var bpInds = cells_[i].BasePointValences();
        for (int baseCurveInd = 0; baseCurveInd < 2; baseCurveInd++)
        {
          if (bpInds[baseCurveInd] == 1)
          {
            var gLine = geom[baseCurveInd].Last();
            var cLine = ccell[baseCurveInd].First();

            geom[baseCurveInd].RemoveAt(geom[baseCurveInd].Count - 1);
            geom[baseCurveInd].Add(new Line(gLine.From, cLine.To));

            ccell[baseCurveInd].RemoveAt(0);
          }
          geom[baseCurveInd].AddRange(ccell[baseCurveInd]);
        }

        // geom.Count comes from the first cell, so every cell has to return the same number of
        // lists.
        for (int gridCurveInd = 2; gridCurveInd < geom.Count; gridCurveInd++)
        {
          geom[gridCurveInd].AddRange(ccell[gridCurveInd]);
        }
      }
      return geom;
    }

    /// <summary>
    /// Damped gradient descent on angle energy; it stops after maxIter passes or once no point
    /// moves more than moveLimit, logging each pass into info.
    /// </summary>
    public void relax(
      out string info,
      int maxIter = 30, double accelerationFactor = 0.1,
      double dampingFactor = 0.8, double moveLimit = 1e-6)
    {
      info = "";
      // A single cell has no interior boundary, so there is nothing to move.
      if (params_.Count == 0)
      {
        info = "No parameters to defined for the truss which could be used for dynamic relaxation.";
        return;
      }

      // The step cap shrinks with cell count and damping: four cells and factor 0.1 give 0.025,
      // then 0.02 and 0.016 with damping 0.8.
      double maxAcc = 1.0 / (double)cells_.Count() * accelerationFactor;
      var vel = new List<double>(new double[params_.Count()]);

      for (int iter = 0; iter < maxIter; iter++)
      {
        info += string.Format("iteration {0}\n", iter);

        var acc = Forces();
        double maxForce = acc.Max(a => Math.Abs(a));
        // Scaling keeps the ratios and makes the largest magnitude equal the cap; an all-zero
        // force list stays as it is.
        if (maxForce > maxAcc)
          acc = acc.Select(i => i / maxForce * maxAcc).ToList();

        maxAcc *= dampingFactor;
        // Where velocity and force disagree in sign the momentum is dropped and restarts from the
        // force; otherwise the force adds up.
        vel = vel.Zip(acc, (first, second) => (first * second < 0) ? second : first + second).ToList();
        params_ = params_.Zip(vel, (first, second) => first + second).ToList();
        // Clamped before rebuilding positions so the end boundaries stay within [0, 1].
        params_ = Constrained(params_);


        var newPositions = InitPositions();


        // Convergence is measured as the largest point displacement in model space, not as
        // parameter change.
        double moveMax = 0.0;
        for (int i = 0; i < positions_.Count; i++)
          moveMax = Math.Max(moveMax, positions_[i].DistanceTo(newPositions[i]));
        positions_ = newPositions;

        info += string.Format("   maxDelta: {0}\n", moveMax);

        if (moveMax < moveLimit)
          break;
      }
    }

    /// <summary>
    /// Works on a copy and clamps only the outer entries: the first one, or two without a target
    /// direction, to at least 0 and the last one or two to at most 1.
    /// </summary>
    protected List<double> Constrained(List<double> vec)
    {
      var result = new List<double>(vec);
      for (int i = 0; i < (withTargetDir ? 1 : 2); i++)
      {
        result[i] = result[i] < 0.0 ? 0.0 : result[i];
        result[result.Count - 1 - i] = result[result.Count - 1 - i] > 1.0 ? 1.0 : result[result.Count - 1 - i];
      }
      return result;
    }

    public double AngleEnergy()
    {
      return cells_.Sum(i => i.angleEnergy(positions_));
    }

    /// <summary>
    /// Each parameter is raised by delta and its points are rebuilt in a copy of Positions; only
    /// the two cells sharing that boundary are re-evaluated. An energy rise of 2e-5 for delta 1e-4
    /// gives acceleration -0.2.
    /// </summary>
    public List<double> Forces(double delta = 0.0001)
    {
      var acceleration = new List<double>();

      int cellIndPrev = -1;
      double originalEnergy = 0.0;

      for (int i = 0; i < params_.Count; i++)
      {
        // Parameter i sits between cells cellInd and cellInd+1; without a target direction, i 2
        // and 3 both map to cell 1.
        int cellInd = withTargetDir ? i : i / 2;

        // The base energy is computed once per boundary and reused for both parameters of that
        // boundary.
        if (cellInd != cellIndPrev)
        {
          originalEnergy = cells_[cellInd].angleEnergy(Positions) + cells_[cellInd + 1].angleEnergy(Positions);
          cellIndPrev = cellInd;
        }

        var org = params_[i];
        params_[i] = org + delta;

        var positions2 = new List<Point3d>(Positions);
        InitPosition(i, positions2);

        var ang = cells_[cellInd].angleEnergy(positions2) + cells_[cellInd + 1].angleEnergy(positions2);
        // Restored so each difference starts from the unperturbed state.
        params_[i] = org;

        var acc = -1.0 * (ang - originalEnergy) / delta;
        acceleration.Add(acc);
      }
      return acceleration;
    }
  }

    /// <summary>
    /// Base for one quad span. Truss.Geometry joins lists 0 and 1, merging where the valence is 1,
    /// and appends the others unchanged.
    /// </summary>
    public abstract class TrussCell
  {
    /// <summary> Flags whether this cell(truss) is on the boundary.First element left, second right boundary.</summary>
    public List<bool> Boundaries{ get; } = new List<bool>(){ false, false, false, false };

    /// <summary>
    /// Four indices into the shared point list; corners 0 and 3 lie on one edge and 1 and 2 on the
    /// other.
    /// </summary>
    protected List<int> pInds_;

    /// <summary>
    /// Truss.Geometry reads only entries 0 and 1; a value of 1 merges that list's first line with
    /// the previous cell's last one.
    /// </summary>
    public abstract List<int> BasePointValences();

    public TrussCell(List<int> basePointInds)
    {
      pInds_ = basePointInds;
    }


    public abstract List<List<Line>> geometry(List<Point3d> basePoints);

    /// <summary>
    /// Each corner is split by one diagonal into two angles, eight in all. Corner 0, for example,
    /// gives side 0-1 to diagonal 0-2 and diagonal 0-2 to side 0-3.
    /// </summary>
    public virtual double angleEnergy(List<Point3d> basePoints)
    {
      var pts = pInds_.Select(i => basePoints[i]).ToList();

      var vec03 = pts[3] - pts[0];
      var vec12 = pts[2] - pts[1];
      var vec02 = pts[2] - pts[0];
      var vec13 = pts[3] - pts[1];
      var vec01 = pts[0] - pts[1];
      var vec23 = pts[3] - pts[2];

      var angles = new List<double>();
      angles.Add(Math.Abs(Vector3d.VectorAngle(-vec01, vec02)));
      angles.Add(Math.Abs(Vector3d.VectorAngle(vec02, vec03)));
      angles.Add(Math.Abs(Vector3d.VectorAngle(vec01, vec13)));
      angles.Add(Math.Abs(Vector3d.VectorAngle(vec13, vec12)));
      angles.Add(Math.Abs(Vector3d.VectorAngle(vec03, vec13)));
      angles.Add(Math.Abs(Vector3d.VectorAngle(vec13, vec23)));
      angles.Add(Math.Abs(Vector3d.VectorAngle(vec12, vec02)));
      angles.Add(Math.Abs(Vector3d.VectorAngle(vec02, -vec23)));

      return angleEnergySum(angles);
    }

    /// <summary>
    /// Each angle adds (π/4 / angle)², so π/4 gives 1, π/8 gives 4 and π/2 gives 0.25, and narrow
    /// angles dominate; a square scores 8. The 1e-6 floor avoids division by zero.
    /// </summary>
    protected double angleEnergySum(List<double> angles)
    {
      double opt = Math.PI / 4.0;
      double energy = 0.0;
      foreach (double ang in angles)
        energy += Math.Pow(opt / Math.Max(ang, 1e-6), 2.0);
      return energy;
    }
  }

  /// <summary>
  /// Side midpoints form an inner diamond in lists 2 and 3, and each chord is split at its
  /// midpoint. Valence 1 lets Truss.Geometry drop shared corners from the chords; end sides split
  /// at their midpoints appear only on boundary cells.
  /// </summary>
  class TrussCellDiamond : TrussCell
  {
    public TrussCellDiamond(List<int> basePointInds) : base(basePointInds) { }

    public override List<int> BasePointValences() { return new List<int>() { 1, 1, 1, 1 }; }

    public override List<List<Line>> geometry(List<Point3d> basePoints)
    {
      var pts = pInds_.Select(i => basePoints[i]).ToList();

      var pc = (pts[2] + pts[3]) * 0.5;
      var pd = (pts[0] + pts[1]) * 0.5;
      var pe = (pts[0] + pts[3]) * 0.5;
      var pf = (pts[1] + pts[2]) * 0.5;
      var cedge0 = new List<Line>() { new Line(pts[0], pe), new Line(pe, pts[3]) };
      var cedge1 = new List<Line>() { new Line(pts[1], pf), new Line(pf, pts[2]) };
      var grid0 = new List<Line>() { new Line(pd, pe), new Line(pf, pc) };
      var grid1 = new List<Line>() { new Line(pe, pc), new Line(pd, pf)};


      var boundszip = new List<Line>();
      if (Boundaries[0])
      {
        boundszip.Add(new Line(pts[1], pd));
        boundszip.Add(new Line(pd, pts[0]));
      }
      if (Boundaries[1])
      {
        boundszip.Add(new Line(pts[2], pc));
        boundszip.Add(new Line(pc, pts[3]));
      }


      return new List<List<Line>>() { cedge0, cedge1, grid0, grid1, boundszip };
    }
  }

  /// <summary> Type of truss cell. Inherits from TrussCell.</summary>
  class TrussCellDiamondStraight : TrussCell
  {
    public TrussCellDiamondStraight(List<int> basePointInds) : base(basePointInds) { }

    /// <summary>
    /// Valence 2 on both chords, so no merging across cells.
    /// </summary>
    public override List<int> BasePointValences() { return new List<int>() { 2, 2, 2, 2 }; }

    /// <summary> Gets the geometry of the truss cell based on the cell inputs.</summary>
    public override List<List<Line>> geometry(List<Point3d> basePoints)
    {
      var pts = pInds_.Select(i => basePoints[i]).ToList();
      var diag0 = new Line(pts[0], pts[2]);
      var diag1 = new Line(pts[1], pts[3]);
      Point3d pc;
      // pc is the point on diag0 at t0 when the intersection call succeeds, and the corner average
      // otherwise.
      if (Rhino.Geometry.Intersect.Intersection.LineLine(diag0, diag1, out double t0, out double t1))
        pc = diag0.PointAt(t0);
      else
        pc = (pts[0] + pts[1] + pts[2] + pts[3]) / 4.0;
      // Chords stay single lines, and the diagonals are split at pc into lists 2 and 3.
      var cross0 = new List<Line>() { new Line(pts[0], pts[3]) };
      var cross1 = new List<Line>() { new Line(pts[1], pts[2]) };
      var topbot0 = new List<Line>() { new Line(pts[1], pc), new Line(pc, pts[3]) };
      var topbot1 = new List<Line>() { new Line(pts[0], pc), new Line(pc, pts[2]) };

      var boundszip = new List<Line>();
      if (Boundaries[0])
        boundszip.Add(new Line(pts[1], pts[0]));
      if(Boundaries[1])
        boundszip.Add(new Line(pts[2], pts[3]));


      return new List<List<Line>>() { cross0, cross1, topbot0, topbot1, boundszip };
    }
  }

  /// <summary> Type of truss cell. Inherits from TrussCell.</summary>
  class TrussCellK : TrussCell
  {
    public TrussCellK(List<int> basePointInds) : base(basePointInds) { }

    public override List<int> BasePointValences() { return new List<int>() { 3, 3, 2, 2 }; }

    /// <summary> Gets the geometry of the truss cell based on the cell inputs.</summary>
    public override List<List<Line>> geometry(List<Point3d> basePoints)
    {
      var pts = pInds_.Select(i => basePoints[i]).ToList();
      // Both diagonals from the start corners meet at the end-side midpoint pc. The end side is
      // always emitted split at pc and the start side only for the first cell, so each shared side
      // appears once.
      var pc = (pts[2] + pts[3]) * 0.5;
      var cross0 = new List<Line>() { new Line(pts[0], pts[3]) };
      var cross1 = new List<Line>() { new Line(pts[1], pts[2]) };
      var topbot0 = new List<Line>() { new Line(pts[1], pc) };
      var topbot1 = new List<Line>() { new Line(pts[0], pc) };

      var boundszip = new List<Line>();
      boundszip.Add(new Line(pts[2],pc)); 
      boundszip.Add(new Line(pc,pts[3]));
      if (Boundaries[0])
        boundszip.Add(new Line(pts[1], pts[0]));


      return new List<List<Line>>() { cross0, cross1, topbot0, topbot1, boundszip };
    }
  }

  /// <summary> Type of truss cell. Inherits from TrussCell.</summary>
  class TrussCellPratt : TrussCell
  {
    public TrussCellPratt(List<int> basePointInds) : base(basePointInds) { }

    public override List<int> BasePointValences() { return new List<int>() { 3, 2, 3, 2 };}

    /// <summary> Gets the geometry of the truss cell based on the cell inputs.</summary>
    public override List<List<Line>> geometry(List<Point3d> basePoints)
    {
      var pts = pInds_.Select(i => basePoints[i]).ToList();
      var cross0 = new List<Line>() { new Line(pts[0], pts[3]) };//diag descending 
      var cross1 = new List<Line>() { new Line(pts[1], pts[2]) };//diag ascending
      // Lists 0 and 1 run along the edges (corner 0 to 3, 1 to 2); list 2 is the one diagonal,
      // corner 1 to 3, and list 3 stays empty.
      var vert = new List<Line>() { new Line(pts[1], pts[3]) }; //verticals
      var hor0 = new List<Line>();

      // The end side is always added and the start side only for the first cell, so each shared
      // side is drawn once.
      hor0.Add(new Line(pts[2], pts[3]));
      if(Boundaries[0])
        hor0.Add(new Line(pts[1], pts[0]));

      return new List<List<Line>>() { cross0, cross1, vert, new List<Line>(), hor0 };
    }
  }

  /// <summary> Type of truss cell. Inherits from TrussCell.</summary>
  class TrussCellVierendeel : TrussCell
  {
    public TrussCellVierendeel(List<int> basePointInds) : base(basePointInds) { }

    public override List<int> BasePointValences() { return new List<int>() { 2, 2, 2, 2 }; }

    /// <summary> Gets the geometry of the truss cell based on the cell inputs.</summary>
    public override List<List<Line>> geometry(List<Point3d> basePoints)
    {
      // Chords and sides only; empty lists 2 and 3 keep the five-list shape Truss.Geometry
      // expects.
      var pts = pInds_.Select(i => basePoints[i]).ToList();
      var cross0 = new List<Line>() { new Line(pts[0], pts[3]) };//diag descending 
      var cross1 = new List<Line>() { new Line(pts[1], pts[2]) };//diag ascending
      var hor0 = new List<Line>();

      hor0.Add(new Line(pts[2], pts[3]));
      if (Boundaries[0])
        hor0.Add(new Line(pts[1], pts[0]));
      
      return new List<List<Line>>() { cross0, cross1, new List<Line>(), new List<Line>(), hor0 };
    }
  }
  /// <summary> Type of truss cell. Inherits from TrussCell.</summary>
  class TrussCellWarren : TrussCell
  {
    public TrussCellWarren(List<int> basePointInds) : base(basePointInds) { }

    public override List<int> BasePointValences() { return new List<int>() { 1, 2, 2, 1 }; }

    /// <summary> Gets the geometry of the truss cell based on the cell inputs.</summary>
    public override List<List<Line>> geometry(List<Point3d> basePoints)
    {
      var pts = pInds_.Select(i => basePoints[i]).ToList();
      // Corners 1 and 2 both join the chord midpoint bottom, forming a V. Valence 1 on list 0
      // merges chord halves across cells: (bottom_prev, P) and (P, bottom) become (bottom_prev,
      // bottom).
      Point3d bottom = (pts[0] + pts[3]) * 0.5;
      

      var cross0 = new List<Line>() { new Line(pts[0], bottom), new Line(bottom, pts[3]) };//diag descending
      var cross1 = new List<Line>() { new Line(pts[1], pts[2]) };//diag ascending
      var cross2 = new List<Line>() { new Line(pts[1], bottom) };//diag ascending
      var cross3 = new List<Line>() { new Line(bottom, pts[2]) };//diag ascending
      var hor = new List<Line>();
      // Sides appear only at the two ends of the truss.
      if (Boundaries[0])
        hor.Add(new Line(pts[1], pts[0]));
      if (Boundaries[1])
        hor.Add(new Line(pts[2], pts[3]));

      return new List<List<Line>>() { cross0, cross1, cross2, cross3, hor };
    }
  }
  /// <summary> Type of truss cell. Inherits from TrussCell.</summary>
  class TrussCellWarrenVerticals : TrussCell
  {
    public TrussCellWarrenVerticals(List<int> basePointInds) : base(basePointInds) { }

    public override List<int> BasePointValences() { return new List<int>() { 2, 3, 3, 2 }; }

    /// <summary> Gets the geometry of the truss cell based on the cell inputs.</summary>
    public override List<List<Line>> geometry(List<Point3d> basePoints)
    {
      var pts = pInds_.Select(i => basePoints[i]).ToList();
      // List 2 and list 3 form a V from corner 1 through pc to corner 2; pd-pc spans the cell
      // between the chord midpoints.
      var pc = (pts[0] + pts[3]) * 0.5; //upper middle point
      var pd = (pts[1] + pts[2]) * 0.5; //lower middle point
      var cross0 = new List<Line>() { new Line(pts[0], pc), new Line(pc, pts[3]) };//diag descending
      var cross1 = new List<Line>() { new Line(pts[1], pd), new Line(pd, pts[2]) };//diag ascending
      var cross2 = new List<Line>() { new Line(pts[1], pc) };//diag ascending
      var cross3 = new List<Line>() { new Line(pc, pts[2]) };//diag ascending

      var hor = new List<Line>();
      
      // Each cell adds its end side, and the start side only for the first cell.
      hor.Add(new Line(pd, pc));
      hor.Add(new Line(pts[2], pts[3]));
      if (Boundaries[0])
        hor.Add(new Line(pts[1], pts[0]));

      return new List<List<Line>>() { cross0, cross1, cross2, cross3, hor };
    }
  }
}
