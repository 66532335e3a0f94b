/*
 * Builds solid Rhino Brep symbols for point forces, point moments, joints and supports, and
 * returns each one as a list of Grasshopper geometric goo produced by JoinBrep. The arrow and
 * moment symbols are first modelled along world Z at the given point, then carried onto a plane
 * whose normal is the negated vector through OrientateGeometry. The joint and support symbols are
 * assembled on a local plane from the protected Sphere, Cylinder, Prism and Pyramid helpers, with
 * a six-entry condition array choosing the parts. Sizes come from JointScale, SupportScale and
 * Tolerance on the base class.
 */
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Supports;
using System;
using System.Collections.Generic;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace Quadaria.GHopper.UIParametric

{
    public class SymbolBuilderBrep : SymbolsBuilder
    {
        /// <summary>
        /// Multiplied by JointScale to give the base size of every joint part.
        /// </summary>
        private static readonly double JointSizeFactor = 0.5;

        private static readonly double ForceArrowHeadWidth = 0.1;

        /// <summary>
        /// Derived as one fifth of the head width: 0.1 / 5 = 0.02.
        /// </summary>
        private static readonly double ForcePipeWidth = ForceArrowHeadWidth / 5.0;

        /// <summary>
        /// Multiplied by SupportScale to give the base size of every support part.
        /// </summary>
        private static readonly double SupportSizeFactor = 0.5;

        private const double ForceLength = 1.0;

        public SymbolBuilderBrep() { }

        #region public

        /// <summary>
        /// All sizes are proportional to force.Length * scale. For example, length 12 at scale 1
        /// gives a head 1 high and about 0.545 wide, and a shaft of radius 0.06.
        /// </summary>
        public override List<IGH_GeometricGoo> BuildArrowSymbol(Point3 p0, Vector3 force, double scale)
        {
            double forceScale = force.Length * scale;
            double pipeWidth = forceScale / 200.0;
            double arrowHeadHeight = forceScale / 12.0;
            double arrowHeadWidth = forceScale / 22.0;

            List<Brep> breps = new List<Brep>();

            Plane originPlane = new Plane(ToRhino.Convert(p0), Vector3d.ZAxis);
            // The normal is the negated force, so once Z is mapped onto it the shaft trails behind
            // p0 and the cone apex at p0 points along the force.
            Plane force_plane = new Plane(ToRhino.Convert(p0), ToRhino.Convert(force) * (-1));
            // A Rhino cone has its apex at the plane origin and its base one height along the
            // normal, so the apex sits on p0.
            Cone cone = new Cone(originPlane, arrowHeadHeight, arrowHeadWidth);
            breps.Add(cone.ToBrep(true));

            Circle bottomCircle = new Circle(cone.BasePoint, pipeWidth);
            // The shaft length is forceScale minus the head height, so the whole arrow spans
            // forceScale. In the example that is 12 - 1 = 11 for the shaft.
            Cylinder cyl = new Cylinder(bottomCircle, forceScale - arrowHeadHeight);
            breps.Add(cyl.ToBrep(true, true));

            var symbol = new List<IGH_GeometricGoo>(JoinBrep(breps));
            OrientateGeometry(symbol, originPlane, force_plane);

            return symbol;
        }

        /// <summary>
        /// Expects condition to hold at least six entries. Entries 3 to 5 choose a sphere or
        /// cylinders, and entries 0 to 2 choose prisms. For example, JointScale 1 gives scale 0.5,
        /// an offset of 0.3 and a sphere radius of 0.25.
        /// </summary>
        public override List<IGH_GeometricGoo> BuildJointSymbol(CoordinateSystem3 localCooSys, bool[] condition)
        {
            List<Brep> breps = new List<Brep>();
            double scale = (JointSizeFactor * JointScale);
            Plane3 localPlane = new Plane3(localCooSys.PointAt(scale * 0.6, 0, 0), localCooSys.X, localCooSys.Y); // to make the symbol not intersect the joint.

            if (condition[3] || condition[4] || condition[5])
            {
                // When all three of entries 3 to 5 are set, one sphere replaces the three
                // cylinders.
                if (condition[3] && condition[4] && condition[5]) // Has Orientation freedom.
                    breps.Add(Sphere(new Quadaria.Geometry.Plane3(localCooSys.PointAt(scale * 0.6, 0, 0), localCooSys.X), scale * 0.5));
                else
                {
                    for (int i = 3; i < 6; i++)
                    {
                        if (condition[i])
                            breps.Add(Cylinder(localPlane, i, scale * 0.5, scale * 0.5));
                    }
                }
            }

            for (int i = 0; i < 3; i++)
            {
                // Each set entry adds a prism 2*scale long with a 0.2*scale square section,
                // oriented by axis index i.
                if (condition[i])
                    breps.Add(Prism(localPlane, i, scale * 0.2, 0.2 * scale, scale * 2));
            }

            return new List<IGH_GeometricGoo>(JoinBrep(breps));
        }

        /// <summary>
        /// A zero moment or zero scale returns an empty list. Otherwise the radius is momentScale /
        /// 7, so 7 gives an arc of radius 1 sweeping 270 degrees.
        /// </summary>
        public override List<IGH_GeometricGoo> BuildMomentSymbol(Point3 p0, Vector3 m, double scale)
        {
            double momentScale = m.Length * scale;
            if (momentScale == 0) return new List<IGH_GeometricGoo>();

            double radius = momentScale / 7.0;
            double arrowHeadHeight = momentScale / 12.0;
            double arrowHeadWidth = momentScale / 22.0;
            double pipeWidth = momentScale / 200.0;
            Plane originPlane = new Plane(ToRhino.Convert(p0), Vector3d.ZAxis);
            Plane momentSysPlane = new Plane(ToRhino.Convert(p0), -ToRhino.Convert(m));
            double arcRotAngle = 1.5 * Math.PI;
            Arc arc = new Arc(originPlane, radius, arcRotAngle);
            // Only the sign of the component sum decides whether the arc is reversed, not the
            // moment's direction.
            double orientation = m.X + m.Y + m.Z;
            if (orientation < 0)
            {
                arc.Reverse();
            }
            // The tangent is read after any reversal, so the head is placed and aimed from the
            // arc's current start.
            Vector3d arcTangentAtStart = arc.TangentAt(0);
            Plane headRefPlane = new Plane(arc.PointAt(0), arcTangentAtStart);
            // Moves the plane back one head height along the tangent, so the cone's base lands on
            // the arc start and its apex lies beyond it.
            headRefPlane.Transform(Transform.Translation(arcTangentAtStart * -arrowHeadHeight));
            List<Brep> breps = new List<Brep>();
            // Wraps the arc in a flat-capped pipe of radius momentScale / 200, using Tolerance for
            // both fitting tolerances.
            breps.AddRange(Brep.CreatePipe(arc.ToNurbsCurve(), pipeWidth, false, PipeCapMode.Flat, false, Tolerance, Tolerance));
            Cone cone = new Cone(headRefPlane, arrowHeadHeight, arrowHeadWidth);
            breps.Add(cone.ToBrep(true));
            var symbol = new List<IGH_GeometricGoo>(JoinBrep(breps));
            OrientateGeometry(symbol, originPlane, momentSysPlane);
            return symbol;
        }

        /// <summary>
        /// A null support yields an empty list. Otherwise the symbol sits at the node's pos_disp
        /// and uses the support's local axes when it has them, else world X and Y.
        /// </summary>
        public override List<IGH_GeometricGoo> BuildSupportSymbol(Model model, Support support)
        {
            if (support == null)
                return new List<IGH_GeometricGoo>();

            Point3 p0 = model.nodes[support.node_ind].pos_disp;
            Plane3 refPlane = support.hasLocalCoosys ? new Plane3(p0, support.local_coosys.XAxis, support.local_coosys.YAxis) :
                new Plane3(p0, Vector3.XAxis, Vector3.YAxis);

            List<Brep> breps = new List<Brep>();
            double scale = (SupportSizeFactor * SupportScale);
            // If any of entries 3 to 5 is true, a thin cylinder is added for each entry among them
            // that is not true, so all three true adds none. If all three are false, a small
            // sphere is used instead.
            if (support.Condition[3] == true || support.Condition[4] == true || support.Condition[5] == true)
            {
                for (int i = 3; i < 6; i++)
                {
                    if (support.Condition[i] != true)
                        breps.Add(Cylinder(refPlane, i, scale * 0.1, scale));
                }
            }
            else
                breps.Add(Sphere(new Plane3(refPlane.Origin, Vector3.XAxis), 0.2 * scale));


            // All of 3 to 5 false gives a full pyramid. Entry 3 false with 4 true gives a blade
            // along X, and the reverse case gives a blade turned by the swapped axes. Every other
            // case, meaning 3 and 4 both true, or both false with 5 true, gives a cube.
            if (support.Condition[3] != true && support.Condition[4] != true && support.Condition[5] != true)
                breps.AddRange(Pyramid(refPlane, scale * 0.8, scale * 0.8, -1));
            else if (support.Condition[3] != true && support.Condition[4] == true)
                breps.AddRange(Pyramid(refPlane, scale * 0.8, scale * 0.8, 0));
            else if (support.Condition[3] == true && support.Condition[4] != true)
                breps.AddRange(Pyramid(refPlane, scale * 0.8, scale * 0.8, 1));
            else
            {
                // The 0.8*scale cube is centred 0.4*scale below the origin, so its top face
                // touches the support point.
                Plane3 bladeRef = refPlane.MovedBy(-refPlane.ZAxis * scale * 0.4);
                breps.Add(Prism(bladeRef, 0, scale * 0.8, scale * 0.8, scale * 0.8));
            }

            // Prismatic supports
            Plane3 localRefPlane = refPlane.MovedBy(-scale * 0.9 * refPlane.ZAxis);
            // When only entry 2 of the first three is true, a single plate 0.1*scale thick
            // replaces the prisms. It is shifted a further half its thickness.
            if (support.Condition[0] != true && support.Condition[1] != true && support.Condition[2] == true)
            {
                localRefPlane = localRefPlane.MovedBy(-scale * 0.05 * refPlane.ZAxis);
                breps.Add(Prism(localRefPlane, 2, scale * 0.8, scale * 0.8, scale * 0.1));
            }
            else
            {
                // Otherwise, each of entries 0 to 2 that is not true adds a scale-long prism below
                // the pyramid.
                for (int i = 0; i < 3; i++)
                {
                    if (support.Condition[i] != true)
                        breps.Add(Prism(localRefPlane, i, scale * 0.2, scale * 0.2, scale));
                }
            }

            return new List<IGH_GeometricGoo>(JoinBrep(breps));
        }
        #endregion

        #region protected
        /// <summary>
        /// The sphere is centred on the plane origin.
        /// </summary>
        protected Rhino.Geometry.Brep Sphere(Plane3 refPlane, double radius)
        {
            Sphere sphere = new Sphere(ToRhino.Convert(refPlane), radius);
            return sphere.ToBrep();
        }

        /// <summary>
        /// Starts the circle half a length back along refPlane[axisIdx], so the capped cylinder is
        /// centred on the origin.
        /// </summary>
        protected Rhino.Geometry.Brep Cylinder(Plane3 refPlane, int axisIdx, double radius, double length)
        {
            Circle circ = new Circle(new Plane(ToRhino.Convert(refPlane.Origin - 0.5 * length * refPlane[axisIdx]),
                ToRhino.Convert(refPlane[axisIdx])), radius);
            Cylinder cyl = new Cylinder(circ, length);
            return cyl.ToBrep(true, true);
        }

        /// <summary>
        /// The box plane is spanned by refPlane[axisIdx + 1] and refPlane[axisIdx + 2], so the z
        /// interval runs along that plane's normal. All three intervals are symmetric about the
        /// origin.
        /// </summary>
        protected Rhino.Geometry.Brep Prism(Plane3 refPlane, int axisIdx, double x, double y, double z)
        {
            Box box = new Box(new Plane(ToRhino.Convert(refPlane.Origin), ToRhino.Convert(refPlane[axisIdx + 1]), ToRhino.Convert(refPlane[axisIdx + 2])),
                new Interval(-x * 0.5, x * 0.5), new Interval(-y * 0.5, y * 0.5), new Interval(-z * 0.5, z * 0.5));
            return box.ToBrep();
        }

        /// <summary>
        /// Joins five faces into a solid: a square base of side baseDepth at depth height below the
        /// origin, plus four sides rising to the origin. The result is a point-topped pyramid for
        /// index -1, or a ridge-topped wedge for 0 and 1.
        /// </summary>
        protected IEnumerable<Brep> Pyramid(Plane3 refPlane, double height, double baseDepth, int bladeDirIdx = -1)
        {
            bool isBlade = bladeDirIdx == 0 || bladeDirIdx == 1;
            Plane3 local = refPlane;
            // Index 1 swaps the axes, so the ridge runs along the original Y axis instead of X.
            if (bladeDirIdx == 1)
                local = new Plane3(local.Origin, -local.YAxis, local.XAxis);

            Point3 tCenter = local.Origin - height * local.ZAxis;
            Point3 tA = tCenter - 0.5 * baseDepth * local.XAxis - 0.5 * baseDepth * local.YAxis;
            Point3 tB = tCenter + 0.5 * baseDepth * local.XAxis - 0.5 * baseDepth * local.YAxis;
            Point3 tC = tCenter + 0.5 * baseDepth * local.XAxis + 0.5 * baseDepth * local.YAxis;
            Point3 tD = tCenter - 0.5 * baseDepth * local.XAxis + 0.5 * baseDepth * local.YAxis;
            Point3 dirFaceA = local.Origin;
            Point3 dirFaceB = local.Origin;
            // For a blade, the apex splits into a ridge of length baseDepth along local X, centred
            // on the origin.
            if (isBlade)
            {
                dirFaceA -= local.XAxis * 0.5 * baseDepth;
                dirFaceB += local.XAxis * 0.5 * baseDepth;
            }
            return Brep.CreateSolid(new[]
            {
                Brep.CreateFromCornerPoints(ToRhino.Convert(tA), ToRhino.Convert(tB), ToRhino.Convert(tC), ToRhino.Convert(tD), Tolerance),
                Brep.CreateFromCornerPoints(ToRhino.Convert(tA),ToRhino.Convert(tB), ToRhino.Convert(dirFaceB), ToRhino.Convert(dirFaceA), Tolerance),
                Brep.CreateFromCornerPoints(ToRhino.Convert(tB),ToRhino.Convert(tC), ToRhino.Convert(dirFaceB), Tolerance),
                Brep.CreateFromCornerPoints(ToRhino.Convert(tC),ToRhino.Convert(tD), ToRhino.Convert(dirFaceA), ToRhino.Convert(dirFaceB), Tolerance),
                Brep.CreateFromCornerPoints(ToRhino.Convert(tD),ToRhino.Convert(tA), ToRhino.Convert(dirFaceA), Tolerance)
            }, Tolerance);
        }

        #endregion
    }
}
