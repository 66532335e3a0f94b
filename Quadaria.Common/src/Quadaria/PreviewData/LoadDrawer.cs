/*
 * Turns the loads on a structural model into drawing calls on an IModelPreviewData: arrows, lines,
 * polylines, arcs, spheres and text annotations. Each public Draw method takes a load, a load
 * factor, the render settings (alone or paired with the element the load sits on) and the preview
 * sink. It scales the load by the display LoadScale and the load factor, converts it to display
 * units through UnitsConversionFactory, places it at a node or along an element, and adds value
 * labels when DisplayLoadsValues is set. Element loads get their anchor frames from
 * GetLoadCoordinateSystemsOnDeformedElement, and a nonzero LoadOffset shifts arrows sideways
 * through ApplyLoadOffset. The class keeps no static state, so calls are independent of one
 * another.
 */
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Elements.States;

namespace Quadaria.PreviewData
{
    /** <summary>This static class converts load components (<see cref="ILoad">loads</see>) into
     *      <see cref="IModelPreviewData.AddLine"/>,
     *      <see cref="IModelPreviewData.AddArrow"/>,
     *      <see cref="IModelPreviewData.AddArc"/> or
     *      <see cref="IModelPreviewData.AddSphere"/>
     *      instructions. The<see cref="IModelPreviewData"/> instance can then be
     *      used by preview into e.g. Rhino or Grasshopper.</summary>
     *      */
    internal static class LoadDrawer
    {
        #region public methods

        /// <summary>
        /// Draws one arrow for a gravity load, starting at a default-constructed Point3 rather than
        /// at any node, so it shows direction and size only.
        /// </summary>
        public static void DrawGravityLoad(GravityLoad load, double loadFactor, RenderArg arg, IModelPreviewData previewData)
        {
            // The negated comparison returns for a zero length and also for a NaN length, since
            // NaN > 0 is false.
            if (!(load.force.Length > 0.0)) return;

            Point3 basePoint = new Point3();
            double lengthConvFactor = arg.Display.basic.LoadScale;
            // Example: force (0,0,-9.81), loadFactor 1.5 and LoadScale 0.1 give a drawn vector of
            // (0,0,-1.4715).
            Vector3 force = load.force * loadFactor * lengthConvFactor;
            Point3 tipPoint = basePoint + force;

            previewData.AddArrow(basePoint, tipPoint, load.CharColor);

            if (!arg.Display.basic.DisplayLoadsValues)
                return;

            // The label shows the physical magnitude, force length times loadFactor, without
            // LoadScale, so the text does not change when the display scale changes. Text height
            // is 20 times the annotation scaling factor, cut to an int.
            previewData.AddAnnotation(tipPoint, string.Format(arg.Props.Load_number_fmt, load.force.Length * loadFactor), load.CharColor, (int)(20.0 * arg.Display.basic.ScalingFactorLoadsAnnotationTextHeight), TextAlignment.MiddleJustified, arg.Props.Annotation_offset, 0.0);

        }

        /// <summary>
        /// Draws an imperfection on a straight element as two polylines: a straight sway line
        /// tilted by psi0 and a curved line that adds the kappa0 bow on top of the sway. Other
        /// element types, elements with fewer than two cross-section samples and zero-length
        /// elements draw nothing.
        /// </summary>
        public static void DrawImperfectionLoad(Imperfection load, double loadFactor, Tuple<RenderArg, ModelElement> arg, IModelPreviewData previewData)
        {
            ModelElementStraightLine element = arg.Item2 as ModelElementStraightLine;
            if (element == null)
                return;
            int segmentCount = element.nCroSec(arg.Item1.Model);
            if (segmentCount < 2)
                return;
            Vector3 eccentricity = element.totalEccentricity(arg.Item1.Model);
            // Both end points are shifted by the same total eccentricity, so the chord keeps its
            // length and direction.
            Point3 basePoint = arg.Item1.Model.nodes[element.node_inds[0]].pos + eccentricity;
            Point3 tipPoint = arg.Item1.Model.nodes[element.node_inds[1]].pos + eccentricity;
            if (basePoint == tipPoint)
                return;
            double lengthConvFactor = arg.Item1.Display.basic.LoadScale;
            Vector3 geometricLine = tipPoint - basePoint;
            double length = geometricLine.Length;
            feb.Element febElement = arg.Item1.Model.febmodel.element(element.fe_id);
            Vector3[] localAxes = element.localCoSys(febElement);
            // Both vectors are built in the plane of local axes 1 and 2: the Z component of psi0
            // or kappa0 weights axis 1, and the Y component weights axis 2 with the sign reversed.
            Vector3 linearDisplacementVector = localAxes[1] * load.psi0.Z - localAxes[2] * load.psi0.Y;
            Vector3 angularDisplacementVector = localAxes[1] * load.kappa0.Z - localAxes[2] * load.kappa0.Y;
            // Because slopeVector is minus the curvature vector times the length, the bent offset
            // in the loop is t*L*(-k*L + t*L*k) = -k*L²*t*(1-t). It is zero at both ends and
            // largest at mid-span, where it is k*L²/4.
            Vector3 slopeVector = -angularDisplacementVector * length;
            // One shared factor scales all three vectors, which keeps the parabola relation above
            // intact; the 0.1 sets the drawn size of the imperfection relative to LoadScale.
            double visualFactor = 0.1 * lengthConvFactor * loadFactor;
            linearDisplacementVector *= visualFactor;
            angularDisplacementVector *= visualFactor;
            slopeVector *= visualFactor;
            // segmentCount samples give segmentCount-1 segments; for example, 5 samples give a
            // step of 0.25 and relpos values 0.25, 0.5, 0.75 and 1.0.
            double normedPos = 1.0 / (segmentCount - 1);
            double relpos = normedPos;
            Point3 prevSwayPoint = basePoint;
            Point3 prevBentPoint = basePoint;
            for (int segmentIndex = 1; segmentIndex < segmentCount; ++segmentIndex)
            {
                // The sway point follows the chord plus a linear drift of L times the scaled psi0
                // vector, so at relpos 1 it ends at the tip shifted by L times that vector.
                Point3 swayPoint = basePoint + relpos * (geometricLine + length * linearDisplacementVector);
                Point3 bentPoint = swayPoint + relpos * length * (slopeVector + relpos * length * angularDisplacementVector);
                // Each step draws one segment of each polyline from the previous points, which
                // start at basePoint before the loop.
                previewData.AddLine(prevSwayPoint, swayPoint, load.CharColor, 1);
                previewData.AddLine(prevBentPoint, bentPoint, load.CharColor, 1);
                prevSwayPoint = swayPoint;
                prevBentPoint = bentPoint;
                relpos += normedPos;
            }

            if (!arg.Item1.Display.basic.DisplayLoadsValues)
                return;

            var convLength = UnitsConversionFactory.Conv()._m();
            // This is the bent curve's point at relpos 0.5: the sway midpoint plus 0.5*L*(slope +
            // 0.5*L*curvature), so the labels sit on the middle of the curved line.
            Point3 textPosition = basePoint + 0.5 * geometricLine + length * 0.5 * (linearDisplacementVector + slopeVector + 0.5 * length * angularDisplacementVector);
            double convFactor = UnitsConversionFactory.Conv().rad().toUnit(1000.0);
            // The psi0 components are scaled by the radian conversion of 1000 before formatting.
            previewData.AddAnnotation(textPosition, string.Format("psi0Y|Z=<" + arg.Item1.Props.Load_number_fmt + "," + arg.Item1.Props.Load_number_fmt + ">[rad]", load.psi0.Y * loadFactor * convFactor, load.psi0.Z * loadFactor * convFactor), load.CharColor, (int)(20.0 * arg.Item1.Display.basic.ScalingFactorLoadsAnnotationTextHeight), TextAlignment.MiddleJustified, arg.Item1.Props.Annotation_offset, 0.0);
            convFactor = 1.0;
            // The kappa0 label uses the metre conversion times 1000 with a "/1000" unit suffix,
            // and its offset is 20 more than the psi0 label so the two texts stack instead of
            // overlapping.
            previewData.AddAnnotation(textPosition, string.Format("kappa0Y|0Z=<" + arg.Item1.Props.Load_number_fmt + "," + arg.Item1.Props.Load_number_fmt + ">/1000" + convLength.unitB, convLength.toUnit(load.kappa0.Y * loadFactor * convFactor) * 1000.0, convLength.toUnit(load.kappa0.Z * loadFactor * convFactor) * 1000.0), load.CharColor, (int)(20.0 * arg.Item1.Display.basic.ScalingFactorLoadsAnnotationTextHeight), TextAlignment.MiddleJustified, arg.Item1.Props.Annotation_offset + 20, 0.0);
        }

        /// <summary>
        /// Draws a nodal force and a nodal moment at the node's displaced position, and skips the
        /// load entirely when the node is hidden.
        /// </summary>
        public static void DrawPointLoad(PointLoad load, double loadFactor, Tuple<RenderArg, ModelElement> arg, IModelPreviewData previewData)
        {
            if (!arg.Item1.Model.nodes[load.node_ind].is_visible)
                return;

            double lengthConvFactor = arg.Item1.Display.basic.LoadScale;
            Point3 lowerPoint = arg.Item1.Model.nodes[load.node_ind].pos_disp;

            if (load.force.Length > 0.0)
                DrawNodalLoad();

            if (load.moment.Length > 0.0)
                DrawMomentLoad();            

            // The local functions capture load, arg, lowerPoint and lengthConvFactor from the
            // enclosing method, so they must only be called after those are set.
            void DrawNodalLoad()
            {
                double forceConvFactor = UnitsConversionFactory.Conv().PointLoad().toUnit(1.0);
                Vector3 force = load.force * lengthConvFactor * loadFactor * forceConvFactor;

                // A load in local axes is rotated to global axes only when a unique load case
                // index is selected; otherwise the local components are drawn as if they were
                // global.
                if (load.local)
                    if (arg.Item1.Selectors.StateLoadCaseSelector.uniqueLoadCaseFebIndex != null)
                        force = Node.localToGlobal(arg.Item1.Model, arg.Item1.Selectors.StateLoadCaseSelector, load.node_ind, force);
                       

                // Subtracting the force puts the arrow tail upstream, so the arrowhead lands on
                // the node.
                Point3 upperPoint = lowerPoint - force;

                previewData.AddArrow(upperPoint, lowerPoint, load.CharColor);

                if (!arg.Item1.Display.basic.DisplayLoadsValues)
                    return;

                previewData.AddAnnotation(upperPoint, string.Format(arg.Item1.Props.Load_number_fmt, load.force.Length * loadFactor), load.CharColor, (int)(20.0 * arg.Item1.Display.basic.ScalingFactorLoadsAnnotationTextHeight), TextAlignment.MiddleJustified, arg.Item1.Props.Annotation_offset, 0.0);
            }

            void DrawMomentLoad()
            {
                double momentConvFactor = UnitsConversionFactory.Conv().PointMoment().toUnit(1.0);
                Vector3 moment = load.moment * lengthConvFactor * loadFactor * momentConvFactor;
                // Moments use the same layout as forces, with the arrow ending at the node.
                Point3 upperPoint = lowerPoint - moment;
                previewData.AddArrow(upperPoint, lowerPoint, load.momentColor());
                // A second arrow on the same line, stopping a tenth of the vector short of the
                // node, sets moments apart from forces.
                previewData.AddArrow(upperPoint, lowerPoint - 0.1 * moment, load.momentColor());

                if (!arg.Item1.Display.basic.DisplayLoadsValues)
                    return;

                previewData.AddAnnotation(upperPoint, string.Format(arg.Item1.Props.Load_number_fmt, load.moment.Length * loadFactor), load.momentColor(), (int)(20.0 * arg.Item1.Display.basic.ScalingFactorLoadsAnnotationTextHeight), TextAlignment.MiddleJustified, arg.Item1.Props.Annotation_offset, 0.0);
            }
        }

        /// <summary>
        /// Draws prescribed translations and rotations at a hidden-or-visible check of the node,
        /// using the displaced node position as the anchor.
        /// </summary>
        public static void DrawPointDisplacement(PointDisplacement load, double loadFactor, Tuple<RenderArg, ModelElement> arg, IModelPreviewData previewData)
        {
            if (!arg.Item1.Model.nodes[load.node_ind].is_visible) return;
            double lengthConvFactor = arg.Item1.Display.basic.LoadScale;
            Point3 lowerPoint = arg.Item1.Model.nodes[load.node_ind].pos_disp;
            if (load.translation.Length > 0.0)
                DrawTranslation();
            if (load.rotation.Length > 0.0)
                DrawRotation();

            void DrawTranslation()
            {
                // The translation goes through the metre conversion before it is scaled for
                // display.
                double rotationConvFactor = UnitsConversionFactory.Conv().m().toUnit(1.0);
                Vector3 translation = load.translation * lengthConvFactor * loadFactor * rotationConvFactor;
                if (load.local)
                {
                    if (arg.Item1.Selectors.StateLoadCaseSelector.uniqueLoadCaseFebIndex != null)
                        translation = Node.localToGlobal(arg.Item1.Model, arg.Item1.Selectors.StateLoadCaseSelector, load.node_ind, translation);
                }
                // Unlike forces, a translation arrow starts at the node and points away from it,
                // in the direction of the movement.
                Point3 upperPoint = lowerPoint + translation;
                previewData.AddArrow(lowerPoint, upperPoint, load.CharColor);
                if (!arg.Item1.Display.basic.DisplayLoadsValues)
                    return;
                previewData.AddAnnotation(upperPoint, string.Format(arg.Item1.Props.Load_number_fmt, load.translation.Length * loadFactor), load.CharColor, (int)(20.0 * arg.Item1.Display.basic.ScalingFactorLoadsAnnotationTextHeight), TextAlignment.MiddleJustified, arg.Item1.Props.Annotation_offset, 0.0);
            }

            void DrawRotation()
            {
                // Rotations are converted to degrees before they are scaled, so the drawn length
                // follows the degree value. They are never rotated from local axes, unlike
                // translations.
                double momentConvFactor = Utils.ToDeg(1.0);
                Vector3 rotation = load.rotation * lengthConvFactor * loadFactor * momentConvFactor;
                Point3 upperPoint = lowerPoint - rotation;
                // The rotation arrow ends at the node and gets a second, shorter arrow, matching
                // the moment style of DrawPointLoad.
                previewData.AddArrow(upperPoint, lowerPoint, load.RotationColor);
                previewData.AddArrow(upperPoint, lowerPoint - 0.1 * rotation, load.RotationColor);
                if (!arg.Item1.Display.basic.DisplayLoadsValues)
                    return;
                previewData.AddAnnotation(upperPoint, string.Format(arg.Item1.Props.Load_number_fmt, load.rotation.Length * loadFactor * Utils.ToDeg(1.0)), load.RotationColor, (int)(20.0 * arg.Item1.Display.basic.ScalingFactorLoadsAnnotationTextHeight), TextAlignment.MiddleJustified, arg.Item1.Props.Annotation_offset, 0.0);
            }
        }

        /// <summary>
        /// Draws a point mass as a sphere at the displaced node whose volume equals mass divided by
        /// density. Node visibility, loadFactor and LoadScale are not used here.
        /// </summary>
        public static void DrawPointMass(PointMass load, double loadFactor, Tuple<RenderArg, ModelElement> arg, IModelPreviewData previewData)
        {
            Point3 pos = arg.Item1.Model.nodes[load.node_ind].pos_disp;
            double massConvFactor = UnitsConversionFactory.Conv().kg().toUnit(1.0);
            // Both mass and density get the same unit factor, so it cancels in their ratio and
            // only affects the label.
            double mass = load.mass() * massConvFactor;
            double density = load.Rho * massConvFactor;
            // r = cbrt(3V/(4π)) with V = mass/density; for example, mass 1000 and density 1000
            // give V = 1 and r ≈ 0.62.
            double radius = Math.Pow(mass / density * 3.0 / 4.0 / Math.PI, 1.0 / 3.0);
            previewData.AddSphere(pos, radius, load.CharColor);
            if (!arg.Item1.Display.basic.DisplayLoadsValues)
                return;
            previewData.AddAnnotation(pos, string.Format(arg.Item1.Props.Load_number_fmt, mass), load.CharColor, (int)(20.0 * arg.Item1.Display.basic.ScalingFactorLoadsAnnotationTextHeight), TextAlignment.MiddleJustified, arg.Item1.Props.Annotation_offset, 0.0);
        }

        /// <summary>
        /// Draws a strain load as lines offset from the element: a beam is offset along its local
        /// axis 2, and a membrane triangle is offset along its face normal. The two conversion
        /// factors are applied only to the beam labels.
        /// </summary>
        public static void DrawStrainLoad(StrainLoad load, double loadFactor, Tuple<RenderArg, ModelElement> arg, IModelPreviewData previewData, double conversionFactorEps, double conversionFactorKapa)
        {
            StrainLoadContaints constaints = new StrainLoadContaints();
            constaints.load = load;
            // The shared struct holds the combined scale, LoadScale × DispScaleFactor ×
            // loadFactor, and the load, so every AddLine call draws at the same size.
            constaints.totalLoadScale = arg.Item1.Display.basic.LoadScale * load.DispScaleFactor * loadFactor;

            switch (arg.Item2)
            {
                case ModelElementStraightLine element:
                    feb.Element febElement = arg.Item1.Model.febmodel.element(element.fe_id);
                    Vector3[] coordinateSystem = element.localCoSys(febElement);
                    Vector3 totalEccentricity = element.totalEccentricity(arg.Item1.Model);
                    // The base line is the eccentric element axis, and the offset direction is
                    // local axis 2 of the element's coordinate system.
                    AddLine(new Line3(arg.Item1.Model.nodes[element.node_inds[0]].pos + totalEccentricity, arg.Item1.Model.nodes[element.node_inds[1]].pos + totalEccentricity), coordinateSystem[2], out Point3 linesMiddlePoint, previewData, ref constaints);

                    if (!arg.Item1.Display.basic.DisplayLoadsValues)
                        return;

                    int annotationOffset = arg.Item1.Props.Annotation_offset;
                    // The curvature label is written only when Kappa0 is above 1e-10, and only
                    // then does the offset grow by 20 for the strain label below it.
                    if (load.Kappa0.Length > 1e-10)
                    {
                        previewData.AddAnnotation(linesMiddlePoint, string.Format(load.AnnoTextShortLinear + "=" + arg.Item1.Props.Load_number_fmt + load.UnitConversionLinear.unitB, load.Kappa0 * loadFactor * conversionFactorKapa), load.CharColor, (int)(20.0 * arg.Item1.Display.basic.ScalingFactorLoadsAnnotationTextHeight), TextAlignment.MiddleJustified, annotationOffset, 0.0);
                        annotationOffset += 20;
                    }

                    // With no uniform strain above 1e-10, the method returns after the optional
                    // curvature label.
                    if (!(load.Eps0.Length > 1e-10))
                        return;

                    previewData.AddAnnotation(linesMiddlePoint, string.Format(load.AnnoTextShortUniform + "=" + arg.Item1.Props.Load_number_fmt + load.UnitConversionUniform.unitB, load.Eps0 * loadFactor * conversionFactorEps), load.CharColor, (int)(20.0 * arg.Item1.Display.basic.ScalingFactorLoadsAnnotationTextHeight), TextAlignment.MiddleJustified, annotationOffset, 0.0);
                    break;
                case ModelMembrane elementMembrane:
                    IMesh mesh = elementMembrane.mesh;
                    Point3 centerPoint = Point3.Zero;
                    int pointCount = 0;
                    // Each triangle draws its three edges separately, so an edge shared by two
                    // faces is drawn once for each face.
                    foreach (Face3 face in mesh.Faces)
                    {
                        Vector3 faceNormal = mesh.faceNormal(face);
                        Point3 vertexA = mesh.Vertices[face.A];
                        Point3 vertexB = mesh.Vertices[face.B];
                        Point3 vertexC = mesh.Vertices[face.C];
                        Line3 edgeAB = new Line3(vertexA, vertexB);
                        AddLine(edgeAB, faceNormal, out Point3 edgeMiddlePoint, previewData, ref constaints);
                        // The midpoints of all offset edges are summed and later averaged, and the
                        // labels go at that average point.
                        centerPoint += edgeMiddlePoint;
                        Line3 edgeBC = new Line3(vertexB, vertexC);
                        AddLine(edgeBC, faceNormal, out edgeMiddlePoint, previewData, ref constaints);
                        centerPoint += edgeMiddlePoint;
                        Line3 edgeCA = new Line3(vertexC, vertexA);
                        AddLine(edgeCA, faceNormal, out edgeMiddlePoint, previewData, ref constaints);
                        centerPoint += edgeMiddlePoint;
                        pointCount += 3;
                    }

                    if (!arg.Item1.Display.basic.DisplayLoadsValues)
                        return;

                    centerPoint /= pointCount;
                    // For membranes both labels are always written, converted through the load's
                    // own unit conversion objects instead of the passed factors.
                    previewData.AddAnnotation(centerPoint, string.Format(load.AnnoTextShortUniform + "=" + arg.Item1.Props.Load_number_fmt + load.UnitConversionUniform.unitB, load.UnitConversionUniform.toUnit(load.Eps0) * loadFactor), load.CharColor, (int)(20.0 * arg.Item1.Display.basic.ScalingFactorLoadsAnnotationTextHeight), TextAlignment.MiddleJustified, arg.Item1.Props.Annotation_offset, 0.0);
                    previewData.AddAnnotation(centerPoint, string.Format(load.AnnoTextShortLinear + "=" + arg.Item1.Props.Load_number_fmt + load.UnitConversionLinear.unitB, load.UnitConversionLinear.toUnit(load.Kappa0) * loadFactor), load.CharColor, (int)(20.0 * arg.Item1.Display.basic.ScalingFactorLoadsAnnotationTextHeight), TextAlignment.MiddleJustified, arg.Item1.Props.Annotation_offset + 20, 0.0);
                    break;
            }
        }

        /// <summary>
        /// Draws a single force or moment at a relative position on a straight element, anchored on
        /// the deformed element. Other element types draw nothing.
        /// </summary>
        public static void DrawConcentratedLoad(ConcentratedLoad load, double loadFactor, bool isMoment, Tuple<RenderArg, ModelElement> arg, IModelPreviewData previewData)
        {
            Model model = arg.Item1.Model;
            if (!(arg.Item2 is ModelElementStraightLine element))
                return;

            // With global orientation the frame is the displaced local frame of the element, so
            // Values are read in element axes; with proj or glob_proj it is world-aligned, so
            // Values are global.
            CoordinateSystem3 loadCooSys = GetLoadCoordinateSystemsOnDeformedElement(load.Position, element, model, load.LoadOrientation, arg.Item1);

            // The unit conversion is folded into loadFactor, so both the drawn length and the
            // label value carry it.
            loadFactor *= isMoment ? UnitsConversionFactory.Conv().PointMoment().toUnit(1) : UnitsConversionFactory.Conv().PointLoad().toUnit(1);

            double scaleExaggeration = loadFactor * arg.Item1.Display.basic.LoadScale;

            Point3 lowerPoint = loadCooSys.Origin;
            Vector3 loadVector = new Vector3(scaleExaggeration * loadCooSys.LocalToGlobal(load.Values));
            // The arrow runs from upperPoint to the load point, so its head sits on the element.
            Point3 upperPoint = lowerPoint - loadVector;
            if (arg.Item1.Display.basic.LoadOffset != 0)
            {
                // The offset is applied to both end points, so the arrow moves sideways without
                // changing length or direction.
                ApplyLoadOffset(loadVector, loadCooSys.X, arg.Item1.Display.basic.LoadOffset, ref lowerPoint, ref upperPoint);
            }

            previewData.AddArrow(upperPoint, lowerPoint, load.CharColor);

            if (isMoment)
                previewData.AddArrow(upperPoint, lowerPoint - .1 * loadVector, load.CharColor);

            if (!arg.Item1.Display.basic.DisplayLoadsValues)
                return;

            // The label uses the converted magnitude without LoadScale.
            double realLoad = load.Values.Length * loadFactor;

            previewData.AddAnnotation(upperPoint,
                string.Format(arg.Item1.Props.Load_number_fmt, realLoad),
                load.CharColor,
                (int)(20.0 * arg.Item1.Display.basic.ScalingFactorLoadsAnnotationTextHeight), TextAlignment.MiddleJustified, arg.Item1.Props.Annotation_offset, 0.0);
        }

        /// <summary>
        /// Draws a line load on a straight element as a row of arrows at sampled positions, joined
        /// at both ends by polylines that outline the load diagram.
        /// </summary>
        public static void DrawDistributedLoad(DistributedLoad load, double loadFactor, bool isMoment, Tuple<RenderArg, ModelElement> arg, IModelPreviewData previewData)
        {
            ModelElement element = arg.Item2;
            ModelElementStraightLine loadElement = element as ModelElementStraightLine;
            if (loadElement == null)
                return;

            loadFactor *= isMoment ? UnitsConversionFactory.Conv().LineMoment().toUnit(1) : UnitsConversionFactory.Conv().LineLoad().toUnit(1);

            Model model = arg.Item1.Model;

            double scaleExaggeration = loadFactor * arg.Item1.Display.basic.LoadScale;
            var eccentricity = loadElement.totalEccentricity(model);
            // The relative step is the maximum section length over the element length, capped at
            // 1; for example, 0.5 m on a 2 m element gives 0.25.
            double maxSegmentLengthRel = Math.Min(model.dp.basic.maxSectLength / loadElement.elementLength(model), 1.0);
            IEnumerable<double> positions = load.Positions.Split(maxSegmentLengthRel);
            // The coordinate systems are built once into a list, so the position shifts in the
            // switch edit the kept CoordinateSystem3 instances in place.
            var loadCoordinateSystems = positions.Select(p =>
                GetLoadCoordinateSystemsOnDeformedElement(p, loadElement, model, load.LoadOrientation, arg.Item1)).ToList();

            List<Vector3> vectorList = new List<Vector3>();
            List<double> labelValues = new List<double>();
            foreach (double relpos in positions)
            {
                // Positions with no value are skipped, so vectorList and labelValues may end up shorter
                // than positions; Zip in AddLoadArrows then stops at the shorter list and pairs
                // the lists by index, not by position.
                if (!load.TryGetValue(relpos, out double val, out bool isActual))
                    continue;

                // The stored vector is already scaled for display, while the label value only
                // carries loadFactor and the unit conversion.
                vectorList.Add(scaleExaggeration * val * load.Direction);
                // A NaN label value makes AddLoadArrows draw that arrow without text.
                labelValues.Add(isActual ? loadFactor * val : double.NaN);
            }

            switch (load.LoadOrientation)
            {
                case LoadOrientation.global:
                    foreach (CoordinateSystem3 coo in loadCoordinateSystems)
                    {
                        // In global orientation the origins are moved by the eccentricity in
                        // place, so loadCoordinateSystems now holds shifted frames.
                        coo.Origin += eccentricity;
                    }
                    AddLoadArrows(loadCoordinateSystems, vectorList, labelValues);
                    break;

                case LoadOrientation.proj:
                    // Each global axis with a nonzero direction component gets its own row of
                    // arrows, which shows only that component.
                    for (int i = 0; i < 3; i++)
                    {
                        if (load.Direction[i] == 0) continue;
                        var nodeStart = model.nodes[loadElement.node_inds[0]].pos + eccentricity;
                        var nodeEnd = model.nodes[loadElement.node_inds[1]].pos + eccentricity;

                        // A negative component places the arrows on the larger end coordinate and
                        // a positive one on the smaller; for example, Direction (0,0,-1) with end
                        // nodes at z=0 and z=3 puts them on the plane z=3.
                        var projectionDirectionCoordinate = load.Direction[i] < 0 ? Math.Max(nodeStart[i], nodeEnd[i]) : Math.Min(nodeStart[i], nodeEnd[i]);
                        // Fresh frames are built for each axis because the loop below overwrites
                        // one coordinate of each origin.
                        var axisCoordinateSystems = positions.Select(p =>
                            GetLoadCoordinateSystemsOnDeformedElement(p, loadElement, model, load.LoadOrientation, arg.Item1)).ToList();
                        foreach (var coo in axisCoordinateSystems)
                        {
                            coo.Origin += eccentricity;

                            //Orte werden projeziert.
                            coo.Origin = new Point3(coo.Origin) { [i] = projectionDirectionCoordinate };
                        }

                        // Keeps only component i of each vector, with the other two set to zero.
                        var projectedVectorList = vectorList.Select(v => new Vector3(0, 0, 0) { [i] = v[i] });

                        AddLoadArrows(axisCoordinateSystems, projectedVectorList, labelValues);
                    }

                    break;

                case LoadOrientation.glob_proj:
                    // glob_proj is drawn like global here: shifted world-aligned frames with the
                    // full vectors.
                    foreach (var cs in loadCoordinateSystems)
                    {
                        cs.Origin += eccentricity;
                    }
                    AddLoadArrows(loadCoordinateSystems, vectorList, labelValues);
                    break;
                default:
                    // Any orientation without a case above throws.
                    throw new ArgumentOutOfRangeException();
            }

            void AddLoadArrows(IEnumerable<CoordinateSystem3> coordinateSystems, IEnumerable<Vector3> vectors, IEnumerable<double> values)
            {
                List<Point3> lowerPoints = new List<Point3>();
                List<Point3> upperPoints = new List<Point3>();
                // Frames, vectors and labels are paired by index, and the result has as many
                // entries as the shortest input.
                var data = coordinateSystems
                    .Zip(vectors, (coosys, vector) => (coosys, vector))
                    .Zip(values, (pair, value) => (pair.coosys, pair.vector, value))
                    .ToList();
                double loadOffset = arg.Item1.Display.basic.LoadOffset;
                for (int index = 0; index < data.Count; index++)
                {
                    var (coosys, vector, value) = data[index];
                    Point3 lowerPoint = coosys.Origin;
                    // The negated vector components are passed to the frame's PointAt, so the
                    // arrow tail lies upstream and its head ends on the element.
                    Point3 upperPoint = coosys.PointAt(-vector.X, -vector.Y, -vector.Z);
                    if (loadOffset != 0)
                    {
                        // The offset direction comes from GetEffectiveLoadVector, so a zero-valued
                        // station is shifted like its neighbours instead of taking no direction.
                        ApplyLoadOffset(GetEffectiveLoadVector(data, index), coosys.X, loadOffset, ref lowerPoint, ref upperPoint);
                    }

                    lowerPoints.Add(lowerPoint);
                    upperPoints.Add(upperPoint);
                    previewData.AddArrow(upperPoint, lowerPoint, load.CharColor);

                    if (isMoment)
                        previewData.AddArrow(upperPoint, lowerPoint - 0.1 * (lowerPoint - upperPoint), load.CharColor);

                    if (!double.IsNaN(value) && arg.Item1.Display.basic.DisplayLoadsValues)
                    {
                        previewData.AddAnnotation(upperPoint, string.Format(arg.Item1.Props.Load_number_fmt, value), load.CharColor, (int)(20.0 * arg.Item1.Display.basic.ScalingFactorLoadsAnnotationTextHeight), TextAlignment.MiddleJustified, arg.Item1.Props.Annotation_offset, 0.0);
                    }
                }

                // The two polylines connect all base points and all tail points, in sampling
                // order.
                previewData.AddPolyline(lowerPoints, load.CharColor, 1);
                previewData.AddPolyline(upperPoints, load.CharColor, 1);
            }
        }

        /// <summary>
        /// For each rotational gap component that is not a multiple of a full turn, draws a
        /// reference arrow, the same arrow rotated by the gap angle, an arc between them and a
        /// label. Labels are drawn even when DisplayLoadsValues is off.
        /// </summary>
        public static void DrawRotationalGap(RotationalGap load, double loadFactor, Tuple<RenderArg, ModelElement> arg, IModelPreviewData previewData)
        {
            if (!(arg.Item2 is ModelElementStraightLine element))
                return;

            Model model = arg.Item1.Model;

            CoordinateSystem3 deformedXRotCooSys = GetLoadCoordinateSystemsOnDeformedElement(load.Position, element, model, load.LoadOrientation, arg.Item1);


            double basicLength = 0.6;
            double loadScale = arg.Item1.Display.basic.LoadScale;

            // The 0.6 sets the arrow length before loadFactor and LoadScale; the angle itself is
            // not scaled by either, and only the label value uses loadFactor.
            double visualFactor = basicLength * loadFactor * loadScale;

            var eccentricity = element.totalEccentricity(model);
            var color = load.CharColor;
            Point3 startPoint = deformedXRotCooSys.Origin + eccentricity;


            for (int i = 0; i < 3; i++)
            {
                double gapValue = load.Values[i];
                // cos(gap) equals 1 for a zero gap and for whole multiples of 2π, which look the
                // same as no rotation.
                if (Math.Abs(Math.Cos(gapValue) - 1.0) < Double.Epsilon)
                    continue;

                // For rotation about axis i the reference arrow lies along the next axis, (i+1)%3;
                // for example, rotation about axis 0 starts from axis 1.
                var linearVector = visualFactor * deformedXRotCooSys.GetAxis((i + 1) % 3);
                var pt1 = startPoint + linearVector;
                previewData.AddArrow(startPoint, pt1, color);

                // The arrow tip is rotated about axis i through startPoint, so the second arrow
                // has the same length at the gap angle.
                var rotTarget = Transform3.Rotation(gapValue, deformedXRotCooSys.GetAxis(i), startPoint);
                pt1.Transform(rotTarget);

                previewData.AddArrow(startPoint, pt1, color);

                var normal = deformedXRotCooSys.GetAxis((i + 1) % 3);
                var p3 = deformedXRotCooSys.GetAxis((i + 2) % 3);

                var radius = 0.5 * visualFactor;
                // The arc has half the arrow length as its radius and spans the gap angle, in a
                // plane through startPoint built from the next two axes.
                Arc3 arc = new Arc3(new Plane3(startPoint, normal, p3), startPoint, radius, gapValue);

                previewData.AddArc(arc, color);

                var labelPos = arc.MidPoint;
                // The label is moved outward by 20% of its distance from startPoint, placing it
                // just outside the arc.
                var movement = Transform3.Translation(0.2 * (labelPos - startPoint));
                labelPos.Transform(movement);
                // The index i is zero-based, and the angle is shown in the radian conversion's
                // unit with two decimals.
                previewData.AddAnnotation(labelPos, string.Format("Φ{0} = " + "{1:f2} {2}", i, UnitsConversionFactory.Conv().rad().toUnit(load.Values[i] * loadFactor), UnitsConversionFactory.Conv().rad().unitB), color,
                    (int)(20.0 * arg.Item1.Display.basic.ScalingFactorLoadsAnnotationTextHeight), TextAlignment.MiddleJustified, 0.0, 0.0);

            }
        }

        /// <summary>
        /// For each nonzero translational gap component, draws a double arrow along that axis,
        /// centred on the load point, with short cross strokes at both ends. One label lists all
        /// three values.
        /// </summary>
        public static void DrawTranslationalGap(TranslationalGap load, double loadFactor, Tuple<RenderArg, ModelElement> arg, IModelPreviewData previewData)
        {
            if (!(arg.Item2 is ModelElementStraightLine element))
                return;

            Model model = arg.Item1.Model;

            double exaggeration = UnitsConversionFactory.Conv().m().toUnit(1);
            CoordinateSystem3 deformedXRotCooSys = GetLoadCoordinateSystemsOnDeformedElement(load.Position, element, model, load.LoadOrientation, arg.Item1);

            loadFactor *= exaggeration;

            double loadScale = arg.Item1.Display.basic.LoadScale;

            // The metre conversion is folded into loadFactor, so both the drawn length and the
            // label carry it, and LoadScale only affects the drawing.
            double visualFactor = loadFactor * loadScale;

            var eccentricity = element.totalEccentricity(model);
            var color = load.CharColor;
            Point3 startPoint = deformedXRotCooSys.Origin + eccentricity;


            for (int i = 0; i < 3; i++)
            {
                double gapValue = load.Values[i];
                if (gapValue == 0) continue;

                // Half of the scaled gap goes each way, so the full span is visualFactor*gap; a
                // negative gap swaps tip and base.
                var linearVector = 0.5 * (visualFactor * gapValue) * deformedXRotCooSys.GetAxis(i);


                var tipPoint = startPoint + linearVector;
                var basePoint = startPoint - linearVector;

                previewData.AddArrow(tipPoint, basePoint, color);
                previewData.AddArrow(basePoint, tipPoint, color);

                //Jeweils die orthogonal entgegengesetzten Achsen einer positiven Richtung sind STriche für einen Pfeil eines gegenrichtigen Pfeils
                var dir1A = 0.05 * (visualFactor * gapValue) * deformedXRotCooSys.GetAxis((i + 1) % 3);
                var dir2A = 0.05 * (visualFactor * gapValue) * deformedXRotCooSys.GetAxis((i + 2) % 3);
                previewData.AddLine(tipPoint + dir1A, tipPoint - dir1A, color, 1);
                previewData.AddLine(tipPoint + dir2A, tipPoint - dir2A, color, 1);

                previewData.AddLine(basePoint + dir1A, basePoint - dir1A, color, 1);
                previewData.AddLine(basePoint + dir2A, basePoint - dir2A, color, 1);
            }
            // This label is written whether or not DisplayLoadsValues is set, and it is skipped in
            // no case, even when all three values are zero.
            previewData.AddAnnotation(startPoint, string.Format("W = <{0:f2}; {1:f2}; {2:f2}>",
                load.Values[0] * loadFactor, load.Values[1] * loadFactor, load.Values[2] * loadFactor
                ), color,
                    (int)(20.0 * arg.Item1.Display.basic.ScalingFactorLoadsAnnotationTextHeight), TextAlignment.MiddleJustified, arg.Item1.Props.Annotation_offset, 0.0);
        }

        #endregion

        #region helpers

        /// <summary>
        /// Returns the anchor frame at a relative position on the deformed element. For global
        /// orientation it is the displaced local frame of the element state; for proj and glob_proj
        /// it is a world-aligned frame moved to the displaced position. Both read the state through
        /// the Element1D selector and scale by the model's DisplacementScale and projector.
        /// </summary>
        private static CoordinateSystem3 GetLoadCoordinateSystemsOnDeformedElement(double position, ModelElementStraightLine element, Model model, LoadOrientation loadOrientation, RenderArg arg)
        {
            switch (loadOrientation)
            {
                case LoadOrientation.global:
                    IStateElement1D state = element.GetState1D(position, model, arg.Selectors.StateElement1DSelector, true, out LoadCase _, out int _);
                    return state
                        .DisplacedCoordinateSystem(true, model.dp.basic.DisplacementScale,
                            model.dp.basic.dispProjector.febProjector);
                case LoadOrientation.glob_proj:
                case LoadOrientation.proj:
                    var state2 = element.GetState1D(position, model, arg.Selectors.StateElement1DSelector, true, out LoadCase _, out int _);
                    CoordinateSystem3 loadOperationCooSys = CoordinateSystem3.World;
                    loadOperationCooSys.Origin = state2.DisplacedPosition(out _, model.dp.basic.DisplacementScale, model.dp.basic.dispProjector.febProjector);
                    return loadOperationCooSys;
                default:
                    throw new ArgumentOutOfRangeException(nameof(loadOrientation));
            }
        }

        private static void ApplyLoadOffset(Vector3 loadVector, Vector3 axisVector, double offset, ref Point3 lowerPoint, ref Point3 upperPoint)
        {
            // The same vector is added to both points, so the arrow keeps its direction and length
            // and is only shifted sideways.
            var offsetVector = GetLoadOffsetVector(loadVector, axisVector, offset);
            lowerPoint = lowerPoint + offsetVector;
            upperPoint = upperPoint + offsetVector;
        }

        private static Vector3 GetEffectiveLoadVector(List<(CoordinateSystem3 cs, Vector3 vector, double value)> data, int index)
        {
            var current = data[index].vector;
            if (!current.IsZero)
                return current;

            int count = data.Count;
            var prev = index > 0 ? data[index - 1].vector : Vector3.Zero;
            var next = index < count - 1 ? data[index + 1].vector : Vector3.Zero;

            bool hasPrev = !prev.IsZero;
            bool hasNext = !next.IsZero;

            if (hasPrev && hasNext)
            {
                return (prev + next) * 0.5;
            }
            else if (hasPrev)
            {
                return prev;
            }
            else if (hasNext)
            {
                return next;
            }

            return Vector3.Zero;
        }

        /// <summary>
        /// Starts from the reversed load vector, so the shift points toward the arrow's tail side,
        /// and uses the plain reversed vector whenever MakePerpendicularTo reports failure.
        /// </summary>
        private static Vector3 GetLoadOffsetVector(Vector3 loadVector, Vector3 axisVector, double offset)
        {
            var offsetVector = new Vector3(-loadVector);
            if (!offsetVector.MakePerpendicularTo(axisVector))
            {
                offsetVector = -loadVector;
            }

            // After unitizing, the shift length equals the magnitude of the offset, and a negative
            // offset flips its direction.
            offsetVector.Unitize();
            offsetVector *= offset;
            return offsetVector;
        }

        #endregion


        #region StrainLoadHelpers

        /// <summary>
        /// Auto layout lets the runtime order the two fields. The struct is passed by ref, so
        /// AddLine reads the caller's instance without a copy.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        private struct StrainLoadContaints
        {
            public double totalLoadScale;
            public StrainLoad load;
        }

        /// <summary>
        /// Draws three sides of a rectangle over the base line: up from the start, across, and back
        /// down to the end. The base line itself is not drawn. Only the first component of Eps0
        /// sets the offset height.
        /// </summary>
        private static void AddLine(Line3 baseLine, Vector3 loadVector, out Point3 middlePoint, IModelPreviewData myPreviewData, ref StrainLoadContaints a)
        {
            Vector3 scaledLength = loadVector * a.totalLoadScale * a.load.Eps0[0];
            Point3 pointAtStart = baseLine.PointAtStart;
            Point3 pointAtBaseEnd = pointAtStart + scaledLength;
            Point3 pointAtEnd = baseLine.PointAtEnd;
            Point3 pointAtTipEnd = pointAtEnd + scaledLength;
            myPreviewData.AddLine(pointAtStart, pointAtBaseEnd, a.load.CharColor, 3);
            myPreviewData.AddLine(pointAtBaseEnd, pointAtTipEnd, a.load.CharColor, 3);
            myPreviewData.AddLine(pointAtTipEnd, pointAtEnd, a.load.CharColor, 3);
            // Example: base (0,0,0)–(2,0,0), direction (0,0,1) and scale × Eps0[0] = 0.5 give the
            // sides (0,0,0)–(0,0,0.5), (0,0,0.5)–(2,0,0.5) and (2,0,0.5)–(2,0,0), with the middle
            // point at (1,0,0.5).
            middlePoint = 0.5 * (pointAtBaseEnd + pointAtTipEnd);
        }

        #endregion
    }
}
