/*
 * Turns each kind of beam cross-section into a 2D SectionShape in the y–z plane, working as a
 * visitor. Each Visit method reads the section's dimensions and picks a Draw helper, depending on
 * which widths, thicknesses and web are present. Coordinates are relative to the center of
 * gravity. Parametric shapes put their top at Zs and extend height downward, while point, polygon
 * and thin-walled sections subtract GetCenterOfGravityLocLoc from their stored points. Visit
 * methods return null where nothing is drawn. VisitComposite recurses through Accept, moves each
 * child shape into place and drops null children. The edge count chosen at construction is the
 * shared setting handed to every shape created.
 */
using System;
using System.Linq;
using Quadaria.Geometry;

namespace Quadaria.CrossSections.Geometry
{
    /// <summary>
    /// Implements the visitor with SectionShape as its result, so each croSec.Accept(this) call
    /// dispatches to the Visit method for that section's type and returns its shape or null.
    /// </summary>
    public class CrossSectionShapeBuilder : ICroSecBeamVisitor<SectionShape>
    {
        /// <summary>
        /// Precomputes the y and z values used by the box, U and flange-only drawings. y runs
        /// across the section and z runs up, and every value is relative to the center of gravity
        /// because the top sits at z = distanceTopToCog.
        /// </summary>
        private readonly struct TrapezoidalCoords
        {
            public TrapezoidalCoords(double distanceTopToCog, double lowerWidth, double lowerThick, double upperWidth, double upperThick, double height, double webThick)
            {
                Top = distanceTopToCog;
                TopWidthHalf = upperWidth * 0.5;
                UpperFlangeThick = upperThick;
                // The upper flange hangs down from the top; with upperThick 0 this equals Top,
                // which the no-flange box case relies on.
                UpperFlangeBottom = Top - upperThick;

                // Example: distanceTopToCog 120 and height 300 give Top 120 and Bottom -180.
                Bottom = Top - height;
                BottomWidthHalf = lowerWidth * 0.5;
                LowerFlangeThick = lowerThick;
                // The lower flange rises from the bottom; continuing the example, lowerThick 20
                // gives LowerFlangeTop -160.
                LowerFlangeTop = Bottom + lowerThick;

                // k is the horizontal change of the slanted web per unit of height. Bottom width
                // 400, top width 200 and height 300 give (200 - 100) / 300 = 1/3.
                var k = GetWebSlope(BottomWidthHalf, TopWidthHalf, height);
                // offset is the horizontal extent of a web of thickness webThick at slope k. With
                // webThick 10 and k = 1/3 it is 10 * sqrt(1 + 1/9), about 10.54. It is zero when
                // webThick is zero.
                var offset = GetWebOffset(webThick, k);

                // Outer flange corners take the plain half widths, so the outer faces stay at
                // ±BottomWidthHalf and ±TopWidthHalf.
                LowerFlangeTopLeft = -BottomWidthHalf;
                LowerFlangeTopRight = BottomWidthHalf;
                UpperFlangeBottomLeft = -TopWidthHalf;
                UpperFlangeBottomRight = TopWidthHalf;

                // Inner web faces move inward by offset; in the example the lower inner corners
                // sit at ±(200 - 10.54) = ±189.46.
                LowerFlangeTopLeftInner = LowerFlangeTopLeft + offset;
                LowerFlangeTopRightInner = LowerFlangeTopRight - offset;
                UpperFlangeBottomLeftInner = UpperFlangeBottomLeft + offset;
                UpperFlangeBottomRightInner = UpperFlangeBottomRight - offset;
            }

            public double Bottom { get; }
            public double BottomWidthHalf { get; }
            public double Top { get; }
            public double TopWidthHalf { get; }

            public double LowerFlangeThick { get; }
            public double LowerFlangeTop { get; }
            public double LowerFlangeTopLeft { get; }
            public double LowerFlangeTopLeftInner { get; }
            public double LowerFlangeTopRight { get; }
            public double LowerFlangeTopRightInner { get; }

            public double UpperFlangeThick { get; }
            public double UpperFlangeBottom { get; }
            public double UpperFlangeBottomLeft { get; }
            public double UpperFlangeBottomLeftInner { get; }
            public double UpperFlangeBottomRight { get; }
            public double UpperFlangeBottomRightInner { get; }
        }

        /// <summary>
        /// Maximum edge counts for coarse, default and fine section shapes.
        /// </summary>
        public static class Resolution
        {
            public const int Low = 1;
            public const int Medium = 2;
            public const int High = 4;
        }

        /// <summary>
        /// This field is never assigned, so it keeps the default value of SectionShape.Topology;
        /// DrawC, DrawL and DrawU_Minimal pass it to SectionPolygonalStrip.
        /// </summary>
        private readonly SectionShape.Topology _emptyTopology;
        /// <summary>
        /// The constructor overwrites this initializer, so the effective value is always the
        /// constructor argument.
        /// </summary>
        private readonly int _maxEdgeCount = Resolution.Medium;

        /// <summary>
        /// The value is not checked and is passed to every shape, circle, composite and strip the
        /// builder creates.
        /// </summary>
        public CrossSectionShapeBuilder(int maxEdgeCount = Resolution.Medium)
        {
            _maxEdgeCount = maxEdgeCount;
        }

        public SectionShape VisitBeamModifier(CroSec_BeamModifier croSec)
        {
            // Modifiers yield no shape; VisitComposite skips null children, so a modifier inside a
            // composite adds nothing.
            return null;
        }

        /// <summary>
        /// Chooses a drawing by elimination, so the order matters. It tests in turn for a missing
        /// web, both flanges missing, one flange missing and a zero width that collapses the box to
        /// a triangle, and only then draws the full hollow trapezoid.
        /// </summary>
        public SectionShape VisitBox(CroSec_Box croSec)
        {
            var lowerWidth = croSec.lf_width;
            var lowerThick = croSec.lf_thick;
            var upperWidth = croSec.uf_width;
            var upperThick = croSec.uf_thick;
            var height = croSec.getHeight();
            var webThick = croSec.w_thick;
            var distanceTopToCog = croSec.Zs;

            // Without a web the box falls apart into separate flanges; DrawFlangesOnly returns
            // null if neither flange has positive width and thickness.
            var hasWeb = webThick > 0;
            if (!hasWeb)
            {
                return DrawFlangesOnly(distanceTopToCog, lowerWidth, lowerThick, upperWidth, upperThick, height);
            }

            // Lower and upper flange missing.
            if (lowerThick <= 0 && upperThick <= 0)
            {
                // Both thicknesses are forced to 0 so that Bottom and Top are the web ends and no
                // flange band is cut off.
                var coords = new TrapezoidalCoords(distanceTopToCog: distanceTopToCog,
                                                   lowerWidth: lowerWidth, lowerThick: 0,
                                                   upperWidth: upperWidth, upperThick: 0,
                                                   height: height, webThick: webThick);
                // Left web runs from the inner bottom corner up to the inner top corner, across to
                // the outer top edge and down to the outer bottom edge.
                var b = DrawQuadStrip(_maxEdgeCount, new(coords.LowerFlangeTopLeftInner, coords.Bottom), new(coords.UpperFlangeBottomLeftInner, coords.Top), new(-coords.TopWidthHalf, coords.Top), new(-coords.BottomWidthHalf,  coords.Bottom));
                // The right web lists its outer edge first, so both quads wind the same way
                // around.
                var c = DrawQuadStrip(_maxEdgeCount, new(coords.BottomWidthHalf, coords.Bottom), new(coords.TopWidthHalf, coords.Top), new(coords.UpperFlangeBottomRightInner, coords.Top), new(coords.LowerFlangeTopRightInner, coords.Bottom));

                // The two webs are returned together with nothing connecting them.
                return new SectionComposite(_maxEdgeCount, new SectionPolygonalStrip[] { b, c });
            }

            // One of the flanges missing.
            if (lowerThick <= 0 || upperThick <= 0)
            {
                // Reached only when exactly one thickness is non-positive, since the both-missing
                // case returned above; DrawU tells the two cases apart by the upper thickness
                // alone.
                return DrawU(distanceTopToCog, lowerWidth, lowerThick, upperWidth, upperThick, height, webThick);
            }

            // Depending on widths, shape can be triangular hollow.
            if (lowerWidth <= 0)
            {
                // Both thicknesses are positive here. With no bottom width, the upper flange width
                // and thickness form an inverted hollow triangle.
                return DrawTriangleHollow(distanceTopToCog, upperWidth, height, upperThick, webThick, isInverted: true);
            }
            if (upperWidth <= 0)
            {
                // With no top width, the lower flange forms an upright hollow triangle. If both
                // widths are positive, execution falls through to the hollow trapezoid.
                return DrawTriangleHollow(distanceTopToCog, lowerWidth, height, lowerThick, webThick, isInverted: false);
            }

            // Fallback: remaining shapes are hollow trapezoid bodies. Triangular hollow section would have been handled above.
            return DrawTrapezoidHollow(distanceTopToCog, lowerWidth, lowerThick, upperWidth, upperThick, height, webThick);
        }
 
        /// <summary>
        /// Passes Zs and Ys so DrawC can place the channel relative to the center of gravity in
        /// both directions.
        /// </summary>
        public SectionShape VisitC(CroSec_C croSec)
        {
            return DrawC(croSec.Zs, croSec.Ys,
                         croSec.uf_width, croSec.uf_thick,
                         croSec.lf_width, croSec.lf_thick,
                         croSec.getHeight(), croSec.w_thick);
        }

        public SectionShape VisitCircle(CroSec_Circle croSec)
        {
            // diameter holds half of getHeight(), and diameterInner holds that value minus thick;
            // both go to SectionCircular unchanged.
            var diameter = croSec.getHeight() * 0.5;
            var thickness = croSec.thick;

            double diameterInner = diameter - thickness;

            // No holes, thickness covers entire diameter.
            if (diameterInner <= 0)
            {
                // A thickness equal to or greater than diameter leaves a non-positive
                // diameterInner, so 0.0 is passed instead and the circle is solid. Example:
                // getHeight 100 with thick 20 gives 50 and 30, while thick 60 gives a solid
                // circle.
                return new SectionCircular(_maxEdgeCount, diameter, 0.0);
            }

            // Add hole in center.
            return new SectionCircular(_maxEdgeCount, diameter, diameterInner);
        }

        /// <summary>
        /// Builds one shape per child through the visitor, so nested composites and elements
        /// recurse. Each child shape is then moved by the child's position plus its center of
        /// gravity and turned by its angle.
        /// </summary>
        public SectionShape VisitComposite(CroSec_Composite croSec)
        {
            var childCroSecs = croSec.GetCroSecElements();

            // No children yields null, but children that all yield null still produce an empty
            // composite.
            if (childCroSecs == null || !childCroSecs.Any())
            {
                return null;
            }

            // The sequence is walked by Any, Count and the loop, so the array size assumes it
            // yields the same elements each time.
            var childCount = childCroSecs.Count();
            var childShapes = new SectionShape[childCount];
            int childIdx = 0;

            foreach (var childCroSec in childCroSecs)
            {
                var childShape = childCroSec.Accept(this);
                if (childShape != null)
                {
                    // The child's center of gravity is added because child shapes are drawn around
                    // their own center of gravity.
                    childShape.Transform
                        (new Vector2(childCroSec.Position.Y + childCroSec.GetCenterOfGravityLocLoc.Y,
                                     childCroSec.Position.Z + childCroSec.GetCenterOfGravityLocLoc.Z),
                                     childCroSec.Angle);
                    childShapes[childIdx] = childShape;
                    childIdx += 1;
                }
            }

            // Remove entries that ended up as null before.
            if (childIdx < childCount)
            {
                // Example: three children where the second yields null leave childIdx at 2, and
                // the array shrinks to the two shapes in their original order.
                Array.Resize(ref childShapes, childIdx);
            }

            return new SectionComposite(_maxEdgeCount, childShapes);
        }

        public SectionShape VisitElement(CroSec_Element croSec)
        {
            // Unresolved elements, and elements without an underlying section, yield null;
            // otherwise the underlying section is visited, which may recurse further.
            return croSec != null && croSec.IsResolved && croSec.UnderlyingCroSec is not null ? croSec.UnderlyingCroSec.Accept(this) : null;
        }

        public SectionShape VisitH(CroSec_H croSec)
        {
            // CroSec_H is accepted where CroSec_I is expected, so H sections follow exactly the
            // I-section rules.
            return VisitI(croSec);
        }

        /// <summary>
        /// Rules are checked in order, so each case only sees inputs the earlier ones let through.
        /// For example, widths equal to the web thickness give a solid rectangle even when flange
        /// thicknesses are set.
        /// </summary>
        public SectionShape VisitI(CroSec_I croSec)
        {
            var lowerWidth = croSec.lf_width;
            var lowerThick = croSec.lf_thick;
            var upperWidth = croSec.uf_width;
            var upperThick = croSec.uf_thick;
            var height = croSec.getHeight();
            var webThick = croSec.w_thick;
            var distanceTopToCog = croSec.Zs;

            // Web missing, just draw flanges.
            if (webThick <= 0)
            {
                return DrawFlangesOnly(distanceTopToCog, lowerWidth, lowerThick, upperWidth, upperThick, height);
            }

            // Draw either just a trapezoid
            if (lowerWidth == upperWidth && lowerWidth == webThick)
            {
                // Both widths equal webThick here, so the trapezoid is a rectangle. Widths 10, web
                // 10, height 200 and Zs 80 span y ±5 from z 80 down to -120.
                return DrawTrapezoid(distanceTopToCog, lowerWidth, upperWidth, height);
            }

            // Draw just flat strip
            if (lowerWidth <= 0 && upperWidth <= 0 || lowerThick <= 0 && upperThick <= 0)
            {
                // With no flange widths or no flange thicknesses only the web remains: a rectangle
                // webThick wide over the full height.
                return DrawRectangularStrip(distanceTopToCog,
                                            webThick, height,
                                            isVertical: true);
            }

            // Handle missing lower flange (T-Profile)
            if (lowerWidth <= 0 || lowerThick <= 0)
            {
                // No lower flange gives a T with its flange at the top.
                return DrawT(distanceTopToCog, upperWidth, upperThick, height, webThick);
            }
            // Handle missing upper flange (marked as T-profile with height < 0)
            if (upperWidth <= 0 || upperThick <= 0)
            {
                // No upper flange: passing -height tells DrawT to put the flange at the bottom
                // while the top still sits at distanceTopToCog.
                return DrawT(distanceTopToCog, lowerWidth, lowerThick, -height, webThick);
            }

            // Both flanges given: draw I beam.
            return DrawI(distanceTopToCog, lowerWidth, lowerThick, upperWidth, upperThick, height, webThick);
        }

        public SectionShape VisitL(CroSec_L croSec)
        {
            return DrawL(croSec.Zs, croSec.Ys, croSec.width, croSec.f_thick, croSec.getHeight(), croSec.w_thick);
        }

        /// <summary>
        /// Each point becomes a circle whose area equals the point's area, centered at the point's
        /// offset from the section's center of gravity.
        /// </summary>
        public SectionShape VisitPoints(CroSec_Points croSec)
        {
            var points = croSec.Points;
            var pointCount = points.Count;
            var composite = new SectionShape[pointCount];

            // Calculate transformation.
            var centerOfGravity = croSec.GetCenterOfGravityLocLoc;
            for (int i = 0; i < pointCount; i++)
            {
                var point = points[i];
                // The radius comes from A = πr², so area 314.16 gives radius 10; a negative area
                // makes Math.Sqrt return NaN.
                var radius = Math.Sqrt(point.Area / Math.PI);
                var circle = new SectionCircular(_maxEdgeCount, radius,
                                                 new Point2(point.Point.Y - centerOfGravity.Y,
                                                            point.Point.Z - centerOfGravity.Z));
                composite[i] = circle;
            }

            return new SectionComposite(_maxEdgeCount, composite);
        }

        /// <summary>
        /// Copies each outline point shifted so the center of gravity becomes the origin, and keeps
        /// the outline's closed flag, so an open outline stays open.
        /// </summary>
        public SectionShape VisitPolygon(CroSec_Polygon croSec)
        {
            var polyline = croSec.Outline;
            var pointCount = polyline.PointCount;
            var centerOfGravity = croSec.GetCenterOfGravityLocLoc;

            var profileShape = new Point2[pointCount];
            for (int i = 0; i < pointCount; i++)
            {
                var point = polyline[i];
                profileShape[i] = new Point2(point.Y - centerOfGravity.Y, point.Z - centerOfGravity.Z);
            }

            return SectionShape.Polygonal(_maxEdgeCount, profileShape, croSec.Outline.IsClosed);
        }

        /// <summary>
        /// Each segment becomes a separate shape in the composite, in segment order. Its end nodes
        /// are looked up by index on the section and moved relative to the center of gravity.
        /// </summary>
        public SectionShape VisitThinWalled(CroSec_ThinWalled croSec)
        {
            var segments = croSec.Segments;
            int segCount = segments.Count;

            var composite = new SectionShape[segCount];

            var centerOfGravity = croSec.GetCenterOfGravityLocLoc;

            for (int i = 0; i < segCount; i++)
            {
                var segment = segments[i]; // 2 points, one thickness.
                var thickness = segment.Thickness;
                var startPoint = croSec[segment.NodeIdxAtStart];
                var endPoint = croSec[segment.NodeIdxAtEnd];

                var profileStart = new Point2(startPoint.Y - centerOfGravity.Y, startPoint.Z - centerOfGravity.Z);
                var profileEnd = new Point2(endPoint.Y - centerOfGravity.Y, endPoint.Z - centerOfGravity.Z);
                
                // Exactly zero thickness gives a two-point open polyline; any other value,
                // including a negative one, is thickened by DrawRectangularStrip.
                if(thickness == 0)
                {
                    composite[i] = SectionShape.Polygonal(_maxEdgeCount, new Point2[2] { profileStart, profileEnd }, false);
                }
                else
                {
                    composite[i] = DrawRectangularStrip(profileStart, profileEnd, thickness);
                }
            }

            return new SectionComposite(_maxEdgeCount, composite);
        }

        public SectionShape VisitT(CroSec_T croSec)
        {
            var height = croSec.getHeight();
            var upperWidth = croSec.uf_width;
            var upperThick = croSec.uf_thick;
            var webThick = croSec.w_thick;
            var distanceTopToCog = croSec.Zs;

            // Positive height keeps the flange at the top.
            return DrawT(distanceTopToCog, upperWidth, upperThick, height, webThick);
        }

        /// <summary>
        /// Widths are tested with == 0 and != 0, so a negative width counts as present.
        /// </summary>
        public SectionShape VisitTrapezoid(CroSec_Trapezoid croSec)
        {
            var height = croSec.getHeight();
            var lowerWidth = croSec.lf_width;
            var upperWidth = croSec.uf_width;

            // No width or no height, nothing to draw.
            if ((lowerWidth == 0 && upperWidth == 0) || height == 0)
            {
                // A zero height, or zero widths at both ends, yields null.
                return null;
            }

            // Both widths given, draw a trapezoid.
            if (lowerWidth != 0 && upperWidth != 0)
            {
                return DrawTrapezoid(croSec.Zs, lowerWidth, upperWidth, height);
            }
            // Width at bottom is given, top is zero.
            if (lowerWidth != 0)
            {
                // With only the bottom width, the triangle is upright with its apex at the top.
                // The final return handles only the top width, giving an inverted triangle.
                return DrawTriangle(croSec.Zs, lowerWidth, height, false);
            }
            // Width at bottom is zero, hence the triangle is inverted.
            return DrawTriangle(croSec.Zs, upperWidth, height, true);
        }

        /// <summary>
        /// Draws each flange that has positive width and thickness as a rectangle spanning its own
        /// band of z.
        /// </summary>
        SectionShape DrawFlangesOnly(double distanceTopToCog, double lowerWidth, double lowerThick, double upperWidth, double upperThick, double height)
        {
            var lowerPresent = lowerWidth > 0 && lowerThick > 0;
            var upperPresent = upperWidth > 0 && upperThick > 0;
            if (!lowerPresent && !upperPresent)
            {
                return null;
            }

            // webThick 0 makes every inner offset zero, and an absent flange gets thickness 0.
            var coords = new TrapezoidalCoords(distanceTopToCog: distanceTopToCog,
                                               lowerWidth: lowerWidth, lowerThick: lowerPresent ? lowerThick : 0,
                                               upperWidth: upperWidth, upperThick: upperPresent ? upperThick : 0,
                                               height: height, webThick: 0);

            // Easiest case, lower flange only.
            if (!upperPresent)
            {
                // Lower flange runs from Bottom up to LowerFlangeTop across the bottom width, with
                // corners counterclockwise from the bottom-left.
                return DrawQuadStrip(_maxEdgeCount, new(-coords.BottomWidthHalf, coords.Bottom), new(coords.BottomWidthHalf, coords.Bottom), new(coords.BottomWidthHalf, coords.LowerFlangeTop), new(-coords.BottomWidthHalf, coords.LowerFlangeTop));
            }
            // Second easy case, upper flange only
            else if (!lowerPresent)
            {
                return DrawQuadStrip(_maxEdgeCount, new(-coords.TopWidthHalf, coords.UpperFlangeBottom), new(coords.TopWidthHalf, coords.UpperFlangeBottom), new(coords.TopWidthHalf, coords.Top), new(-coords.TopWidthHalf, coords.Top));
            }
            // Third, there are both flanges.
            else
            {
                var composite = new SectionPolygonalStrip[2]
                {
                        DrawQuadStrip(_maxEdgeCount, new(-coords.BottomWidthHalf, coords.Bottom), new(coords.BottomWidthHalf, coords.Bottom), new(coords.BottomWidthHalf, coords.LowerFlangeTop), new(-coords.BottomWidthHalf, coords.LowerFlangeTop)),
                        DrawQuadStrip(_maxEdgeCount, new(-coords.TopWidthHalf, coords.UpperFlangeBottom), new(coords.TopWidthHalf, coords.UpperFlangeBottom), new(coords.TopWidthHalf, coords.Top), new(-coords.TopWidthHalf, coords.Top))
                };
                // Both flanges stay separate pieces in one composite.
                return new SectionComposite(_maxEdgeCount, composite);
            }
        }

        /// <summary>
        /// Traces one closed outline of twelve corners. It starts at the right face of the web just
        /// above the lower flange, goes up the web, around the upper flange, down the left web
        /// face, around the lower flange and back. The web is vertical here and uses webThick
        /// directly, not the offset from TrapezoidalCoords.
        /// </summary>
        SectionPolygonal DrawI(double distanceTopToCog, double lowerWidth, double lowerThick, double upperWidth, double upperThick,
                               double height, double webThick)
        {
            var coords = new TrapezoidalCoords(distanceTopToCog: distanceTopToCog,
                                           lowerWidth: lowerWidth, lowerThick: lowerThick,
                                           upperWidth: upperWidth, upperThick: upperThick,
                                           height: height, webThick: webThick);

            // Example: webThick 10 puts the web faces at y = ±5 over its whole length.
            var webThickHalf = webThick * 0.5;

            var profileShape = new Point2[13];
            profileShape[0] = new Point2(webThickHalf, coords.LowerFlangeTop);
            profileShape[1] = new Point2(webThickHalf, coords.UpperFlangeBottom);
            profileShape[2] = new Point2(coords.TopWidthHalf, coords.UpperFlangeBottom);
            profileShape[3] = new Point2(coords.TopWidthHalf, coords.Top);
            profileShape[4] = new Point2(-coords.TopWidthHalf, coords.Top);
            profileShape[5] = new Point2(-coords.TopWidthHalf, coords.UpperFlangeBottom);
            profileShape[6] = new Point2(-webThickHalf, coords.UpperFlangeBottom);
            profileShape[7] = new Point2(-webThickHalf, coords.LowerFlangeTop);
            profileShape[8] = new Point2(-coords.BottomWidthHalf, coords.LowerFlangeTop);
            profileShape[9] = new Point2(-coords.BottomWidthHalf, coords.Bottom);
            profileShape[10] = new Point2(coords.BottomWidthHalf, coords.Bottom);
            profileShape[11] = new Point2(coords.BottomWidthHalf, coords.LowerFlangeTop);
            // Repeating the first point closes the outline, giving 13 entries for 12 corners.
            profileShape[12] = profileShape[0];

            // Add topology to show additional faces when triangulating.
            var topology = new SectionShape.Topology(profileShape, new Face3[]
            {
                new Face3(0, 7, 6, 1),
                new Face3(2, 5, 4, 3),
                new Face3(8, 11, 10, 9)
            });
            // The topology groups points 0, 7, 6, 1 as the web between the flanges, 2, 5, 4, 3 as
            // the whole upper flange and 8, 11, 10, 9 as the whole lower flange. These indices
            // refer to profileShape, so reordering the points means updating them.
            return SectionShape.Polygonal(_maxEdgeCount, profileShape, topology, true);
        }

        SectionPolygonal DrawT(double distanceTopToCog, double width, double thickness, double height, double webThick)
        {
            var widthHalf = width * 0.5;
            var webThickHalf = webThick * 0.5;
            // heightHalf keeps the sign of height, which decides whether the flange band lies at
            // the top or at the bottom.
            var heightHalf = height * 0.5;

            // Mirror depending on height < 0.
            var secondFlangeTop = height < 0 ? heightHalf + thickness : heightHalf - thickness;
            // heightOffset shifts the symmetric outline so its top lands on distanceTopToCog.
            // Example: height 200, distanceTopToCog 80 and thickness 20 give heightHalf 100,
            // secondFlangeTop 80 and offset -20, so the flange spans 60 to 80 and the web ends at
            // -120. With height -200, the flange spans -120 to -100 and the web tops out at 80.
            var heightOffset = distanceTopToCog - Math.Abs(heightHalf);

            var profileShape = new Point2[9];
            profileShape[0] = new Point2(webThickHalf, -heightHalf + heightOffset);
            profileShape[1] = new Point2(webThickHalf, secondFlangeTop + heightOffset);
            profileShape[2] = new Point2(widthHalf, secondFlangeTop + heightOffset);
            profileShape[3] = new Point2(widthHalf, heightHalf + heightOffset);
            profileShape[4] = new Point2(-widthHalf, heightHalf + heightOffset);
            profileShape[5] = new Point2(-widthHalf, secondFlangeTop + heightOffset);
            profileShape[6] = new Point2(-webThickHalf, secondFlangeTop + heightOffset);
            profileShape[7] = new Point2(-webThickHalf, -heightHalf + heightOffset);
            
            // Mirroring flips the winding, so the first eight points are reversed. The face index
            // sets below are unchanged by i → 7 - i, so they still name the web and the flange
            // afterwards.
            if (height < 0)
            {
                // Reverse to keep order.
                Array.Reverse(profileShape, 0, 8);
            }

            profileShape[8] = profileShape[0];


            // Add topology to show additional faces when triangulating.
            var topology = new SectionShape.Topology(profileShape, new Face3[]
            {
                new Face3(0, 7, 6, 1),
                new Face3(2, 5, 4, 3),
            });
            return SectionShape.Polygonal(_maxEdgeCount, profileShape, topology, true);
        }

        /// <summary>
        /// Builds a solid outline counterclockwise from the bottom-left corner, closed by repeating
        /// the first point; equal widths give a rectangle.
        /// </summary>
        SectionPolygonal DrawTrapezoid(double distanceTopToCog, double lowerWidth, double upperWidth, double height)
        {
            var lowerWidthHalf = lowerWidth * 0.5;
            var upperWidthHalf = upperWidth * 0.5;

            var top = distanceTopToCog;
            // Example: height 300 and distanceTopToCog 120 put the bottom at -180.
            var bottom = -height + distanceTopToCog;

            var profileShape = new Point2[5];
            profileShape[0] = new Point2(-lowerWidthHalf, bottom);
            profileShape[1] = new Point2(lowerWidthHalf, bottom);
            profileShape[2] = new Point2(upperWidthHalf, top);
            profileShape[3] = new Point2(-upperWidthHalf, top);

            profileShape[4] = profileShape[0];

            return SectionShape.Polygonal(_maxEdgeCount, profileShape, true);
        }

        /// <summary>
        /// Returns outer and inner outlines as one strip. The inner edges lie on the flange faces,
        /// moved inward by the web's horizontal extent, so slanted walls keep their thickness.
        /// </summary>
        SectionShape DrawTrapezoidHollow(double distanceTopToCog, double lowerWidth, double lowerThick, double upperWidth, double upperThick, double height, double webThick)
        {
            var coords = new TrapezoidalCoords(distanceTopToCog: distanceTopToCog,
                                               lowerWidth: lowerWidth, lowerThick: lowerThick,
                                               upperWidth: upperWidth, upperThick: upperThick,
                                               height: height, webThick: webThick);


            // Outside profile shape.
            var outerProfileShape = new Point2[9];
            outerProfileShape[0] = new Point2(-coords.BottomWidthHalf, coords.Bottom);
            outerProfileShape[1] = new Point2(coords.BottomWidthHalf, coords.Bottom);
            // Extra corners at the flange faces keep the outer x at the full half width there, so
            // each side is vertical within the flange bands and slants only between them.
            outerProfileShape[2] = new Point2(coords.LowerFlangeTopRight, coords.LowerFlangeTop);
            outerProfileShape[3] = new Point2(coords.UpperFlangeBottomRight, coords.UpperFlangeBottom);
            outerProfileShape[4] = new Point2(coords.TopWidthHalf, coords.Top);
            outerProfileShape[5] = new Point2(-coords.TopWidthHalf, coords.Top);
            outerProfileShape[6] = new Point2(coords.UpperFlangeBottomLeft, coords.UpperFlangeBottom);
            outerProfileShape[7] = new Point2(coords.LowerFlangeTopLeft, coords.LowerFlangeTop);
            outerProfileShape[8] = outerProfileShape[0];

            // Inside profile shape, contains one more element before closing the segment again.
            var innerProfileShape = new Point2[9];
            innerProfileShape[0] = new Point2(coords.LowerFlangeTopLeftInner, coords.LowerFlangeTop);
            innerProfileShape[1] = new Point2(coords.LowerFlangeTopRightInner, coords.LowerFlangeTop);
            // Each inner corner is repeated so both arrays hold nine entries and inner entry i
            // lies next to outer entry i. For example, entry 4 pairs the outer top-right corner
            // with the upper inner right corner.
            innerProfileShape[2] = innerProfileShape[1];
            innerProfileShape[3] = new Point2(coords.UpperFlangeBottomRightInner, coords.UpperFlangeBottom);
            innerProfileShape[4] = innerProfileShape[3];
            innerProfileShape[5] = new Point2(coords.UpperFlangeBottomLeftInner, coords.UpperFlangeBottom);
            innerProfileShape[6] = innerProfileShape[5];
            innerProfileShape[7] = innerProfileShape[0];
            innerProfileShape[8] = innerProfileShape[0];

            return SectionShape.PolygonalStrip(_maxEdgeCount, outerProfileShape, innerProfileShape, true);
        }

        /// <summary>
        /// Solid triangle with its apex at y = 0, and its wide side at the top when inverted or at
        /// the bottom otherwise.
        /// </summary>
        SectionPolygonal DrawTriangle(double distanceTopToCog, double width, double height, bool isInverted)
        {
            // Z offset (distance cog to top of web)
            var top = distanceTopToCog;
            var bottom = distanceTopToCog - height;
            var widthHalf = width * 0.5;

            // Shape points.
            var profileShape = new Point2[4];
            if (isInverted)
            {
                // Bottom is zero.
                profileShape[0] = new Point2(-widthHalf, top);
                profileShape[1] = new Point2(widthHalf, top);
                profileShape[2] = new Point2(0, bottom);
                profileShape[3] = profileShape[0];
            }
            else
            {
                // Top is zero.
                profileShape[0] = new Point2(-widthHalf, bottom);
                // The apex goes into slot 1 and the right base corner into slot 2, so both
                // branches go around the triangle in the same direction.
                profileShape[2] = new Point2(widthHalf, bottom);
                profileShape[1] = new Point2(0, top);
                profileShape[3] = profileShape[0];
            }

            return SectionShape.Polygonal(_maxEdgeCount, profileShape, true);
        }

        SectionShape DrawTriangleHollow(double distanceTopToCog, double width, double height, double thickness, double webThick, bool isInverted)
        {
            // A non-positive width or height yields null.
            if (width <= 0 || height <= 0)
            {
                return null;
            }

            var widthHalf = width * 0.5;

            // Easiest way to get the slope and offset of the web.
            var webSlopeK = widthHalf / height;
            // The slanted side runs widthHalf across over height, so webSlopeK is its horizontal
            // change per unit height and webOffset is the horizontal extent of a wall of thickness
            // webThick.
            var webOffset = GetWebOffset(webThick, webSlopeK);

            // Half width of the inner triangle.
            var widthHalfInner = widthHalf - thickness * webSlopeK - webOffset;

            // The inner base sits thickness in from the wide edge, which narrows the triangle by
            // thickness * k, and the inner sides sit webOffset inside the outer ones. heightInner
            // is where those inner sides meet, measured from the wide edge. Example: width 200,
            // height 100, thickness 10 and webThick 5 give k 1, webOffset about 7.07,
            // widthHalfInner about 82.93 and heightInner about 92.93.
            var heightInner = height * (widthHalf - webOffset) / widthHalf;

            // If the walls leave no opening, because the inner half width is not positive or the
            // inner apex is no farther out than the base thickness, a solid triangle is drawn
            // instead.
            var fallbackTriangle = widthHalfInner <= 0 || heightInner <= thickness;

            if (fallbackTriangle)
            {
                return DrawTriangle(distanceTopToCog, width, height, isInverted);
            }

            // Z offset (distance cog to top of web)
            var top = distanceTopToCog;
            var bottom = distanceTopToCog - height;

            // Both apexes lie on y = 0.
            const double widthOuter = 0d;
            const double widthInner = 0d;

            // If the shape is inverted (bottom width is zero), change the boundary at the position that's not zero
            // which will be the first element.
            var profileShapeOuter = new Point2[4];
            var profileShapeInner = new Point2[4];

            if (isInverted)
            {
                // Bottom is zero.
                profileShapeOuter[0] = new Point2(widthOuter, bottom);
                profileShapeOuter[1] = new Point2(widthHalf, top);
                profileShapeOuter[2] = new Point2(-widthHalf, top);
                profileShapeOuter[3] = profileShapeOuter[0];

                // Inverted case: the inner base lies thickness below the top, and the inner apex
                // lies heightInner below the top.
                var otherSide = top - thickness;
                var heightInnerOffset = top - heightInner;

                profileShapeInner[0] = new Point2(widthInner, heightInnerOffset);
                profileShapeInner[1] = new Point2(widthHalfInner, otherSide);
                profileShapeInner[2] = new Point2(-widthHalfInner, otherSide);
                profileShapeInner[3] = profileShapeInner[0];
            }
            else
            {
                // Top is zero.
                profileShapeOuter[0] = new Point2(-widthHalf, bottom);
                profileShapeOuter[1] = new Point2(widthHalf, bottom);
                profileShapeOuter[2] = new Point2(widthOuter, top);
                profileShapeOuter[3] = profileShapeOuter[0];

                // Figure out yOffset and create inner, shortened triangle.
                var otherSide = bottom + thickness;
                // Upright case: the inner base lies thickness above the bottom, and the inner apex
                // lies heightInner above the bottom.
                var heightInnerOffset = bottom + heightInner;

                profileShapeInner[0] = new Point2(-widthHalfInner, otherSide);
                profileShapeInner[1] = new Point2(widthHalfInner, otherSide);
                profileShapeInner[2] = new Point2(widthInner, heightInnerOffset);
                profileShapeInner[3] = profileShapeInner[0];
            }

            return SectionShape.PolygonalStrip(_maxEdgeCount, profileShapeOuter, profileShapeInner, true);
        }

        /// <summary>
        /// Axis-aligned rectangle of the given width and height whose top lies at distanceTopToCog
        /// + offsetHeight, centered on y = offsetWidth.
        /// </summary>
        SectionPolygonalStrip DrawRectangularStrip(double distanceTopToCog, 
                                                   double width, double height, 
                                                   bool isVertical,
                                                   double offsetHeight = 0.0, double offsetWidth = 0.0)
        {
            var widthHalf = width * 0.5;

            // Z offset (distance cog to top of web)
            var top = distanceTopToCog + offsetHeight;
            var bottom = top - height;

            var left = -widthHalf + offsetWidth;
            var right = widthHalf + offsetWidth;

            // Both branches list the same corners in the same direction; isVertical only decides
            // whether the top-left or the bottom-left corner comes first.
            if (isVertical)
            {
                return DrawQuadStrip(_maxEdgeCount, new(left, top), new(left, bottom), new(right, bottom), new(right, top));
            }
            return DrawQuadStrip(_maxEdgeCount, new(left, bottom), new(right, bottom), new(right, top), new(left, top));
        }

        /// <summary>
        /// Thickens a line segment into a quadrilateral centered on it.
        /// </summary>
        SectionPolygonalStrip DrawRectangularStrip(Point2 startPoint, Point2 endPoint, double thickness)
        {
            // Calculate normal
            var startToEnd = endPoint - startPoint;
            // (-dy, dx) is the segment direction turned a quarter turn counterclockwise.
            var normal = new Vector2(-startToEnd.Y, startToEnd.X);
            normal = normal.Unitize() * thickness * 0.5;
            
            // Example: start (0, 0), end (10, 0) and thickness 2 give normal (0, 1) and corners
            // (0, -1), (10, -1), (10, 1), (0, 1).
            return DrawQuadStrip(_maxEdgeCount, startPoint - normal, endPoint - normal, endPoint + normal, startPoint + normal);
        }

        /// <summary>
        /// Draws a box with one flange missing as a single outline through twelve entries, with
        /// inner corners repeated as in DrawTrapezoidHollow; the outline is passed with false as
        /// its closed flag.
        /// </summary>
        SectionShape DrawU(double distanceTopToCog,
                           double lowerWidth, double lowerThick,
                           double upperWidth, double upperThick,
                           double height, double webThick)
        {
            var coords = new TrapezoidalCoords(distanceTopToCog: distanceTopToCog,
                                               lowerWidth: lowerWidth, lowerThick: lowerThick,
                                               upperWidth: upperWidth, upperThick: upperThick,
                                               height: height, webThick: webThick);

            // Outside
            var profileShapeOuter = new Point2[12];
            // VisitBox calls this only when exactly one thickness is non-positive, so this branch
            // draws the box open at the top and the other branch the box open at the bottom.
            if (coords.UpperFlangeThick <= 0)
            {
                // Open at the top: starts at the inner right corner on the top edge, goes down the
                // inside and across above the lower flange, then around the outside from the
                // top-left corner down, along the bottom and up to the top-right.
                profileShapeOuter[0] = new Point2(coords.UpperFlangeBottomRightInner, coords.Top);
                profileShapeOuter[1] = new Point2(coords.LowerFlangeTopRightInner, coords.LowerFlangeTop);
                profileShapeOuter[2] = profileShapeOuter[1];
                profileShapeOuter[3] = new Point2(coords.LowerFlangeTopLeftInner, coords.LowerFlangeTop);
                profileShapeOuter[4] = profileShapeOuter[3];
                profileShapeOuter[5] = new Point2(coords.UpperFlangeBottomLeftInner, coords.Top);
                profileShapeOuter[6] = new Point2(-coords.TopWidthHalf, coords.Top);
                profileShapeOuter[7] = new Point2(coords.LowerFlangeTopLeft, coords.LowerFlangeTop);
                profileShapeOuter[8] = new Point2(-coords.BottomWidthHalf, coords.Bottom);
                profileShapeOuter[9] = new Point2(coords.BottomWidthHalf, coords.Bottom);
                profileShapeOuter[10] = new Point2(coords.LowerFlangeTopRight, coords.LowerFlangeTop);
                profileShapeOuter[11] = new Point2(coords.TopWidthHalf, coords.Top);
            }
            else
            {
                // Open at the bottom, as the mirror image: starts at the inner left corner on the
                // bottom edge and runs up under the upper flange before going around the outside.
                profileShapeOuter[0] = new Point2(coords.LowerFlangeTopLeftInner, coords.Bottom);
                profileShapeOuter[1] = new Point2(coords.UpperFlangeBottomLeftInner, coords.UpperFlangeBottom);
                profileShapeOuter[2] = profileShapeOuter[1];
                profileShapeOuter[3] = new Point2(coords.UpperFlangeBottomRightInner, coords.UpperFlangeBottom);
                profileShapeOuter[4] = profileShapeOuter[3];
                profileShapeOuter[5] = new Point2(coords.LowerFlangeTopRightInner, coords.Bottom);
                profileShapeOuter[6] = new Point2(coords.BottomWidthHalf, coords.Bottom);
                profileShapeOuter[7] = new Point2(coords.UpperFlangeBottomRight, coords.UpperFlangeBottom);
                profileShapeOuter[8] = new Point2(coords.TopWidthHalf, coords.Top);
                profileShapeOuter[9] = new Point2(-coords.TopWidthHalf, coords.Top);
                profileShapeOuter[10] = new Point2(coords.UpperFlangeBottomLeft, coords.UpperFlangeBottom);
                profileShapeOuter[11] = new Point2(-coords.BottomWidthHalf, coords.Bottom);
            }

            return SectionShape.PolygonalStrip(_maxEdgeCount, profileShapeOuter, false);
        }

        /// <summary>
        /// Wraps four corners, in the order given, into an open polygonal strip; every rectangle
        /// and web quad in this builder goes through here.
        /// </summary>
        static SectionPolygonalStrip DrawQuadStrip(int maxEdgeCount, Point2 p0, Point2 p1, Point2 p2, Point2 p3)
        {
            return SectionShape.PolygonalStrip(maxEdgeCount, new Point2[4] { p0, p1, p2, p3 }, false);
        }

        /// <summary>
        /// Returns the half-width change per unit height, which is positive when the bottom is
        /// wider. A height of 0 makes the division give an infinity, or NaN when the half widths
        /// are equal, and that carries into the offset.
        /// </summary>
        static double GetWebSlope(double lowerWidthHalf, double upperWidthHalf, double height)
        {
            return (lowerWidthHalf - upperWidthHalf) / height;
        }

        /// <summary>
        /// A wall of perpendicular thickness t whose face slopes by k is t * sqrt(1 + k * k) wide
        /// when measured horizontally, so k 0 gives t and k 1 gives about 1.414 t.
        /// </summary>
        static double GetWebOffset(double webThick, double k)
        {
            // Easiest way to get the slope and offset of the web.
            return webThick * Math.Sqrt(1 + k * k);
        }

        /// <summary>
        /// Simpler hollow trapezoid with four corners per outline and no points at the flange
        /// faces; each outline closes by repeating its first point.
        /// </summary>
        [Obsolete]
        SectionPolygonalStrip DrawTrapezoidHollow_Minimal(in TrapezoidalCoords coord)
        {
            // Outside profile shape.
            var outerProfileShape = new Point2[5];
            outerProfileShape[0] = new Point2(-coord.BottomWidthHalf, coord.Bottom);
            outerProfileShape[1] = new Point2(coord.BottomWidthHalf, coord.Bottom);
            outerProfileShape[2] = new Point2(coord.TopWidthHalf, coord.Top);
            outerProfileShape[3] = new Point2(-coord.TopWidthHalf, coord.Top);
            outerProfileShape[4] = outerProfileShape[0];

            // Inside profile shape, closed.
            var innerProfileShape = new Point2[5];
            innerProfileShape[0] = new Point2(coord.LowerFlangeTopLeftInner, coord.LowerFlangeTop);
            innerProfileShape[1] = new Point2(coord.LowerFlangeTopRightInner, coord.LowerFlangeTop);
            innerProfileShape[2] = new Point2(coord.UpperFlangeBottomRightInner, coord.UpperFlangeBottom);
            innerProfileShape[3] = new Point2(coord.UpperFlangeBottomLeftInner, coord.UpperFlangeBottom);
            innerProfileShape[4] = innerProfileShape[0];

            return SectionShape.PolygonalStrip(_maxEdgeCount, outerProfileShape, innerProfileShape, true);
        }

        /// <summary>
        /// Eight-corner variant of DrawU without repeated inner corners, built directly with the
        /// default topology.
        /// </summary>
        [Obsolete]
        SectionPolygonalStrip DrawU_Minimal(in TrapezoidalCoords coord)
        {
            var outerProfileShape = new Point2[8];

            if (coord.UpperFlangeThick <= 0)
            {
                outerProfileShape[0] = new Point2(coord.UpperFlangeBottomRightInner, coord.Top);
                outerProfileShape[1] = new Point2(coord.LowerFlangeTopRightInner, coord.LowerFlangeTop);
                outerProfileShape[2] = new Point2(coord.LowerFlangeTopLeftInner, coord.LowerFlangeTop);
                outerProfileShape[3] = new Point2(coord.UpperFlangeBottomLeftInner, coord.Top);
                outerProfileShape[4] = new Point2(-coord.TopWidthHalf, coord.Top);

                outerProfileShape[5] = new Point2(-coord.BottomWidthHalf, coord.Bottom);
                outerProfileShape[6] = new Point2(coord.BottomWidthHalf, coord.Bottom);
                outerProfileShape[7] = new Point2(coord.TopWidthHalf, coord.Top);
            }
            else
            {
                outerProfileShape[0] = new Point2(coord.LowerFlangeTopLeftInner, coord.Bottom);
                outerProfileShape[1] = new Point2(coord.UpperFlangeBottomLeftInner, coord.UpperFlangeBottom);
                outerProfileShape[2] = new Point2(coord.UpperFlangeBottomRightInner, coord.UpperFlangeBottom);
                outerProfileShape[3] = new Point2(coord.LowerFlangeTopRightInner, coord.Bottom);
                outerProfileShape[4] = new Point2(coord.BottomWidthHalf, coord.Bottom);

                outerProfileShape[5] = new Point2(coord.TopWidthHalf, coord.Top);
                outerProfileShape[6] = new Point2(-coord.TopWidthHalf, coord.Top);
                outerProfileShape[7] = new Point2(-coord.BottomWidthHalf, coord.Bottom);
            }

            return new SectionPolygonalStrip(_maxEdgeCount, outerProfileShape, _emptyTopology, false);
        }

        /// <summary>
        /// C outline with the web on the left. left = -Ys puts the web's outer face Ys left of the
        /// center of gravity, the flanges reach right to width - Ys, and the top is at Zs. Example:
        /// Ys 30, webThickness 10 and upperWidth 100 put the web between y -30 and -20 and the
        /// upper flange tip at y 70.
        /// </summary>
        SectionShape DrawC(double Zs, double Ys, double upperWidth, double upperThickness, double lowerWidth, double lowerThickness, double height, double webThickness)
        {
            // Draw counter clockwise.
            var bufIndex = 0;

            // Offset and height transformed.
            var left = -Ys;
            var leftPlusThick = -Ys + webThickness;
            var top = Zs;
            var bottom = Zs - height;

            // The nine slots hold eight corners and the closing point, and bufIndex ends at 9, so
            // adding a corner needs a larger array.
            var p = new Point2[9];

            p[bufIndex++] = new Point2(left, top);
            p[bufIndex++] = new Point2(upperWidth - Ys, top);
            p[bufIndex++] = new Point2(upperWidth - Ys, top - upperThickness);
            p[bufIndex++] = new Point2(leftPlusThick, top - upperThickness);
            p[bufIndex++] = new Point2(leftPlusThick, bottom + lowerThickness);
            p[bufIndex++] = new Point2(lowerWidth - Ys, bottom + lowerThickness);
            p[bufIndex++] = new Point2(lowerWidth - Ys, bottom);
            p[bufIndex++] = new Point2(left, bottom);
            p[bufIndex++] = p[0];
            return new SectionPolygonalStrip(_maxEdgeCount, p, _emptyTopology, false);
        }

        /// <summary>
        /// L outline with the vertical leg on the left and the horizontal leg along the bottom,
        /// placed relative to Ys and Zs as in DrawC.
        /// </summary>
        SectionShape DrawL(double Zs, double Ys, double width, double flangeThickness, double height, double webThickness)
        {
            // Draw counter clockwise.
            var bufIndex = 0;

            var left = -Ys;
            var leftPlusThick = -Ys + webThickness;
            var top = Zs;
            var bottom = Zs - height;

            // Six corners plus the closing point fill the seven slots exactly.
            var p = new Point2[7];

            p[bufIndex++] = new Point2(left, top);
            p[bufIndex++] = new Point2(leftPlusThick, top);
            p[bufIndex++] = new Point2(leftPlusThick, bottom + flangeThickness);
            // The flange runs right to width - Ys, so width is measured from the outer face of the
            // web.
            p[bufIndex++] = new Point2(width - Ys, bottom + flangeThickness);
            p[bufIndex++] = new Point2(width - Ys, bottom);
            p[bufIndex++] = new Point2(left, bottom);
            p[bufIndex++] = p[0];
            return new SectionPolygonalStrip(_maxEdgeCount, p, _emptyTopology, false);
        }
    }
}
