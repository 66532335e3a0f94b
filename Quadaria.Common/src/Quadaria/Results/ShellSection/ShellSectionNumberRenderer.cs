/*
 * Places a text label at the offset tip of each plotted shell-section value and fills the paired
 * Positions and Texts lists for a registered draw-view behaviour to show. Render reads the text
 * settings from the renderer info, then walks displayed results, polylines and components the same
 * way the mesh renderer does. It asks the view to redraw after each polyline. Stepwise mode labels
 * segment midpoints, and the smooth modes label every polyline point at the same offsets the
 * smooth curves use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.Utilities;

namespace Quadaria.Results.ShellSection
{
  using System.Drawing;
  /// <summary>
  /// This class renders shell section results as text labels
  /// </summary>
  public class ShellSectionNumberRenderer : IRenderer
  {
    /// <summary>
    /// View that registers this renderer on construction and is asked to redraw during Render.
    /// </summary>
    private readonly IDrawViewBehaviour _drawViewBehaviour;
    /// <summary>
    /// Format string for each label; the value is passed as argument 0.
    /// </summary>
    private string _textFormat;


    public ShellSectionNumberRenderer(IDrawViewBehaviour drawViewBeh)
    {
      _drawViewBehaviour = drawViewBeh;
      // Registering in the constructor lets the behaviour reach this renderer before the first
      // Render; a null behaviour throws a NullReferenceException here.
      _drawViewBehaviour.RegisterRenderer(this);
    }

    /// <summary>
    /// Texts[k] is drawn at Positions[k]; every render method adds to both lists together, so they
    /// stay the same length.
    /// </summary>
    public List<Point3> Positions { get; set; }
    public List<string> Texts { get; set; }
    public int Height { get; set; }
    public Color Color { get; set; }

    /// <summary>
    /// Render a <paramref name="state"/> with the configuration of
    /// <paramref name="arg"/>
    /// </summary>
    public void Render(ShellSectionState state, ShellSectionRendererInfo arg)
    {
      Height = arg.TextHeight;
      Color = arg.TextColor;
      _textFormat = arg.TextFormat;
      // New lists on each call, so labels collect over all results and polylines of a single
      // Render.
      Positions = new List<Point3>();
      Texts = new List<string>();
      double conversion = Quadaria.Utilities.UnitsConversionFactory.Conv().m().toBase(1);
      foreach (ShellSecResult id in arg.DisplayResults.Keys)
      {
        if (!arg.DisplayResults[id]
          || !state.Results.TryGetValue(id, out var result)
          || result.Count == 0 || result[0].Count == 0)
        {
          continue;
        }

        int dof = result[0][0].Count;
        for (int polyInd = 0; polyInd < state.Polylines.Count; polyInd++)
        {
          PolyLine3 poly = state.Polylines[polyInd];
          IList<Vector3> normals = state.Normals[polyInd];
          List<List<double>> resultPoly = result[polyInd];

          for (int resultInd = 0; resultInd < dof; ++resultInd)
          {
            var val = resultPoly.Select(i => i[resultInd]).ToList();

            double scaleFct = arg.ScaleResults[id] * conversion;

            // Fixed at 1, so labels show the raw value while only the position is scaled.
            double unitsFct = 1;

            if (arg.DisplaySmooth && arg.BaseMeshObject == ShellSectionBaseObject.Element)
            {
              RenderNumbersElementBased(poly, normals, val, scaleFct, unitsFct);
            }
            else if (arg.DisplaySmooth && arg.BaseMeshObject == ShellSectionBaseObject.Vertex)
            {
              RenderNumberVertexBased(poly, normals, val, scaleFct, unitsFct);
            }
            else if (!arg.DisplaySmooth)
            {
              RenderStepwiseNumbers(poly, normals, val, scaleFct, unitsFct);

            }
            else
            {
              throw new Exception($"{GetType()} has not enough information from {arg.GetType()}");
            }
          }
          // The redraw runs once per polyline, so the view sees the lists partly filled; when no
          // result is displayed, the view is not asked to redraw.
          DrawView();
        }
      }
    }

    private void DrawView()
    {
      _drawViewBehaviour.DrawView();
    }

    /// <summary>
    /// One label per point, with values indexed per point; interior offsets use the averaged normal
    /// of the adjacent segments.
    /// </summary>
    private void RenderNumberVertexBased(PolyLine3 poly, IList<Vector3> normals, IList<double> values, 
      double scaleFct, double unitsFct)
    {
      Point3 basePoint = poly.Points.First();
      Vector3 normal = normals[0];
      double val = values[0];
      Positions.Add(basePoint + scaleFct * val * normal);
      Texts.Add(string.Format(_textFormat, val * unitsFct));
      for (int i = 1; i < poly.PointCount - 1; ++i)
      {
        basePoint = poly[i];
        normal = (normals[i] + normals[i - 1]).Unitized;
        val = values[i];
        Positions.Add(basePoint + scaleFct * val * normal);
        Texts.Add(string.Format(_textFormat, val * unitsFct));
      }
      basePoint = poly[poly.PointCount - 1];
      normal = normals[poly.PointCount - 2];
      val = values[poly.PointCount - 1];
      Positions.Add(basePoint + scaleFct * val * normal);
      Texts.Add(string.Format(_textFormat, val * unitsFct));
    }



    /// <summary>
    /// One label per point from per-segment values: an interior point shows the mean of its two
    /// adjacent segments, so 2 and 4 give 3, and the last point shows the last segment's value.
    /// </summary>
    private void RenderNumbersElementBased(PolyLine3 poly, IList<Vector3> normals, 
      IList<double> values, double scaleFct, double unitsFct)
    {
      Point3 basePoint = poly.Points.First();
      Vector3 normal = normals[0];
      double val = values[0];
      Positions.Add(basePoint + scaleFct * val * normal);
      Texts.Add(string.Format(_textFormat, val * unitsFct));
      for (int i = 1; i < poly.PointCount - 1; ++i)
      {
        basePoint = poly[i];
        normal =  (normals[i] + normals[i - 1]).Unitized;
        val = 0.5*(values[i] + values[i-1]);
        Positions.Add(basePoint + scaleFct * val * normal);
        Texts.Add(string.Format(_textFormat, val*unitsFct));
      }
      basePoint = poly[poly.PointCount - 1];
      normal = normals[poly.PointCount - 2];
      val = values[poly.PointCount - 2];
      Positions.Add(basePoint + scaleFct * val * normal);
      Texts.Add(string.Format(_textFormat, val * unitsFct));
    }
    /// <summary>
    /// One label per segment at its midpoint, offset along that segment's normal by its value;
    /// three points give two labels.
    /// </summary>
    private void RenderStepwiseNumbers(PolyLine3 poly, IList<Vector3> normals, 
      IList<double> values, double scaleFct, double unitsFct)
    {
      for (int i = 1; i < poly.PointCount; ++i)
      {
        Point3 basePoint = 0.5 * (poly[i] + poly[i - 1]);
        Vector3 normal = normals[i-1];
        double val = values[i-1];
        Positions.Add(basePoint + scaleFct * val * normal);
        Texts.Add(string.Format(_textFormat, val * unitsFct));
      }
    }
  }
}
