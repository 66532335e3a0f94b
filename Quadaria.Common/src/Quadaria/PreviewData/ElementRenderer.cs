/*
 * Builds preview geometry and text labels for model elements, each public method taking an
 * element, the render arguments and an IModelPreviewData sink that it adds annotations, lines and
 * arrows to. Label placement runs through GetDeformedMidPoint, so labels follow the displaced
 * shape using the model's displacement scale and projector. Straight-line elements are positioned
 * from states that GetState1D returns along the element, while other elements fall back to their
 * nodes' displaced positions. DrawForcesExtremeValues samples states along a member and relies on
 * FindMinMaxResults to pick the stations where each requested cross-section force peaks.
 */
namespace Quadaria.PreviewData {
  using System.Collections.Generic;
  using System.Drawing;
  using global::Quadaria.CrossSections;
  using global::Quadaria.Elements;
  using global::Quadaria.Elements.States;
  using global::Quadaria.Geometry;
  using global::Quadaria.Loads.Combination;
  using global::Quadaria.Models;
  using global::Quadaria.Nodes;
  using global::Quadaria.Utilities;
  using System.Linq;
  using System.Text;

  public static class ElementRenderer {
    /// <summary>
    /// Gathers the id, index, cross-section name and material name into a multi-line label, each
    /// line only when its display flag is on and its text is not empty. The label's plane depends
    /// on the element type: straight lines use local axes 1 and 2, membranes use axes 0 and 1, and
    /// any other type returns without adding anything.
    /// </summary>
    public static void DrawElementAnnotation(ModelElement element, RenderArg renderArgs, IModelPreviewData previewData) {
      StringBuilder text = new StringBuilder();
      if (renderArgs.Display.basic.DisplayElementsIds && !string.IsNullOrEmpty(element.id))
        text.AppendLine("Id: " + element.id);
      if (renderArgs.Display.basic.DisplayElementIndices)
        text.AppendLine($"Index: {element.ind}");
      if (renderArgs.Display.basic.DisplayCrossSectionsNames && !string.IsNullOrEmpty(element.crosec.name))
        text.AppendLine(element.crosec.name);
      if (renderArgs.Display.basic.DisplayMaterialsNames && !string.IsNullOrEmpty(element.crosec.materialName))
        text.AppendLine(element.crosec.materialName);
      Model model = renderArgs.Model;
      // The finite element found through fe_id is what localCoSys needs to build the element's
      // local axes.
      var felem = model.febmodel.element(element.fe_id);
      Vector3[] localCoSys = element.localCoSys(felem);
      Point3 deformedMidPoint = GetDeformedMidPoint(element, model, renderArgs);
      Plane3 p3 = null;
      switch (element) {
        case ModelElementStraightLine _:
          p3 = new Plane3(deformedMidPoint, localCoSys[1], localCoSys[2]);
          break;

        case ModelMembrane _:
          p3 = new Plane3(deformedMidPoint, localCoSys[0], localCoSys[1]);
          break;

        default:
          return;
      }
      // The text is pushed away from the plane origin by the cross-section height plus the
      // configured annotation offset.
      double textOffset = element.crosec.getHeight() + renderArgs.Display.basic.AnnotationTextOffset;
      double textHeight = renderArgs.Props.ElemID_text_height * renderArgs.Display.basic.ScalingFactorLoadsAnnotationTextHeight;
      previewData.AddAnnotation(p3, text.ToString(), renderArgs.Props.ElemID_text_color, textHeight, textOffset);
    }

    /// <summary>
    /// Only straight-line elements get eccentricity symbols, and every other element type is
    /// ignored.
    /// </summary>
    public static void DrawEccentricitiesSymbols(ModelElement element, RenderArg renderArgs, IModelPreviewData previewData) {
      if (!(element is ModelElementStraightLine elem))
        return;
      DrawEccentricitiesSymbol(elem, renderArgs, previewData);
    }

    /// <summary>
    /// Draws a cyan line from each displaced node to the matching displaced axis end, then a blue
    /// line between the two nodes. Nothing is drawn unless the element has an eccentricity and is
    /// visible and active.
    /// </summary>
    private static void DrawEccentricitiesSymbol(ModelElementStraightLine element, RenderArg args, IModelPreviewData previewData) {
      if (!element.hasEccent || !element.is_visible || !element.IsActive)
        return;
      Model model = args.Model;
      var dispProjector = args.Model.dp.basic.dispProjector.febProjector;
      double displacementScale = args.Model.dp.basic.DisplacementScale;
      var felem = args.Model.febmodel.element(element.fe_id);
      List<Point3> nodeCoordinates = new List<Point3> {
        model.nodes[element.node_inds[0]].pos_disp,
        model.nodes[element.node_inds[1]].pos_disp
      };
      // States are sampled at 0 and at the characteristic length, in that order, so axisEnds[0]
      // pairs with node_inds[0] and axisEnds[1] pairs with node_inds[1] in the loop below.
      List<Point3> axisEnds = new[] { 0.0, felem.characteristicLength() }
        .Select(p => element.GetState1D(p, model, args.Selectors.StateElement1DSelector, false, out LoadCase _, out int _))
        .Select(s => s.DisplacedPosition(out Vector3 _, model.dp.basic.DisplacementScale, dispProjector))
      .ToList();
      for (int index = 0; index < 2; ++index)
        previewData.AddLine(nodeCoordinates[index], axisEnds[index], Color.FromName("Cyan"));
      previewData.AddLine(nodeCoordinates[0], nodeCoordinates[1], Color.FromName("Blue"));
    }

    /// <summary>
    /// Sends straight lines and membranes to their own overloads, and draws nothing for any other
    /// element type.
    /// </summary>
    public static void DrawLocalAxes(ModelElement element, RenderArg renderArgs, IModelPreviewData previewData) {
      switch (element) {
        case ModelElementStraightLine elementStraightLine:
          DrawLocalAxes(elementStraightLine, renderArgs, previewData);
          break;

        case ModelMembrane _:
          DrawLocalAxes(element as ModelMembrane, renderArgs, previewData);
          break;
      }
    }

    /// <summary>
    /// Draws one red, green and blue axis triple for every triangle of the membrane's mesh, placed
    /// at that triangle's displaced local origin.
    /// </summary>
    private static void DrawLocalAxes(ModelMembrane membrane, RenderArg renderArgs, IModelPreviewData previewData) {
      if (!membrane.is_visible || !membrane.IsActive || renderArgs.Model.febmodel == null)
        return;
      Color[] axisColors = new[] {
        Color.FromName("Red"),
        Color.FromName("Green"),
        Color.FromName("Blue")
      };
      CroSec_Shell croSec = membrane.crosec as CroSec_Shell;
      var shellMesh = renderArgs.Model.febmodel.triMesh(membrane.fe_id);
      for (int index = 0; index < shellMesh.numberOfElems(); ++index) {
        bool drawAxes = true;
        ModelMembrane.dispLocalCoordinateSystem(shellMesh.elem(index), out feb.CooSys localSys, out Point3 origin, renderArgs.Model);
        // A layer index of zero or more selects a shell layer. The origin then moves along local z
        // by the layer eccentricity plus half the layer height times fiberPosition. For example,
        // eccentricity 0, height 0.2 and fiberPosition 1 give a shift of 0.1. The system is also
        // rotated about z by the layer direction.
        if (renderArgs.Display.shell.layerInd >= 0) {
          // Layer data is looked up by the mesh element index. When the cross-section is not a
          // shell or has too few layers, the axes for that triangle are skipped.
          CroSec_Shell_ElemData shellElemData = croSec?.elem_crosecs[index];
          if (shellElemData != null && shellElemData.Layers.Count > renderArgs.Display.shell.layerInd) {
            ShellLayer layer = shellElemData.Layers[renderArgs.Display.shell.layerInd];
            Vector3 localZ = new Vector3(localSys.axis(2));
            origin += (layer.eccent + layer.height * 0.5 * renderArgs.Display.shell.fiberPosition) * localZ;
            localSys = localSys.rotated(new feb.Vec3d(0.0, 0.0, layer.direct));
          } else
            drawAxes = false;
        }
        if (drawAxes) {
          for (int axisIdx = 0; axisIdx < 3; ++axisIdx) {
            var vec3d = localSys.axis(axisIdx);
            // Each axis vector is scaled to LocalAxesScale before it is drawn.
            vec3d.scale(renderArgs.Display.basic.LocalAxesScale);
            if (renderArgs.Props.Coordinate_system_with_lines)
              previewData.AddLine(origin, origin + vec3d.Convert(), axisColors[axisIdx]);
            else
              previewData.AddArrow(origin, origin + vec3d.Convert(), axisColors[axisIdx]);
          }
        }
      }
    }

    /// <summary>
    /// Uses the same state arguments as GetDeformedMidPoint, so the axes sit where the element's
    /// labels are placed. The state can return several coordinate systems, and each one gets its
    /// own axis triple.
    /// </summary>
    private static void DrawLocalAxes(ModelElementStraightLine elementStraightLine, RenderArg renderArgs, IModelPreviewData previewData) {
      if (!elementStraightLine.is_visible || !elementStraightLine.IsActive || renderArgs.Model.febmodel == null)
        return;
      Model model = renderArgs.Model;
      foreach (CoordinateSystem3 localAxis in elementStraightLine.GetState1D(0.5, model, renderArgs.Selectors.StateElement1DSelector, true, out LoadCase _, out int _).DisplacedCoordinateSystems(true, model.dp.basic.DisplacementScale, renderArgs.Model.dp.basic.dispProjector.febProjector)) {
        Color[] axisColors = new[] {
          Color.FromName("Red"),
          Color.FromName("Green"),
          Color.FromName("Blue")
        };
        for (int index = 0; index < 3; ++index) {
          var origin = localAxis.Origin;
          var point = localAxis.Origin + localAxis.GetAxis(index) * renderArgs.Display.basic.LocalAxesScale;
          if (renderArgs.Props.Coordinate_system_with_lines)
            previewData.AddLine(origin, point, axisColors[index]);
          else
            previewData.AddArrow(origin, point, axisColors[index]);
        }
      }
    }

    public static void DrawForcesExtremeValues(ModelElement element, RenderArg renderArgs, IModelPreviewData previewData) {
      if (!(element is ModelElementStraightLine elementStraightLine))
        return;
      DrawForcesExtremeValues(elementStraightLine, renderArgs, previewData);
    }

    /// <summary>
    /// Marks the largest and smallest value of each selected cross-section force along the member
    /// with an annotation at the station where that extreme occurs.
    /// </summary>
    private static void DrawForcesExtremeValues(ModelElementStraightLine elementStraightLine, RenderArg renderArgs, IModelPreviewData previewData) {
      Model model = renderArgs.Model;
      IEnumerable<Element1DOption> crossSectionForces = model.dp.beam.CrossSectionForcesToDisplay.ToCrossSectionForces();
      double elementLength = elementStraightLine.elementLength(model);
      double maxSectLength = model.dp.basic.maxSectLength;
      int elementSectNumber = model.dp.beam.elementSectNumber;
      // Stations come from splitting the element length by maxSectLength and elementSectNumber.
      // The query is deferred, so every enumeration recomputes the states, including the First and
      // Last calls in FindMinMaxResults.
      IEnumerable<IStateElement1D> source = Interval3.Create(0.0, elementLength).Split(maxSectLength, elementSectNumber).Select(p => elementStraightLine.GetState1D(p, model, renderArgs.Selectors.StateElement1DSelector, false, out LoadCase _, out int _));
      foreach (Element1DOption forceType in crossSectionForces) {
        FindMinMaxResults(forceType, source, out IStateElement1D max, out IStateElement1D min);
        if (max != null)
          DrawResultForceValueArrow(max, forceType, true);
        if (min != null)
          DrawResultForceValueArrow(min, forceType, false);
      }
      // Places the value label at the station origin, shifted along the configured local axis by
      // the scaling factor times the value. For example, a factor of 0.01 and a value of 200 put
      // it 2 units along that axis.
      void DrawResultForceValueArrow(IStateElement1D state, Element1DOption forceType, bool isMax) {
        var dispProjector = model.dp.basic.dispProjector.febProjector;
        double displacementScale = model.dp.basic.DisplacementScale;
        // The largest result value for the max station, or the smallest for the min station, sets the arrow length and the label.
        IEnumerable<double> results = state.GetResult(forceType, out List<int> _);
        double s = isMax ? results.Max() : results.Min();
        CoordinateSystem3 coordinateSystem = state.DisplacedCoordinateSystem(false, displacementScale, dispProjector);
        var axis = coordinateSystem.GetAxis(renderArgs.Display.beam.ForceValuesLocalAxisToBeUsed[forceType]);
        // Mz labels are shifted along the negated axis, so positive Mz values are drawn on the
        // opposite side from the other forces.
        Vector3 offsetDirection = forceType == Element1DOption.Mz ? -axis : axis;
        Point3 labelPosition = coordinateSystem.Origin + renderArgs.Display.beam.ForceValuesScalingFactors[forceType] * s * offsetDirection;
        // The value is converted to display units before formatting, and the scaled text height is
        // truncated to an int.
        previewData.AddAnnotation(
          labelPosition, string.Format(renderArgs.Props.Crosec_force_number_fmt, renderArgs.Display.beam.ForceValuesConversionFactors[forceType].toUnit(s)),
          renderArgs.Props.Crosec_force_text_color,
          (int)(renderArgs.Props.Crosec_force_text_height * renderArgs.Display.basic.ScalingFactorLoadsAnnotationTextHeight),
          TextAlignment.MiddleJustified,
          renderArgs.Props.Crosec_force_text_offset, 0.0);
      }
    }

    /// <summary>
    /// Labels the element with its id at the deformed midpoint. The text height is the configured
    /// height times the annotation scaling factor, truncated to an int.
    /// </summary>
    public static void DrawId(ModelElement element, RenderArg renderArgs, IModelPreviewData previewData) {
      int textHeight = (int)(renderArgs.Props.ElemID_text_height * renderArgs.Display.basic.ScalingFactorLoadsAnnotationTextHeight);
      Color textColor = renderArgs.Props.ElemID_text_color;
      int customAnnotationTextOffset = renderArgs.Props.ElemID_text_offset;
      Model model = renderArgs.Model;
      previewData.AddAnnotation(GetDeformedMidPoint(element, model, renderArgs), element.id, textColor, textHeight, TextAlignment.MiddleJustified, 0.0, 0.0);
    }

    /// <summary>
    /// Same placement as DrawId, but shows the cross-section name and applies the cross-section
    /// text offset.
    /// </summary>
    public static void DrawCrossSectionType(ModelElement element, RenderArg renderArgs, IModelPreviewData previewData) {
      int textHeight = (int)(renderArgs.Props.Crosec_text_height * renderArgs.Display.basic.ScalingFactorLoadsAnnotationTextHeight);
      Color textColor = renderArgs.Props.Crosec_text_color;
      int customAnnotationTextOffset = renderArgs.Props.Crosec_text_offset;
      Model model = renderArgs.Model;
      previewData.AddAnnotation(GetDeformedMidPoint(element, model, renderArgs), element.crosec.name, textColor, textHeight, TextAlignment.MiddleJustified, 0.0, customAnnotationTextOffset);
    }

    /// <summary>
    /// Same placement as DrawId, but shows the name of the cross-section's material and applies the
    /// material text offset.
    /// </summary>
    public static void DrawMaterialType(ModelElement element, RenderArg renderArgs, IModelPreviewData previewData) {
      int textHeight = (int)(renderArgs.Props.Material_text_height * renderArgs.Display.basic.ScalingFactorLoadsAnnotationTextHeight);
      Color textColor = renderArgs.Props.Material_txt_color;
      int customAnnotationTextOffset = renderArgs.Props.Material_text_offset;
      Model model = renderArgs.Model;
      previewData.AddAnnotation(GetDeformedMidPoint(element, model, renderArgs), element.crosec.material.name, textColor, textHeight, TextAlignment.MiddleJustified, 0.0, customAnnotationTextOffset);
    }

    /// <summary>
    /// Labels straight-line elements with one nII_x value for each requested FEB load case that
    /// exists in the states collection. The values are joined with commas, so two valid cases give
    /// two formatted values such as "a,b". When no case index is below the state count, the
    /// element's own nII value is shown instead.
    /// </summary>
    public static void DrawNiiNumber(ModelElement element, RenderArg renderArgs, IModelPreviewData previewData) {
      if (!(element is ModelElementStraightLine elemStraightLine))
        return;
      UnitConversion unitConversion = UnitsConversionFactory.Conv().PointLoad();
      int textHeight = (int)(renderArgs.Props.NII_text_height * renderArgs.Display.basic.ScalingFactorLoadsAnnotationTextHeight);
      Color textColor = renderArgs.Props.NII_text_color;
      int customAnnotationTextOffset = renderArgs.Props.NII_text_offset;
      string unitB = unitConversion.unitB;
      // The unit suffix is appended to the number format, so every value in the label carries the
      // unit.
      string textFormat = renderArgs.Props.NII_text_number_fmt + unitB;
      Model model = renderArgs.Model;
      int stateCount = renderArgs.Model.febmodel.states_collection().size();
      var values = new List<double>();
      foreach (int febLoadCaseInd in renderArgs.FebLoadCaseInds) {
        if (febLoadCaseInd < stateCount)
          values.Add(elemStraightLine.elementState(renderArgs.Model, febLoadCaseInd).nII_x());
      }

      if (values.Count == 0)
        values.Add(elemStraightLine.nII);
      var strings = values.Select(v => string.Format(textFormat, unitConversion.toUnit(v))).ToList();
      string str = string.Join(",", strings);
      previewData.AddAnnotation(GetDeformedMidPoint(elemStraightLine, model, renderArgs), str, textColor, textHeight, TextAlignment.MiddleJustified, 0.0, customAnnotationTextOffset);
    }

    public static void DrawIndex(ModelElement element, RenderArg renderArgs, IModelPreviewData previewData) {
      Model model = renderArgs.Model;
      int textHeight = (int)(renderArgs.Props.ElemID_text_height * renderArgs.Display.basic.ScalingFactorLoadsAnnotationTextHeight);
      Color textColor = renderArgs.Props.ElemID_text_color;
      int customAnnotationTextOffset = renderArgs.Props.ElemID_text_offset;
      previewData.AddAnnotation(GetDeformedMidPoint(element, model, renderArgs), element.ind.ToString(), textColor, textHeight, TextAlignment.MiddleJustified, 0.0, customAnnotationTextOffset);
    }

    /// <summary>
    /// Scans the states and keeps the one with the largest result maximum and the one with the
    /// smallest result minimum, skipping StateElement1DNone states. The max test is strict, so the
    /// first station with the top value wins. The min test uses &lt;=, so the last station with the
    /// lowest value wins.
    /// </summary>
    internal static void FindMinMaxResults(
      Element1DOption forceType,
      IEnumerable<IStateElement1D> source,
      out IStateElement1D max,
      out IStateElement1D min) {
      double maxValue = double.NegativeInfinity;
      double minValue = double.PositiveInfinity;
      max = null;
      min = null;
      foreach (IStateElement1D stateElement1D in source) {
        if (!(stateElement1D is StateElement1DNone)) {
          IEnumerable<double> results = stateElement1D.GetResult(forceType, out List<int> _);
          double result = results.Max();
          if (result > maxValue) {
            maxValue = result;
            max = stateElement1D;
          }
          result = results.Min();
          if (result <= minValue) {
            minValue = result;
            min = stateElement1D;
          }
        }
      }
      // An empty source, or one holding only None states, leaves the infinities in place and
      // returns null for both. First and Last are reached only when both extremes are exactly
      // zero, in which case min becomes the first station and max the last.
      if (maxValue != 0.0 || minValue != 0.0)
        return;
      min = source.First();
      max = source.Last();
    }

    /// <summary>
    /// Straight lines use the displaced position of their state at 0.5. Other elements average
    /// their displaced node positions, so nodes at (0,0,0), (3,0,0) and (0,3,0) give (1,1,0).
    /// </summary>
    private static Point3 GetDeformedMidPoint(ModelElement element, Model model, RenderArg renderArgs) {
      if (element is ModelElementStraightLine elementStraightLine)
        return elementStraightLine.GetState1D(0.5, model, renderArgs.Selectors.StateElement1DSelector, true, out LoadCase _, out int _).DisplacedPosition(out Vector3 _, model.dp.basic.DisplacementScale, renderArgs.Model.dp.basic.dispProjector.febProjector);
      Point3 midPoint = new Point3();
      foreach (int nodeInd in element.node_inds)
        midPoint += model.nodes[nodeInd].pos_disp;
      return midPoint /= element.node_inds.Count;
    }
  }
}
