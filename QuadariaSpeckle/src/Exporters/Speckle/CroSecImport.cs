/*
 * Turns a Speckle section profile into a Quadaria beam cross section. Convert first searches the
 * default cross-section table for an entry with the same country, family and name, and returns
 * that entry as it is. Otherwise it picks one of the ToQuadaria3D overloads by the profile's
 * runtime type, and then calls calculateProperties on the new section. Each overload takes family,
 * name and country from GetFamilNameCountry, creates the matching section and writes the profile's
 * dimensions into it. Unsupported profile types, unknown types and null throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Speckle.Core.Models;
using Speckle.Core.Models.Extensions;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;
using Objects.Structural.Properties.Profiles;
using SP = Objects.Structural.Properties.Profiles;

namespace Quadaria.Exporters.Speckle
{
  public static class CroSecImport
  {
    public static CroSec_Beam Convert(SectionProfile sectionProfile)
    {
      (string family, string name, string country) = GetFamilNameCountry(sectionProfile);

      // If several table entries match, the first one is used, and calculateProperties is not
      // called on it.
      var crossSectionsDB = GHUtils.readDefaultCrosecTable().Where((GH_CrossSection c) => c.Value.country_ == country && c.Value.family == family && c.Value.name == name);
      if (crossSectionsDB.Any())
        return (CroSec_Beam)crossSectionsDB.First().Value;

      CroSec_Beam crossSection;

      switch (sectionProfile)
      {
        case ISection i:
          crossSection = ToQuadaria3D(i);
          break;
        case Tee t:
          crossSection = ToQuadaria3D(t);
          break;
        case SP.Rectangular r:
          crossSection = ToQuadaria3D(r);
          break;
        case SP.Circular c:
          crossSection = ToQuadaria3D(c);
          break;
        case SP.Perimeter p:
          crossSection = ToQuadaria3D(p);
          break;
        case Angle a:
        case Channel ch:
        case Catalogue cat:
        case Explicit e:
          // These known Speckle profile types get a NotImplementedException that names the type.
          // Unknown types and null get a plain Exception instead.
          throw new NotImplementedException($"Profile: {sectionProfile.GetType()} is not supported.");
        case null:
        default:
          throw new Exception("Can't define cross section type.");
      }

      crossSection.calculateProperties();
      return crossSection;
    }

    /// <summary>
    /// Family and country fall back to the profile name when the detached property is missing or is
    /// not a string. For example, a profile named "IPE200" with neither property gives ("IPE200",
    /// "IPE200", "IPE200").
    /// </summary>
    private static (string family, string name, string country) GetFamilNameCountry(SectionProfile section)
    {
      string name = section.name;

      string family = (section.GetDetachedProp("Family") as string) ?? name;
      string country = (section.GetDetachedProp("Country") as string) ?? name;

      return (family, name, country);
    }

    private static CroSec_Circle ToQuadaria3D(Circular section)
    {
      (string family, string name, string country) = GetFamilNameCountry(section);

      var crossSection = new CroSec_Circle(family, section.name, country, null, null);
      var sectionDims = crossSection.dims;

      // Slot 0 gets the radius and slot 1 the wall thickness, taken straight from the Speckle
      // values.
      sectionDims[0] = section.radius;
      sectionDims[1] = section.wallThickness;

      // The edited array is assigned back through dims, so the section gets the values whether or
      // not the getter returned its own storage.
      crossSection.dims = sectionDims;

      return crossSection;
    }

    private static CroSec_I ToQuadaria3D(ISection section)
    {
      (string family, string name, string country) = GetFamilNameCountry(section);

      var crossSection = new CroSec_I(family, name, country, null, null);
      var sectionDims = crossSection.dims;

      sectionDims[0] = section.depth;
      sectionDims[1] = section.webThickness;
      // Speckle gives one width and one flange thickness, so slots 2 and 4 both get the width and
      // slots 3 and 5 both get the thickness. The resulting section always has equal flanges.
      sectionDims[2] = sectionDims[4] = section.width;
      sectionDims[3] = sectionDims[5] = section.flangeThickness;

      crossSection.dims = sectionDims;

      return crossSection;
    }

    private static CroSec_Box ToQuadaria3D(SP.Rectangular section)
    {
      (string family, string name, string country) = GetFamilNameCountry(section);

      var crossSection = new CroSec_Box(family, name, country, null, null);
      var sectionDims = crossSection.dims;

      sectionDims[0] = section.depth;
      sectionDims[1] = section.webThickness;
      // A rectangular profile uses the same six-slot layout as the I-section, with web and flange
      // thicknesses as its wall thicknesses.
      sectionDims[2] = sectionDims[4] = section.width;
      sectionDims[3] = sectionDims[5] = section.flangeThickness;

      crossSection.dims = sectionDims;

      return crossSection;
    }

    private static CroSec_T ToQuadaria3D(Tee section)
    {
      (string family, string name, string country) = GetFamilNameCountry(section);

      var crossSection = new CroSec_T(family, name, country, null, null);
      var sectionDims = crossSection.dims;

      sectionDims[0] = section.depth;
      sectionDims[1] = section.webThickness;
      // The Tee uses the same six-slot layout, so slots 4 and 5 repeat the single flange values.
      sectionDims[2] = sectionDims[4] = section.width;
      sectionDims[3] = sectionDims[5] = section.flangeThickness;

      crossSection.dims = sectionDims;

      return crossSection;
    }

    private static CroSec_Trapezoid ToQuadaria3D(SP.Perimeter section)
    {
      // A perimeter is accepted only if its detached IsTrapezoid property is a bool equal to true
      // and its shapeType is the default. A missing or non-bool flag counts as not a trapezoid.
      if (
        (section.GetDetachedProp("IsTrapezoid") as bool?) != true
        || section.shapeType != default
      )
      {
        throw new NotImplementedException($"Profile: {section.name} is not supported.");
      }

      UnitsConversionFactory conv = UnitsConversionFactory.Conv();
      UnitConversion cm = conv.cm();
      // The outline must be a Speckle Polyline, otherwise the cast throws. Its points are
      // converted in order.
      List<Point3> points = ((Objects.Geometry.Polyline)section.outline)
        .GetPoints()
        .Select((Objects.Geometry.Point point) => GeometryImport.ToQuadaria3D(point))
        .ToList();

      // This needs at least four points. For points (5,10), (-5,10), (-3,0), (3,0), the code gives
      // h = 10, a = 10 and b = 6, each then passed through cm.toUnit.
      double h = cm.toUnit(points[1].Y - points[2].Y);
      double a = cm.toUnit(points[0].X - points[1].X);
      double b = cm.toUnit(points[3].X - points[2].X);

      (string family, string name, string country) = GetFamilNameCountry(section);

      // The constructor takes the values in the order h, b, a.
      CroSec_Trapezoid crossSection = new CroSec_Trapezoid(family, name, country, null, null, h, b, a);

      return crossSection;
    }
  }
}
