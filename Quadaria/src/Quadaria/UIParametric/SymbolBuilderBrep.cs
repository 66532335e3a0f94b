/*
 * Builds solid Rhino Brep symbols for a structural model (point-force arrows, moment arcs, joint
 * releases, distributed line loads and supports) and returns each symbol as a Grasshopper
 * geometric goo list. Arrow and moment symbols are modelled about the global Z axis at their
 * point. OrientateGeometry then carries them onto a plane whose normal is the negated load vector.
 * Line loads reuse BuildArrowSymbol at each division point between two piped guide lines, so their
 * arrows share the same scale. Supports are stacked downward from the support position by
 * repeatedly lowering one point's Z, then mapped into the support's local coordinate system when
 * it has one.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;

using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.Supports;

namespace Quadaria.UIParametric
{
	public class SymbolBuilderBrep : SymbolsBuilder
	{
		/// <summary>
		/// Joint sizes before JointScale: the rotational disc has radius 0.5 and the translational
		/// rod has radius 0.125. Both heights are half-lengths because the cylinders run from
		/// -height to +height, so at JointScale 1 the disc is 0.25 thick and the rod is 6.0 long.
		/// </summary>
		private static readonly double JointRotRadius = 0.5;
		private static readonly double JointTransRadius = JointRotRadius / 4;
		private static readonly double JointRotHeight = JointRotRadius / 4;
		private static readonly double JointTansHeight = JointRotRadius * 6;

		/// <summary>
		/// ForcePipeWidth (0.02) is used as the pipe radius for the two guide lines of a line load.
		/// </summary>
		private static readonly double ForceArrowHeadWidth = 0.1;
		private static readonly double ForcePipeWidth = ForceArrowHeadWidth / 5;

		/// <summary>
		/// Support symbol height is SupportHeightFactor times SupportScale, and every other support
		/// measure is a fraction of that height.
		/// </summary>
		private static readonly double SupportHeightFactor = 0.6;

		/// <summary>
		/// Multiplies the load vector when offsetting the line-load tail line; at 1.0 that offset
		/// equals the arrow length BuildArrowSymbol draws with LoadScale, so arrow tails meet the
		/// offset line.
		/// </summary>
		private const double ForceLength = 1.0;

		public SymbolBuilderBrep() : base() { }

		public override List<IGH_GeometricGoo> BuildArrowSymbol(Point3d p0, Vector3d force, double scale)
		{
			//Scale and calculation of several measures
			double forceLength = force.Length * scale;
			// Sizes are proportional to the drawn length: for example, a force of length 10 at
			// scale 1 gives shaft radius 0.05, head length about 0.833 and head radius about
			// 0.455.
			double forceShaftWidth = forceLength / 200;
			double forceHeadLength = forceLength / 12;
			double forceHeadWidth = forceLength / 22;

			var brepElements = new List<Brep>();

			// The arrow is first built along world Z using planeXY; planeForceAxis has normal
			// -force, so the later plane-to-plane mapping sends +Z to -force.
			var planeXY = new Plane(p0, Vector3d.ZAxis);
			var planeForceAxis = new Plane(p0, force * -1);

			//Arrow head
			var arrowHead = new Cone(planeXY, forceHeadLength, forceHeadWidth);
			// The cone's apex sits at p0 and its base circle lies at p0 plus the head length along
			// Z, so the tip of the finished arrow touches the point of application.
			brepElements.Add(arrowHead.ToBrep(true));

			//Arrow shaft
			var circleOnBase = new Circle(arrowHead.BasePoint, forceShaftWidth);
			// The shaft starts at the cone base and runs upward for the total length minus the
			// head length, so head plus shaft span exactly forceLength.
			var arrowShaft = new Cylinder(circleOnBase, forceLength - forceHeadLength);
			brepElements.Add(arrowShaft.ToBrep(true, true));

			List<IGH_GeometricGoo> geometries =
				new List<IGH_GeometricGoo>{ (IGH_GeometricGoo)(JoinBrep(brepElements)) };

			// After mapping, the tail lies along -force and the tip points along force, ending at
			// p0.
			OrientateGeometry(geometries, planeXY, planeForceAxis);
			return geometries;
		}

		public override List<IGH_GeometricGoo> BuildJointSymbol(
			Point3d p0, bool[] condition, Plane localCoSys)
		{

			var brepElements = new List<Brep>();
			Plane globalCoSys = new Plane(p0, Vector3d.XAxis, Vector3d.YAxis);

			// Indices 3 to 5 are the rotational conditions about x, y and z; when all three are
			// set, a single sphere replaces the three discs.
			if (condition[3] | condition[4] | condition[5])
			{
				if (condition[3] && condition[4] && condition[5])
				{
					brepElements.Add(new Sphere(p0, JointRotRadius * JointScale).ToBrep());
				}
				else
				{
					if (condition[3])
					{
						// Discs are built in the global XY plane at p0 and rotated a quarter turn
						// about Y (for x) or X (for y) so their axis matches the released
						// direction. The z disc needs no rotation, and each disc is then mapped
						// from the global frame into localCoSys.
						var cylinder = Cylinder_RxRyRz(p0, globalCoSys, Vector3d.YAxis, JointScale, false);
						cylinder.Transform(Transform.PlaneToPlane(globalCoSys, localCoSys));
						brepElements.Add(cylinder);

					}
					if (condition[4])
					{
						var cylinder = Cylinder_RxRyRz(p0, globalCoSys, Vector3d.XAxis, JointScale, false);
						cylinder.Transform(Transform.PlaneToPlane(globalCoSys, localCoSys));
						brepElements.Add(cylinder);
					}

					if (condition[5])
					{
						var cylinder = Cylinder_RxRyRz(p0, globalCoSys, Vector3d.ZAxis, JointScale, condition[5]);
						cylinder.Transform(Transform.PlaneToPlane(globalCoSys, localCoSys));
						brepElements.Add(cylinder);
					}
				}
			}

			// Indices 0 to 2 are translational conditions; each adds a long thin rod along the
			// matching axis of localCoSys, centred at p0.
			if (condition[0] | condition[1] | condition[2])
			{
				if (condition[0])
				{
					Vector3d axis = localCoSys.XAxis;
					brepElements.Add(Cylinder_TxTyTz(p0, globalCoSys, axis, JointScale));
				}
				if (condition[1])
				{
					Vector3d axis = localCoSys.YAxis;
					brepElements.Add(Cylinder_TxTyTz(p0, globalCoSys, axis, JointScale));
				}
				if (condition[2])
				{
					Vector3d axis = localCoSys.ZAxis;
					brepElements.Add(Cylinder_TxTyTz(p0, globalCoSys, axis, JointScale));
				}
			}
			return new List<IGH_GeometricGoo> { (IGH_GeometricGoo)JoinBrep(brepElements) };
		}

		public override List<IGH_GeometricGoo> BuildLineLoadSymbol(Point3d pointStart, Point3d pointEnd,
			Vector3d qStart, Vector3d qEnd, double lengthPerSection)
		{
			// start is the loaded line itself; end is the tail line, with each endpoint shifted by
			// minus its load vector times ForceLength and LoadScale, so it traces the arrow tails.
			var start = new Rhino.Geometry.Line(pointStart, pointEnd).ToNurbsCurve();

			var end = new Rhino.Geometry.Line(
				start.PointAtStart - qStart * ForceLength * LoadScale,
				start.PointAtEnd - qEnd * ForceLength * LoadScale).ToNurbsCurve();

			// Expects a positive lengthPerSection: for example, a line of length 5 with
			// lengthPerSection 2 gives ceil(2.5) = 3 sections, and DivideByCount with ends
			// included then returns 4 points.
			int sections = Convert.ToInt32(Math.Ceiling(start.GetLength() / lengthPerSection));

			var lineLoadElements = new List<IGH_GeometricGoo>();

			#region Arrow Shaft Pipe Geometry
			var breps = new List<Brep>();
			breps.AddRange(Brep.CreatePipe(start, ForcePipeWidth, false, PipeCapMode.Round, false,
				Tolerance, Tolerance));

			breps.AddRange(Brep.CreatePipe(end, ForcePipeWidth, false, PipeCapMode.Round, false,
				Tolerance, Tolerance));

			lineLoadElements.AddRange(JoinBreps(breps));
			#endregion

			Point3d[] points;
			start.DivideByCount(sections, true, out points);

			#region Arrow Heads
			var startToEndDistance = start.GetLength();
			foreach (var point in points)
			{
				// Interpolate Qs
				var qStartOnPoint = qStart + (qEnd - qStart) * (point.DistanceTo(pointStart) / startToEndDistance);
				// A zero vector would give an arrow with no length or direction, so that point
				// gets no arrow.
				if (qStartOnPoint.IsZero)
				{
					continue;
				}

				// Each arrow's tip lands on the loaded line and its tail on the end line, because
				// both use the same LoadScale.
				lineLoadElements.AddRange(BuildArrowSymbol(point, qStartOnPoint, LoadScale));
			}
			#endregion

			return lineLoadElements;
		}

		public override List<IGH_GeometricGoo> BuildMomentSymbol(
			Point3d p0, Vector3d m, double scale)
		{
			//Scale and calculation of several measures
			var momentLenght = m.Length * scale;
			// A zero moment or zero scale yields null instead of a geometry list, so callers must
			// handle null.
			if (momentLenght == 0)
			{
				return null;
			}
			// For example, |m| = 10 at scale 1 gives arc radius 0.5, head length about 0.286, head
			// radius about 0.143 and pipe radius 0.05.
			var momentRadius = momentLenght / 20;
			var arrowHeadLength = momentLenght / 35;
			var arrowHeadWidth = momentLenght / 70;
			var arrowPipeWidth = momentLenght / 200;

			var planeXY = new Plane(p0, Vector3d.ZAxis);
			// m *= -1 negates m itself, so both the plane normal and the sign test below use the
			// negated moment.
			var planeMomentAxis = new Plane(p0, m *= -1);

			var arcAng = 3.0 / 2.0 * Math.PI;
			var arc = new Arc(planeXY, momentRadius, arcAng);
			// The arc sweeps three quarters of a circle starting from the plane's X axis. It is
			// reversed when the negated moment's components sum to a negative value, that is, when
			// the original moment's components sum to a positive value.
			if ((m.X + m.Y + m.Z) < 0)
			{
				arc.Reverse();
			}
			// The tangent is taken after any reversal, so the arrow head is placed and aimed
			// from the arc's current start.
			var arcTan = arc.TangentAt(0);
			var arrowHeadBase = new Plane(arc.PointAt(0), arcTan);
			// Moving the plane back by the head length along the tangent puts the cone apex behind
			// the arc start and its base on the arc start, so the head closes onto the arc and
			// points along minus the tangent.
			arrowHeadBase.Transform(Transform.Translation(arcTan * -arrowHeadLength));

			var brepElements = new List<Brep>();

			Brep[] arrowShaft = Brep.CreatePipe(
				arc.ToNurbsCurve(), arrowPipeWidth, false, Rhino.Geometry.PipeCapMode.Flat, false, Tolerance, Tolerance);

			brepElements.AddRange(arrowShaft);

			//Arrow head
			var arrowHead = new Cone(arrowHeadBase, arrowHeadLength, arrowHeadWidth);

			brepElements.Add(arrowHead.ToBrep(true));

			List<IGH_GeometricGoo> geometries =
				new List<IGH_GeometricGoo>{ (IGH_GeometricGoo)(JoinBrep(brepElements)) };

			// Sends world Z to the negated original moment, so the arc encircles the moment axis.
			OrientateGeometry(geometries, planeXY, planeMomentAxis);

			return geometries;
		}

		public override List<IGH_GeometricGoo> BuildSupportSymbol(Support support)
		{

			if (support == null)
			{
				return null;
			}

			// With SupportScale 1: length 0.6, width 0.3, pipeWidth 0.075, both slab thicknesses
			// 0.05, ballShift 0.12 and ballsRadius 0.108. width is a half-side, so Cube and Prism
			// footprints are 2*width = length across.
			double length = SupportHeightFactor * SupportScale;

			double width = length / 2;
			double pipeWidth = length / 8;
			double pipeLength1 = length / 12;
			double pipeLength2 = length / 12;
			double ballShift = length / 5;
			double ballsRadius = ballShift * 0.9;

			Point3d point = ToRhino.Convert(support.position);

			// Condition order is the x, y, z translations followed by the rx, ry, rz rotations.
			IReadOnlyList<bool> cond = support.Condition;

			bool x = cond[0];
			bool y = cond[1];
			bool z = cond[2];
			bool rx = cond[3];
			bool ry = cond[4];
			bool rz = cond[5];

			var brepElements = new List<Brep>();

			#region Support type
			// The head hangs below the support point: fixed rx and ry give a cube, both free give
			// a pyramid, and exactly one fixed gives a prism whose ridge direction follows ry.
			// These three cases cover every combination of rx and ry.
			if (rx && ry)
			{ //Cube
				brepElements.Add(Cube(point, length, width));
			}
			else if (!rx && !ry)
			{ //Pyramid
				brepElements.Add(Pyramid(point, length, width));
			}
			else if (!rx || !ry)
			{ //Prism
				brepElements.Add(Prism(point, length, width, ry));
			}
			else
			{ //Default Cube (It should never occur)
				brepElements.Add(Cube(point, length, width));
			}
			#endregion

			#region Support cylinders
			// From here on, point tracks the bottom of the last added part; each layer is placed
			// there, and point is then lowered by that layer's height before the next one.
			point.Z = point.Z - length;
			// A free rz is shown as a round disc of radius width, and a fixed rz as a square slab
			// of the same thickness.
			if (!rz)
			{
				brepElements.Add(Cylinder_Rz(point, width, pipeLength1));
			}
			else
			{
				brepElements.Add(Cube(point, pipeLength1, width));
			}

			point.Z = point.Z - pipeLength1;

			brepElements.Add(Cube(point, pipeLength2, width));

			point.Z = point.Z - pipeLength2;
			#endregion

			#region Support bearing
			// Bearing: all three translations fixed gives a flat slab, and exactly one of x, y
			// fixed with z fixed gives two rollers. Every other combination falls to the
			// four-sphere branch.
			if (x && y && z)
			{// soporte fijo: xyz

				brepElements.Add(Cube(point, pipeWidth, width));

			}
			else if ((x && !y || !x && y) && z)
			{ // soportes deslizantes: xz, yz

				// Roller centres sit one ball radius below the slabs, offset by +width/2 and then
				// -width/2 (0.15 and -0.15 at width 0.3). The offset is along X when ry is fixed
				// and along Y otherwise.
				point.Z = point.Z - ballsRadius;
				Point3d otherPoint = point;
				if (ry)
				{
					otherPoint.X = otherPoint.X + width / 2;
				}
				else
				{
					otherPoint.Y = otherPoint.Y + width / 2;
				}
				brepElements.Add(Cylinder_TxTy(point, otherPoint, ballShift, width, ry));

				if (ry)
				{
					otherPoint.X = otherPoint.X - width;
				}
				else
				{
					otherPoint.Y = otherPoint.Y - width;
				}
				brepElements.Add(Cylinder_TxTy(point, otherPoint, ballShift, width, ry));
			}
			else if (!x && !y || !z)
			{ // soportes giratorios: *xy, *yz, *xz

				// Spheres go to the four corners (±width/2, ±width/2) in the order +X+Y, -X+Y,
				// -X-Y, +X-Y, moving point one width at a time.
				point.Z = point.Z - ballsRadius;
				point.X = point.X + width / 2;
				point.Y = point.Y + width / 2;
				brepElements.Add(new Sphere(point, ballShift).ToBrep());

				point.X = point.X - width;
				brepElements.Add(new Sphere(point, ballShift).ToBrep());

				point.Y = point.Y - width;
				brepElements.Add(new Sphere(point, ballShift).ToBrep());

				point.X = point.X + width;
				brepElements.Add(new Sphere(point, ballShift).ToBrep());

			}
			#endregion
			var geometries = new List<IGH_GeometricGoo>{ (IGH_GeometricGoo)JoinBrep(brepElements) };

			// The symbol was built in global axes at the support position; mapping that frame onto
			// local_coosys, moved to the same origin, rotates the symbol in place about the
			// position.
			if (support.hasLocalCoosys)
			{
				Plane aBaseCoSys =
					new Plane(ToRhino.Convert(support.position), Vector3d.XAxis, Vector3d.YAxis);
				Plane localCoSys = ToRhino.Convert(support.local_coosys);
				localCoSys.Origin = ToRhino.Convert(support.position);
				OrientateGeometry(geometries, aBaseCoSys, localCoSys);
			}

			return geometries;
		}

		private Brep Cube(Point3d p, double length, double width)
		{
			var points = new Point3d[8];
			var unitMove = new Vector3d()
			{
				X = width,
				Y = width,
				Z = 0
			};
			// Corners 0 to 3 form the top square at p.Z, each ±width from p in X and Y; corners 4
			// to 7 lie directly below them at p.Z - length.
			points[0] = p + unitMove;
			unitMove.X = -2 * width;
			unitMove.Y = 0;
			//pA
			points[1] = points[0] + unitMove;
			unitMove.X = 0;
			unitMove.Y = -2 * width;
			//pB
			points[2] = points[1] + unitMove;
			unitMove.X = 2 * width;
			unitMove.Y = 0;
			//pC
			points[3] = points[2] + unitMove;
			unitMove.X = 0;
			unitMove.Y = 0;
			unitMove.Z = -length;
			//pAA
			points[4] = points[0] + unitMove;
			//pBB
			points[5] = points[1] + unitMove;
			//pCC
			points[6] = points[2] + unitMove;
			//pDD
			points[7] = points[3] + unitMove;

			Brep[] cubeSides = Brep.CreateSolid(new[] {
				Brep.CreateFromCornerPoints(
					points[0],
					points[1],
					points[2],
					points[3],
					Tolerance),
				Brep.CreateFromCornerPoints(
					points[3],
					points[2],
					points[6],
					points[7],
					Tolerance),
				Brep.CreateFromCornerPoints(
					points[0],
					points[3],
					points[7],
					points[4],
					Tolerance),
				Brep.CreateFromCornerPoints(
					points[0],
					points[1],
					points[5],
					points[4],
					Tolerance),
				Brep.CreateFromCornerPoints(
					points[1],
					points[2],
					points[6],
					points[5],
					Tolerance),
				Brep.CreateFromCornerPoints(
					points[4],
					points[5],
					points[6],
					points[7],
					Tolerance) },
			Tolerance);
			Brep cubeElement = new Brep();

			// Only a single joined result is used; any other count returns the empty Brep created
			// above.
			if (cubeSides.Length == 1)
			{ //The function CreateSolid sometimes only returns 1 element with a list of 6 Breps.
				cubeElement = cubeSides[0];
			}
			return cubeElement;
		}

		private Brep Cylinder_Rz(Point3d p, double radius, double height)
		{
			// Circle(Point3d, radius) lies parallel to world XY, so the disc is horizontal, and
			// Height1 = -height extends it below p.
			Circle circle = new Circle(p, radius);
			Cylinder cylinder = new Cylinder(circle)
			{
				Height1 = -height
			};
			return cylinder.ToBrep(true, true);
		}

		private Brep Cylinder_TxTy(Point3d p, Point3d tp, double radius, double width, bool y)
		{
			// The circle starts horizontal at tp. A quarter turn through p, about X when y is true
			// and about Y otherwise, turns its axis to Y or X. Because tp is offset from p only
			// along the rotation axis, the centre stays at tp, and heights of ±width make each
			// roller 2*width long.
			Circle circle = new Circle(tp, radius);
			circle.Transform(y ? Transform.Rotation(Math.PI / 2, Vector3d.XAxis, p) : Transform.Rotation(Math.PI / 2, Vector3d.YAxis, p));
			Cylinder cylinder = new Cylinder(circle)
			{
				Height1 = -width,
				Height2 = width
			};
			return cylinder.ToBrep(true, true);
		}

		/// <summary>
		/// Builds a disc of radius JointRotRadius*scale and thickness 2*JointRotHeight*scale in the
		/// plane's orientation at p0. Unless z is true, the disc is turned a quarter turn about
		/// axis through p0, which tips its own axis into the horizontal.
		/// </summary>
		private Brep Cylinder_RxRyRz(Point3d p0, Plane plane, Vector3d axis, double scale, bool z)
		{
			Circle circle = new Circle(plane, p0, JointRotRadius * scale);
			Cylinder cylinder = new Cylinder(circle)
			{
				Height1 = -JointRotHeight * scale,
				Height2 = JointRotHeight * scale
			};
			Brep c = cylinder.ToBrep(true, true);
			if (!z)
				c.Transform(Transform.Rotation(Math.PI / 2, axis, p0));
			return c;
		}

		/// <summary>
		/// Builds the rod along the plane's Z axis; PlaneToPlane onto a plane at p0 whose normal is
		/// axis then swings it to lie along axis, still centred at p0.
		/// </summary>
		private Brep Cylinder_TxTyTz(Point3d p0, Plane plane, Vector3d axis, double scale)
		{
			Circle circle = new Circle(plane, p0, JointTransRadius * scale);
			Cylinder cylinder = new Cylinder(circle)
			{
				Height1 = -JointTansHeight * scale,
				Height2 = JointTansHeight * scale
			};
			Brep c = cylinder.ToBrep(true, true);
			c.Transform(Transform.PlaneToPlane(plane, new Plane(p0, axis)));
			return c;
		}

		private Brep Prism(Point3d p, double length, double width, bool ry)
		{
			var points = new Point3d[6];

			var unitMove = new Vector3d
			{
				X = 0,
				Y = width,
				Z = 0
			};
			// The top ridge runs along Y from p-width to p+width. The base is a 2*width square at
			// p.Z - length, with points 2 and 4 on the +X side and points 3 and 5 on the -X side.
			points[0] = p + unitMove;

			unitMove.X = 0;
			unitMove.Y = -width;
			points[1] = p + unitMove;

			unitMove.X = width;
			unitMove.Y = 0;
			unitMove.Z = -length;
			points[2] = points[1] + unitMove;
			points[4] = points[0] + unitMove;

			unitMove.X = -width;
			unitMove.Y = 0;
			unitMove.Z = -length;
			points[3] = points[1] + unitMove;
			points[5] = points[0] + unitMove;

			// Two sloping quads, two end triangles and the base close the wedge.
			Brep[] breps = Brep.CreateSolid(new[] {
				Brep.CreateFromCornerPoints(
					points[0],
					points[1],
					points[2],
					points[4],
					Tolerance),
				Brep.CreateFromCornerPoints(
					points[5],
					points[3],
					points[1],
					points[0],
					Tolerance),
				Brep.CreateFromCornerPoints(
					points[0],
					points[4],
					points[5],
					Tolerance),
				Brep.CreateFromCornerPoints(
					points[1],
					points[3],
					points[2],
					Tolerance),
				Brep.CreateFromCornerPoints(
					points[3],
					points[5],
					points[4],
					points[2],
					Tolerance) },
			Tolerance);
			Brep prismElement = new Brep();
			if (breps.Length == 1)
			{
				prismElement = breps[0];
			}

			// The ridge lies along Y by default; with ry fixed it is turned about Z through p to
			// lie along X.
			if (ry)
			{
				prismElement.Rotate(Math.PI / 2.0, Vector3d.ZAxis, p);
			}

			return prismElement;
		}

		private Brep Pyramid(Point3d p, double length, double width)
		{
			// tan(π/4) is 1, so high equals width up to rounding and the base is a square of side
			// 2*width.
			double high = width * Math.Tan(Math.PI / 4);

			var points = new Point3d[6];
			var unitMove = new Vector3d();

			// The apex is p itself, and base corners 1, 2, 4 and 5 lie at (±width, ±high), length
			// below it.
			points[0] = p;
			unitMove.X = width;
			unitMove.Y = high;
			unitMove.Z = -length;
			points[1] = p + unitMove;
			unitMove.X = -width;
			points[2] = p + unitMove;
			unitMove.X = 0;
			unitMove.Y = 0;
			points[3] = p + unitMove;
			unitMove.X = -width;
			unitMove.Y = -high;
			points[4] = p + unitMove;
			unitMove.X = width;
			points[5] = p + unitMove;

			Brep[] breps = Brep.CreateSolid(new[] {
				Brep.CreateFromCornerPoints(
				p,
				points[1],
				points[2],
				Tolerance),
				Brep.CreateFromCornerPoints(
				p,
				points[2],
				points[4],
				Tolerance),
				Brep.CreateFromCornerPoints(
				p,
				points[4],
				points[5],
				Tolerance),
				Brep.CreateFromCornerPoints(
				p,
				points[5],
				points[1],
				Tolerance),
				Brep.CreateFromCornerPoints(
				points[1],
				points[2],
				points[4],
				points[5],
				Tolerance)
			},
			Tolerance);

			Brep pyramidElement = new Brep();
			if (breps.Length == 1)
			{
				pyramidElement = breps[0];
			}
			return pyramidElement;
		}
	}
}
