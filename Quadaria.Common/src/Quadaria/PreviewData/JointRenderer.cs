/*
 * Draws joint symbols in the preview: hinge markers at the ends of beams, trusses and springs, and
 * shaded cylinders with local axes along line joints. Symbol size comes from the display
 * JointScale times JointRadiusFactor. Each symbol is pushed JointDistanceFactor radii from its
 * anchor, either into the member or toward the neighbouring element. For example, a JointScale of
 * 2 gives a radius of 0.2 and an offset of 0.24. Beam joints also carry stiffness labels converted
 * to display units.
 */
namespace Quadaria.PreviewData {
  using global::Quadaria.Elements;
  using global::Quadaria.Geometry;
  using global::Quadaria.Joints;
  using global::Quadaria.Loads.Combination;
  using global::Quadaria.Models;
  using global::Quadaria.Utilities;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;

  public static class JointRenderer {
    private const double JointDistanceFactor = 1.2;
    private const double JointRadiusFactor = 0.1;
    private const int JointLineThickness = 3;

    /// <summary>
    /// Each element type gets its own symbol style, and element types other than beam, truss and
    /// spring get no joint symbol.
    /// </summary>
    public static void DrawElementJoints(ModelElement element, RenderArg renderArgs, IModelPreviewData previewData) {
      switch (element) {
        case ModelBeam elem:
          DrawElementJoint(elem, renderArgs, previewData);
          break;

        case ModelTruss elem:
          DrawElementJoint(elem, renderArgs, previewData);
          break;

        case ModelSpring elem:
          DrawElementJoint(elem, renderArgs, previewData);
          break;
      }
    }

    /// <summary>
    /// Draws a joint line as one shaded cylinder per segment between consecutive position nodes,
    /// each with an arrow triple. Nothing is drawn unless at least one element the joint refers to
    /// is visible.
    /// </summary>
    public static void DrawJoint(JointLine jointLine, RenderArg renderArgs, IModelPreviewData previewData) {
      Model model = renderArgs.Model;
      // Line joint radii use half the joint scale, so at the same scale they are half the radius
      // of element end joints.
      double halfJointScale = renderArgs.Display.basic.JointScale * 0.5;
      if (!jointLine.ElementIndexes(model.elemId2elemInd, model.ElemGuid2Ind).Any((int index) => {
        return model.elems[index].is_visible;
      }))
        return;
      double axesScale = renderArgs.Display.basic.LocalAxesScale;
      int croSecFaceCount = System.Math.Max(3, model.dp.beam.nCroSecFaces);
      var limitParallel = IniConfigData.IniConfig.LimitParallel;
      IEnumerator<int> enumerator = jointLine.EdgeElemIdxs.GetEnumerator();
      enumerator.Reset();
      var forward = jointLine.Ydir;
      var up = jointLine.Zdir;
      // Segment i runs between consecutive position nodes and pairs with the i-th edge element.
      // Once the edge elements run out, MoveNext returns false, edgeElemIdx becomes -1 and the segment
      // is skipped.
      for (int segmentIdx = 0; segmentIdx < jointLine.Pos.Indexes().Count - 1; ++segmentIdx) {
        int edgeElemIdx = enumerator.MoveNext() ? enumerator.Current : -1;
        if (edgeElemIdx >= 0) {
          var nodeCoordinates1 = model.nodes[jointLine.Pos.Indexes()[segmentIdx]].pos_disp;
          var nodeCoordinates2 = model.nodes[jointLine.Pos.Indexes()[segmentIdx + 1]].pos_disp;
          var p = 0.5 * (nodeCoordinates1 + nodeCoordinates2);
          var unitized = (nodeCoordinates2 - nodeCoordinates1).Unitized;
          // Forward first points from the segment midpoint to the displaced centre of the edge
          // element. The cross products then make it perpendicular to the segment axis and give a
          // right-handed frame with axes (unitized, forward, up).
          forward = ModelElement.DisplacedElementCenter(model.febmodel.element(edgeElemIdx), model) - p;
          up = Vector3.CrossProduct(unitized, forward).Unitized;
          forward = Vector3.CrossProduct(up, unitized).Unitized;
          up = Vector3.CrossProduct(unitized, forward).Unitized;
          Vector3[] axes = { unitized, forward, up };
          Color[] axisColors = {
            Color.FromName("Red"),
            Color.FromName("Green"),
            Color.FromName("Blue")
          };
          for (int axisIdx = 0; axisIdx < axes.Length; ++axisIdx)
            previewData.AddArrow(p, p + axes[axisIdx] * axesScale, axisColors[axisIdx]);
          double radius = halfJointScale * JointRadiusFactor;
          // The cylinder is shifted 1.2 radii toward the edge element and runs from the shifted
          // first node along the segment for the full segment length.
          var vector = forward * radius * JointDistanceFactor;
          nodeCoordinates1 += vector;
          nodeCoordinates2 += vector;
          previewData.AddCylinderShaded(new Plane3(nodeCoordinates1, unitized), radius, (nodeCoordinates1 - nodeCoordinates2).Length, renderArgs.Props.Line_joint_color);
        }
      }
    }

    /// <summary>
    /// Draws hinge symbols at both beam ends from the joint's per-end conditions. Nothing is drawn
    /// when the joint scale is zero, there is no joint, the beam is hidden or inactive, or no
    /// finite element exists.
    /// </summary>
    private static void DrawElementJoint(ModelBeam elem, RenderArg renderArgs, IModelPreviewData previewData) {
      Model model = renderArgs.Model;
      var felem = model.febmodel?.element(elem.fe_id);
      double jointScale = renderArgs.Display.basic.JointScale;
      Color translationalJointColor = renderArgs.Props.Beam_translation_joint_color;
      Color rotationalJointColor = renderArgs.Props.Beam_rotation_joint_color;
      if (jointScale == 0.0 || elem.joint == null || !elem.is_visible || !elem.IsActive || felem == null)
        return;
      int index = 0;

      void GetPreviewData(CoordinateSystem3 coordinateSystem, IReadOnlyList<double?> jointConditions) {
        double radius = jointScale * JointRadiusFactor;
        // Index 0 moves the symbol along +X and later indices along -X, so both end symbols sit
        // inside the member.
        var symbolOrigin = index == 0 ? coordinateSystem.Origin + coordinateSystem.X * radius * JointDistanceFactor : coordinateSystem.Origin - coordinateSystem.X * radius * JointDistanceFactor;
        UnitsConversionFactory unitsConversionFactory = UnitsConversionFactory.Conv();
        UnitConversion translationalUnit = unitsConversionFactory.kN_m();
        UnitConversion rotationalUnit = unitsConversionFactory.kNm_rad();
        // Condition entries 0 to 2 are translational, and each one with a value gets an arrow
        // three radii long along its axis. The value is labelled in kN/m units only when its
        // magnitude exceeds 1E-20.
        for (int axisIndex = 0; axisIndex < 3; ++axisIndex) {
          if (jointConditions[axisIndex].HasValue) {
            var arrowTip = symbolOrigin + 3.0 * radius * coordinateSystem.GetAxis(axisIndex);
            previewData.AddArrow(symbolOrigin, arrowTip, translationalJointColor);
            if (System.Math.Abs(jointConditions[axisIndex].Value) > 1E-20)
              previewData.AddAnnotation(arrowTip, 
                string.Format(renderArgs.Props.Reaction_number_fmt, translationalUnit.toUnit(jointConditions[axisIndex].Value)) + translationalUnit.unitB, 
                translationalJointColor, 20, TextAlignment.MiddleJustified, 20.0, 0.0);
          }
        }
        // Entries 3 to 5 are rotational and are drawn as circles normal to their axis, with
        // kNm/rad labels under the same magnitude test.
        for (int axisIndex = 0; axisIndex < 3; ++axisIndex) {
          if (jointConditions[axisIndex + 3].HasValue) {
            Plane3 plane3 = new Plane3(symbolOrigin, coordinateSystem.GetAxis(axisIndex));
            previewData.AddCircle(plane3, radius, rotationalJointColor, 2);
            if (System.Math.Abs(jointConditions[axisIndex + 3].Value) > 1E-20)
              previewData.AddAnnotation(plane3.Origin, 
                string.Format(renderArgs.Props.Reaction_number_fmt, rotationalUnit.toUnit(jointConditions[axisIndex + 3].Value)) + rotationalUnit.unitB, 
                rotationalJointColor, 
                20, 
                TextAlignment.MiddleJustified, 
                20.0, 
                0.0);
          }
        }
      }

      // Index counts the locations the interval yields. It selects both the joint-condition set
      // and the offset direction, so it must be incremented after each location.
      foreach (double location in Interval3.Create(0.0, elem.elementLength(felem))) {
        CoordinateSystem3 localAxis = elem.GetState1D(location, model, renderArgs.Selectors.StateElement1DSelector, false, out LoadCase _, out int _).DisplacedCoordinateSystem(true, model.dp.basic.DisplacementScale, model.dp.basic.dispProjector.febProjector);
        IReadOnlyList<double?> jointConditions = elem.joint.c_condition(index);
        GetPreviewData(localAxis, jointConditions);
        ++index;
      }
    }

    /// <summary>
    /// Marks both spring nodes with three circles, each normal to one local axis. The circles are
    /// shifted inward along local x by 1.2 radii.
    /// </summary>
    private static void DrawElementJoint(ModelSpring spring, RenderArg renderArgs, IModelPreviewData previewData) {
      double jointScale = renderArgs.Display.basic.JointScale;
      Model model = renderArgs.Model;
      if (!spring.is_visible || !spring.IsActive || jointScale == 0.0)
        return;
      Vector3[] localAxes = spring.localCoSys(renderArgs.Model.nodes);
      double radius = jointScale * JointRadiusFactor;
      for (int index = 0; index < 2; ++index) {
        var nodeCoordinates = model.nodes[spring.node_inds[index]].pos_disp;
        var p = index == 0 ? nodeCoordinates + localAxes[0] * radius * JointDistanceFactor : nodeCoordinates - localAxes[0] * radius * JointDistanceFactor;
        previewData.AddCircle(new Plane3(p, localAxes[2]), radius, renderArgs.Props.Spring_joint_color, 3);
        previewData.AddCircle(new Plane3(p, localAxes[1]), radius, renderArgs.Props.Spring_joint_color, 3);
        previewData.AddCircle(new Plane3(p, localAxes[0]), radius, renderArgs.Props.Spring_joint_color, 3);
      }
    }

    /// <summary>
    /// Marks both truss ends with three circles per displaced coordinate system. Nothing is drawn
    /// when the joint scale is zero, the truss is hidden or inactive, or no finite element exists.
    /// </summary>
    private static void DrawElementJoint(ModelTruss elem, RenderArg renderArgs, IModelPreviewData previewData) {
      Model model = renderArgs.Model;
      var felem = model.febmodel?.element(elem.fe_id);
      double jointScale = renderArgs.Display.basic.JointScale;
      if (jointScale == 0.0 || !elem.is_visible || !elem.IsActive || felem == null)
        return;
      double radius = jointScale * JointRadiusFactor;
      int endSign = 1;
      foreach (double location in Interval3.Create(0.0, elem.elementLength(felem))) {
        foreach (CoordinateSystem3 localAxis in elem.GetState1D(location, model, renderArgs.Selectors.StateElement1DSelector, false, out LoadCase _, out int _).DisplacedCoordinateSystems(true, model.dp.basic.DisplacementScale, model.dp.basic.dispProjector.febProjector))
        {
          // The endSign factor is 1 at the start and -1 at the end, so the circles sit two radii
          // inside the member at each end.
          var p = localAxis.Origin + localAxis[0] * radius * 2.0 * endSign;
          previewData.AddCircle(new Plane3(p, localAxis[2]), radius, renderArgs.Props.Truss_joint_color, 3);
          previewData.AddCircle(new Plane3(p, localAxis[1]), radius, renderArgs.Props.Truss_joint_color, 3);
          previewData.AddCircle(new Plane3(p, localAxis[0]), radius, renderArgs.Props.Truss_joint_color, 3);
        }
        // After the first location the sign becomes -1, which turns the offset direction around
        // for the end.
        endSign -= 2;
      }
    }
  }
}
