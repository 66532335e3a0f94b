/*
 * Unwraps Grasshopper goo containers into plain .NET or Quadaria values through a family of static
 * Values overloads, chosen by the input type. Each overload keeps the input order and drops null
 * items, so the result can be shorter than the input; the tree overloads do this branch by branch.
 * Point, vector, line, curve and mesh inputs are converted through ToSynoRo.Convert, while the
 * others take the wrapper's Value directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Supports;
using Quadaria.GHopper.CodeChecker;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Joints;
using Quadaria.GHopper.Loads;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Supports;
using Quadaria.GHopper.Utilities.Mappings;
using Rhino.Geometry;
using Point3 = Quadaria.Geometry.Point3;
using Vector3 = Quadaria.Geometry.Vector3;

namespace Quadaria.GHopper.Utilities {

  /// <summary>
  /// convert from GH containers into quadaria-datatypes
  /// </summary>
  public class FromGH {
    /// <summary>
    /// convert from GH types into .NET types
    /// </summary>
    public static List<double> Values(IReadOnlyList<GH_Number> in_gh_list) {
      // Capacity is the input count as an upper bound; for [1.5, null, 2.0] the list ends with two
      // items, 1.5 and 2.0. A null list throws here on Count, unlike the cross-section overload.
      var lst = new List<double>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        lst.Add(gh.Value);
      }
      return lst;
    }

    /// <summary>
    /// convert from the Data Tree into .NET types
    /// </summary>
    public static List<List<double>> Values(GH_Structure<GH_Number> tree) {
      var lst = new List<List<double>>(tree.Branches.Count);
      // Every branch adds one sublist, even if all its items are null, so branch i of the tree
      // stays index i of the result; a branch holding only {null} becomes an empty list.
      for (int i = 0; i < tree.Branches.Count; i++) {
        var sublist = new List<double>(tree.Branches[i].Count);
        foreach (var gh in tree.Branches[i]) {
          if (gh == null) { continue; }
          sublist.Add(gh.Value);
        }
        lst.Add(sublist);
      }
      return lst;
    }

    /// <summary>
    /// Materials, joints, elements, element sets, loads and supports below all follow this list
    /// pattern: take the wrapper's Value, skip nulls, keep order.
    /// </summary>
    public static List<FemMaterial> Values(IReadOnlyList<GH_FemMaterial> in_gh_list) {
      var lst = new List<FemMaterial>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        lst.Add(gh.Value);
      }
      return lst;
    }

    /// <summary>
    /// Same per-branch rule as the number tree: one sublist per branch, null items dropped.
    /// </summary>
    public static List<List<FemMaterial>> Values(GH_Structure<GH_FemMaterial> tree) {
      var lst = new List<List<FemMaterial>>(tree.Branches.Count);
      for (int i = 0; i < tree.Branches.Count; i++) {
        var sublist = new List<FemMaterial>(tree.Branches[i].Count);
        foreach (var gh in tree.Branches[i]) {
          if (gh == null) { continue; }
          sublist.Add(gh.Value);
        }
        lst.Add(sublist);
      }
      return lst;
    }

    public static List<CroSec> Values(IReadOnlyList<GH_CrossSection> in_gh_list) {
      // Only this overload accepts a null list, returning an empty one; items are filtered in
      // parallel, and AsOrdered keeps the output in input order.
      return in_gh_list == null 
        ? new List<CroSec>(0) 
        : in_gh_list
          .AsParallel()
          .AsOrdered()
          .Where(gh => gh != null)
          .Select(gh => gh.Value)
          .ToList();
    }

    public static List<Joint> Values(IReadOnlyList<GH_Joint> in_gh_list) {
      var lst = new List<Joint>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        lst.Add(gh.Value);
      }
      return lst;
    }

    public static List<BuilderElement> Values(IReadOnlyList<GH_Element> in_gh_list) {
      var lst = new List<BuilderElement>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        lst.Add(gh.Value);
      }
      return lst;
    }

    public static List<ElemSet> Values(IReadOnlyList<GH_ElemSet> in_gh_list) {
      var lst = new List<ElemSet>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        lst.Add(gh.Value);
      }
      return lst;
    }

	    public static List<Load> Values(IReadOnlyList<GH_Load> in_gh_list) {
      var lst = new List<Load>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        lst.Add(gh.Value);
      }
      return lst;
    }

    public static List<Support> Values(IReadOnlyList<GH_Support> in_gh_list) {
      var lst = new List<Support>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        lst.Add(gh.Value);
      }
      return lst;
    }

	    /// <summary>
	    /// GH_CheckerBuiler items yield CroSecChecker.CheckerBuilder values, with nulls skipped as
	    /// elsewhere.
	    /// </summary>
	    public static List<CroSecChecker.CheckerBuilder> Values(IReadOnlyList<GH_CheckerBuiler> in_gh_list) {
      var lst = new List<CroSecChecker.CheckerBuilder>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        lst.Add(gh.Value);
      }
      return lst;
    }

    /// <summary>
    /// Booleans, colours, strings, integers and mappings below take the wrapper's Value directly,
    /// with no conversion.
    /// </summary>
    public static List<bool> Values(IReadOnlyList<GH_Boolean> in_gh_list) {
      var lst = new List<bool>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        lst.Add(gh.Value);
      }
      return lst;
    }

    public static List<Point3> Values(IReadOnlyList<GH_Point> in_gh_list) {
      var lst = new List<Point3>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        // Rhino points are converted into Quadaria Point3 values rather than passed through.
        lst.Add(ToSynoRo.Convert(gh.Value));
      }
      return lst;
    }

    public static List<Color> Values(IReadOnlyList<GH_Colour> in_gh_list) {
      var lst = new List<Color>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        lst.Add(gh.Value);
      }
      return lst;
    }

    /// <summary>
    /// Vectors, like points, go through ToSynoRo.Convert into Quadaria Vector3.
    /// </summary>
    public static List<Vector3> Values(IReadOnlyList<GH_Vector> in_gh_list) {
      var lst = new List<Vector3>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        lst.Add(ToSynoRo.Convert(gh.Value));
      }
      return lst;
    }

    public static List<Quadaria.Geometry.Line3> Values(IReadOnlyList<GH_Curve> in_gh_list) {
      var lst = new List<Quadaria.Geometry.Line3>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        // Only the curve's start and end points are kept, so an arc or polyline becomes the
        // straight line between its ends, and a closed curve gives a line of zero length.
        var c = gh.Value;
        lst.Add(new Quadaria.Geometry.Line3(ToSynoRo.Convert(c.PointAtStart), ToSynoRo.Convert(c.PointAtEnd)));
      }
      return lst;
    }

    public static List<Quadaria.Geometry.Line3> Values(IReadOnlyList<GH_Line> in_gh_list) {
      var lst = new List<Quadaria.Geometry.Line3>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        // Unlike curves, lines map exactly: From and To become the two ends of the Line3.
        Line line = gh.Value;
        lst.Add(new Quadaria.Geometry.Line3(ToSynoRo.Convert(line.From), ToSynoRo.Convert(line.To)));
      }
      return lst;
    }

    public static List<string> Values(IReadOnlyList<GH_String> in_gh_list) {
      var lst = new List<string>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        lst.Add(gh.Value);
      }
      return lst;
    }

    public static List<int> Values(IReadOnlyList<GH_Integer> in_gh_list) {
      var lst = new List<int>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        lst.Add(gh.Value);
      }
      return lst;
    }

    /// <summary>
    /// Meshes go through ToSynoRo.Convert; null items are skipped.
    /// </summary>
    public static List<Quadaria.Geometry.Mesh3> Values(IReadOnlyList<GH_Mesh> in_gh_list) {
      // The result holds one converted mesh per non-null input, in input order.
      var lst = new List<Quadaria.Geometry.Mesh3>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        lst.Add(ToSynoRo.Convert(gh.Value));
      }
      return lst;
    }

	    /// <summary>
	    /// Mappings are taken from the wrapper as they are; an empty input gives an empty list.
	    /// </summary>
	    public static List<Quadaria.Utilities.Mappings.Mapping> Values(IReadOnlyList<GH_Mapping> in_gh_list) {
      var lst = new List<Quadaria.Utilities.Mappings.Mapping>(in_gh_list.Count);
      foreach (var gh in in_gh_list) {
        if (gh == null) { continue; }
        lst.Add(gh.Value);
      }
      return lst;
    }


  }
}
