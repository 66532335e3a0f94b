/*
 * Builds Quadaria builder elements from Speckle structural elements. The one-dimensional overload
 * makes one beam from the element's base line and sets its id, eccentricity, orientation, bending
 * stiffness and end releases. The two-dimensional overload converts every mesh in displayValue and
 * passes them, with the given cross sections and a shell-or-membrane flag, to MeshToShell.solve.
 * That call returns the shells, the points and a logger through out parameters. An element without
 * displayValue throws before any conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Speckle.Core.Models;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Utilities;

namespace Quadaria.Exporters.Speckle
{
  using SG = Objects.Structural.Geometry;

  public static class ElementImport
  {
    public static BuilderBeam Convert(SG.Element1D element)
    {
      // A guid of its own, by which the beam loads of the Speckle model find this beam.
      var quadariaElement = new BuilderBeam(
        Guid.NewGuid(),
        GeometryImport.ToQuadaria3D(element.baseLine.start),
        GeometryImport.ToQuadaria3D(element.baseLine.end)
      );

      string name = element.name;
      // A name made only of digits gets a prefix, so "12" becomes "elem1D_12". A null name is left
      // as null.
      if (name != null && Regex.IsMatch(name, "^\\d+$"))
        name = "elem1D_" + name;

      // A value stored under ElemIdKey takes precedence, and the name is only the fallback. A
      // non-string value there makes the cast throw.
      quadariaElement.id = (string)element[Utilities.ElemIdKey] ?? name;

      quadariaElement.ecce_glo = GeometryImport.ToQuadaria3D(element.end1Offset);

      // With a local axis, the orientation is built from its three directions and an empty angle
      // list. Without one, only orientationAngle is used.
      if (element.localAxis != null)
      {
        var localAxis = element.localAxis;
        quadariaElement.Ori = new BuilderElementStraightLineOrientation(
          new List<Vector3>() { GeometryImport.ToQuadaria3D(localAxis.xdir) },
          new List<Vector3>() { GeometryImport.ToQuadaria3D(localAxis.ydir) },
          new List<Vector3>() { GeometryImport.ToQuadaria3D(localAxis.normal) },
          new List<double>()
        );
      }
      else
      {
        quadariaElement.Ori = new BuilderElementStraightLineOrientation(
          null,
          null,
          null,
          new List<double>() { element.orientationAngle }
        );
      }

      // Bar, rod, cable, spring and link elements get no bending stiffness. Every other type gets
      // it.
      switch (element.type)
      {
        case SG.ElementType1D.Bar:
        case SG.ElementType1D.Rod:
        case SG.ElementType1D.Cable:
        case SG.ElementType1D.Spring:
        case SG.ElementType1D.Link:
          quadariaElement.bending_stiff = false;
          break;
        default:
          quadariaElement.bending_stiff = true;
          break;
      }

      // A joint is created only when at least one end has releases. Both ends are passed to
      // NodesImport.Convert, so one of them may be null.
      if (element.end1Releases != null || element.end2Releases != null)
      {
        var release = NodesImport.Convert(element.end1Releases, element.end2Releases);
        quadariaElement.joint = new Joint(release);
      }

      return quadariaElement;
    }

    public static IEnumerable<BuilderShell> Convert(
      SG.Element2D speckleElement2D,
      List<CroSec> croSecs,
      out List<Point3> points,
      out MessageLogger logger
    )
    {
      List<Mesh3> meshes = null;

      if (speckleElement2D.displayValue is not null)
      {
        meshes = MeshesFromDisplayValue(speckleElement2D).ToList();
      }
      else
      {
        throw new NotImplementedException(
          "Import of shell-elements without displayValue is currently not supported."
        );
      }

      // The ElemIdKey value comes first, then the element name. If both are empty, an empty name
      // list is passed on.
      string name = (string)speckleElement2D[Utilities.ElemIdKey];
      if (string.IsNullOrEmpty(name))
        name = speckleElement2D.name;

      var elementNameList = new List<string>();
      if (!string.IsNullOrEmpty(name))
        elementNameList.Add(name);

      // Shell and Composite properties give shells with bending stiffness, as the exporter writes
      // shells; Fabric, the other types and a missing property give membranes.
      var isShell = speckleElement2D.property?.type switch
      {
        Objects.Structural.PropertyType2D.Shell => true,
        Objects.Structural.PropertyType2D.Composite => true,
        _ => false // layered, stress or strain fabric, axi- and planar symmetric are not supported
      };

      // The point and colour lists start empty. The guid generator is seeded with the element's
      // hash code.
      MeshToShell.solve(
        new List<Point3>(),
        meshes,
        IniConfigData.IniConfig.LimitDist,
        elementNameList,
        new List<System.Drawing.Color>(),
        croSecs,
        isShell,
        new GuidGenerator(speckleElement2D.GetHashCode()),
        out points,
        out List<BuilderShell> builderShells,
        out logger
      );

      return builderShells;
    }

    /// <summary>
    /// Null entries in displayValue are skipped, and normals are computed before each mesh is
    /// yielded.
    /// </summary>
    private static IEnumerable<Mesh3> MeshesFromDisplayValue(SG.Element2D element)
    {
      foreach (Objects.Geometry.Mesh? speckleMesh in element.displayValue!)
      {
        if (speckleMesh is null)
          continue;

        Mesh3 quadariaMesh = GeometryImport.ToQuadaria3D(speckleMesh);
        quadariaMesh.ComputeNormals();

        yield return quadariaMesh;
      }
    }
  }
}
