/*
 * Pairs a section point with an area, such as a bar, and converts that area to an equivalent
 * circular diameter. FromString reads a point and an area from text; ToString writes the point and
 * the diameter in centimetre display units.
 */
using System;
using System.Globalization;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.Utilities;

namespace Quadaria.CrossSections
{
  [Serializable]
  public struct CroSec_Point
  {
    private Point2YZ point_;
    private double area_;

    public CroSec_Point(Point2YZ point, double area)
    {
      this.point_ = point;
      this.area_ = area;
    }

    public Point2YZ Point => this.point_;

    public double Area => this.area_;

    /// <summary>
    /// Diameter of a circle with this area, √(4A/π); 3.1416 cm² gives 2 cm.
    /// </summary>
    public double Diameter => Math.Sqrt(this.Area * 4 / Math.PI);

    public static CroSec_Point FromString(String input)
    {
      //input is a string like this: ((y1,z1), area1), ((y2,z2), area2), ..., {0,0.1})
      String uncleanInput = input.Trim().Trim(new char[] { '(', ')' }).Trim();
      var splits = StringUtil.SplitBySeparatorOutsideOfBrackets('{', '}', ',', uncleanInput).ToList();
      if (splits.Count < 2)
      {
        throw new FormatException("Invalid format for CroSec_Point. Expected format: '((y1,z1), area1), ((y2,z2), area2), ...'");
      }

      var pos = Point2YZ.FromString(splits[0].Trim());
      if (!double.TryParse(splits[1].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out var area))
      {
        throw new FormatException("Could not read area. Invalid format for CroSec_Point. Expected format: '((y1,z1), area1), ((y2,z2), area2), ...'");
      }
      return new CroSec_Point(pos, area);
    }

    public override String ToString()
    {
      var conv = UnitsConversionFactory.Conv().cm();
      var y = conv.toUnit(this.Point.Y); //displayvalue
      var z = conv.toUnit(this.Point.Z); //displayvalue
      // The diameter, rather than the area, is printed, rounded to one decimal.
      return $"(({y}, {z}), {string.Format("{0:0.#}", conv.toUnit(this.Diameter))})"; //diameter rounded to one decimal, and displayed value;
    }
  }
}
