using Grasshopper;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper.CodeChecker;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Joints;
using Quadaria.GHopper.Loads;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Supports;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Materials;
using Quadaria.Models;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.GHopper.Utilities
{
    public class ToGH
    {
        public static List<GH_Number> Values(IReadOnlyList<double> inList)
        {
            var doubles = new List<GH_Number>(inList.Count);
            foreach (var e in inList)
            {
                doubles.Add(new GH_Number(e));
            }
            return doubles;
        }

        public static List<GH_Integer> Values(IReadOnlyList<int> inList)
        {
            var ints = new List<GH_Integer>(inList.Count);
            foreach (var e in inList)
            {
                ints.Add(new GH_Integer(e));
            }
            return ints;
        }

        public static List<GH_String> Values(IReadOnlyList<string> inList)
        {
            var strings = new List<GH_String>(inList.Count);
            foreach (var e in inList)
            {
                strings.Add(new GH_String(e));
            }
            return strings;
        }

        public static List<GH_Vector> Values(IReadOnlyList<Vector3> inList)
        {
            var ghVectors = new List<GH_Vector>(inList.Count);
            foreach (var e in inList)
            {
                ghVectors.Add(new GH_Vector(ToRhino.Convert(e)));
            }
            return ghVectors;
        }

        /// <summary>
        /// Null planes are skipped; the capacity from Count() is only an upper bound, and the
        /// sequence is enumerated twice, once for Count() and once for the loop.
        /// </summary>
        public static List<GH_Plane> Values(IEnumerable<Plane3> inList)
        {
            var ghPlanes = new List<GH_Plane>(inList.Count());
            foreach (var item in inList)
            {
                if (item != null)
                {
                    ghPlanes.Add(new GH_Plane(ToRhino.Convert(item)));
                }
            }
            return ghPlanes;
        }

        public static List<GH_Point> Values(IEnumerable<Point3> inList)
        {
            var ghPoints = new List<GH_Point>(inList.Count());
            foreach (var item in inList)
            {
                ghPoints.Add(new GH_Point(ToRhino.Convert(item)));
            }
            return ghPoints;
        }

        /// <summary>
        /// Unlike the other element and support converters, a null beam yields a null entry, so the
        /// output index stays aligned with the input index.
        /// </summary>
        public static List<GH_Element> Values(IEnumerable<BuilderBeam> inList)
        {
            var ghElements = new List<GH_Element>(inList.Count());
            foreach (var item in inList)
            {
                if (item != null)
                {
                    ghElements.Add(new GH_Element(item));
                }
                else
                {
                    ghElements.Add(null);
                }
            }
            return ghElements;
        }

        /// <summary>
        /// Null shells are dropped, so the output index can drift from the input index after the
        /// first null.
        /// </summary>
        public static List<GH_Element> Values(IEnumerable<BuilderShell> inList)
        {
            var ghElements = new List<GH_Element>(inList.Count());
            foreach (var item in inList)
            {
                if (item != null)
                {
                    ghElements.Add(new GH_Element(item));
                }
            }
            return ghElements;
        }

        public static List<GH_Support> Values(IEnumerable<Quadaria.Supports.Support> inList)
        {
            var ghSupports = new List<GH_Support>(inList.Count());
            foreach (var item in inList)
            {
                if (item != null)
                {
                    ghSupports.Add(new GH_Support(item));
                }
            }
            return ghSupports;
        }

        public static List<GH_CrossSection> Values(IEnumerable<CroSec> inList)
        {
            var ghCroSecs = new List<GH_CrossSection>(inList.Count());
            ghCroSecs.AddRange(inList.Where(item => item != null).Select(item => new GH_CrossSection(item)));
            return ghCroSecs;
        }

        public static List<GH_Model> Values(IEnumerable<Model> inList)
        {
            var ghModels = new List<GH_Model>(inList.Count());
            ghModels.AddRange(inList.Where(item => item != null).Select(item => new GH_Model(item)));
            return ghModels;
        }

        public static List<GH_Joint> Values(IEnumerable<Joint> inList)
        {
            var ghJoints = new List<GH_Joint>(inList.Count());
            ghJoints.AddRange(inList.Where(item => item != null).Select(item => new GH_Joint(item)));
            return ghJoints;
        }

        public static List<GH_CheckerBuiler> Values(IEnumerable<CroSecChecker.CheckerBuilder> inList)
        {
            var ghCheckers = new List<GH_CheckerBuiler>(inList.Count());
            ghCheckers.AddRange(inList.Where(item => item != null).Select(item => new GH_CheckerBuiler(item)));
            return ghCheckers;
        }

        public static List<GH_Load> Values(IEnumerable<Quadaria.Loads.Load> inList)
        {
            var ghLoads = new List<GH_Load>(inList.Count());
            foreach (var item in inList)
            {
                if (item != null)
                {
                    ghLoads.Add(new GH_Load(item));
                }
            }
            return ghLoads;
        }

        /// <summary>
        /// AsOrdered keeps the output in the input order even though the conversion runs in
        /// parallel; null meshes are skipped, so the result can be shorter than the input.
        /// </summary>
        public static List<GH_Mesh> Values(IEnumerable<Mesh3> inList) =>
            inList.AsParallel().AsOrdered().Where(x => x != null).Select(i => 
                new GH_Mesh(ToRhino.Convert(i))).ToList();
        public static List<GH_Mesh> Values(IEnumerable<Mesh> inList) =>
            inList.AsParallel().AsOrdered().Where(x => x != null).Select(i =>
                new GH_Mesh(i)).ToList();

        /// <summary>
        /// Both passes read the same non-null sequence, so all Mesh3 results come first and all
        /// RhinoMeshWrapper results follow; the input order between the two kinds is not kept.
        /// Items of any other IMesh type are dropped.
        /// </summary>
        public static List<GH_Mesh> Values(IEnumerable<IMesh> inList)
        {
            var nonNull = inList.Where(x => x != null);
            
            var l = nonNull.AsParallel().AsOrdered().Where(t => (t is Mesh3) && !(t is RhinoMeshWrapper)).Select(i =>
              new GH_Mesh(ToRhino.Convert(i as Mesh3))).ToList();
            l.AddRange(nonNull.AsParallel().AsOrdered().Where(t => (t is RhinoMeshWrapper)).Select(i =>
               new GH_Mesh(ToRhino.Convert(i))));
            return l;
        }

        public static List<GH_Curve> Values(IEnumerable<Curve> inList)
        {
            var ghCurves = new List<GH_Curve>(inList.Count());
            foreach (var item in inList)
            {
                if (item != null)
                {
                    ghCurves.Add(new GH_Curve(item));
                }
            }
            return ghCurves;
        }

        public static List<GH_Line> Values(IEnumerable<Line> inList)
        {
            var ghLines = new List<GH_Line>(inList.Count());
            foreach (var item in inList)
            {
                ghLines.Add(new GH_Line(item));
            }
            return ghLines;
        }

        public static List<GH_Line> Values(IEnumerable<Line3> inList)
        {
            var ghLines = new List<GH_Line>(inList.Count());
            foreach (var item in inList)
            {
                ghLines.Add(new GH_Line(ToRhino.Convert(item)));
            }
            return ghLines;
        }

        /// <summary>
        /// Each polyline becomes a degree-1 interpolated curve through its points, which is a
        /// polyline-shaped curve. Null polylines are skipped.
        /// </summary>
        public static List<GH_Curve> Values(IEnumerable<PolyLine3> inList)
        {
            var ghCurves = new List<GH_Curve>(inList.Count());
            foreach (var item in inList)
            {
                if (item != null)
                {
                    Rhino.Geometry.Curve curve =
                        Rhino.Geometry.Curve.CreateInterpolatedCurve(
                            item.Points.Select(pt => ToRhino.Convert(pt)), 1);
                    ghCurves.Add(new GH_Curve(curve));
                }
            }
            return ghCurves;
        }

        /// <summary>
        /// Unlike the list overload, this has no null check on poly.
        /// </summary>
        public static GH_Curve Value(PolyLine3 poly) =>
            new GH_Curve(Rhino.Geometry.Curve.CreateInterpolatedCurve(
                        poly.Points.Select(pt => ToRhino.Convert(pt)), 1));

        /// <summary>convert a list of lists of polylines3 to nested lists of Grasshopper curves</summary>
        public static List<List<GH_Curve>> Values(
            IEnumerable<List<PolyLine3>> inList)
        {
            var converted = new List<List<GH_Curve>>(inList.Count());
            foreach (var pp in inList)
            {
                converted.Add(Values(pp));
            }
            return converted;
        }

        public static List<GH_FemMaterial> Values(IEnumerable<FemMaterial> inList)
        {
            var ghMaterials = new List<GH_FemMaterial>(inList.Count());
            foreach (var item in inList)
            {
                if (item != null)
                {
                    ghMaterials.Add(new GH_FemMaterial(item));
                }
            }
            return ghMaterials;
        }

        /// <summary>
        /// Converts a list of lists of lists of t values to Rhino's DataTree structure.
        /// The structure generated by this function consists in a tree with two nested branches.
        /// </summary>
        /// <param name="inList">A list of lists of lists</param>
        /// <param name="outPath0">The initial path of the first branch of the tree.</param>
        /// <returns>Rhino's DataTree structure converted from the given list structure</returns>
        /// <remarks>Empty subsequences in the middle branch of the structure are
        /// represented by empty paths in the final structure.
        /// Inner lists with a single item are added directly to the outer branch.</remarks>
        public static DataTree<T> DataTree<T>(
            IEnumerable<IEnumerable<IEnumerable<T>>> inList,
            GH_Path outPath0)
        {
            DataTree<T> tree = new DataTree<T>();
            int p1i = 0;
            foreach (IEnumerable<IEnumerable<T>> p1 in inList)
            {
                GH_Path p2 = outPath0.AppendElement(p1i++);
                int p2i = 0;
                if (!p1.Any())
                {
                    GH_Path p3 = p2.AppendElement(0);
                    // enumerable is empty, ensure an empty list is present at this path 
                    tree.EnsurePath(p3);
                }
                else
                {
                    foreach (IEnumerable<T> p3 in p1)
                    {
                        // Take(2) checks for "exactly one item" without enumerating the whole
                        // inner sequence.
                        if (p3.Take(2).Count() == 1)
                        {
                            tree.Add(p3.First(), p2);
                        }
                        else
                        {
                            // An empty inner list only advances the index and adds no items, so no
                            // branch is created for it.
                            GH_Path p4 = p2.AppendElement(p2i++);
                            foreach (T p4c in p3)
                            {
                                tree.Add(p4c, p4);
                            }
                        }
                    }
                }

            }
            return tree;
        }

        /// <summary>
        /// Converts a list of lists of t values to Rhino's DataTree structure.
        /// The structure generated by this function consistes in a tree with one nested branch.
        /// </summary>
        /// <remarks>Empty subsequences in the structure are
        /// represented by paths with no objects.</remarks>
        public static DataTree<T> DataTree<T>(
            IEnumerable<IEnumerable<T>> inList,
            GH_Path outPath0)
        {
            DataTree<T> tree = new DataTree<T>();
            int p1i = 0;
            foreach (IEnumerable<T> p1 in inList)
            {
                GH_Path p2 = outPath0.AppendElement(p1i++);
                tree.AddRange(p1, p2);
            }
            return tree;
        }

        /// <summary>
        ///  Converts a list of lists of t values to Rhino's DataTree structure.
        ///  The structure generated by this function consists in a tree with one nested branch.
        /// The values of the outer branch path are taken from the third argument.
        /// </summary>
        /// <remarks>Empty subsequences in the structure are
        /// represented by paths with no objects.</remarks>
        public static DataTree<T> DataTree<T>(
            IEnumerable<IEnumerable<T>> inList,
            GH_Path outPath0,
            IEnumerable<int> indices)
        {
            DataTree<T> tree = new DataTree<T>();
            IEnumerator<int> inds = indices.GetEnumerator();
            foreach (IEnumerable<T> p1 in inList)
            {
                inds.MoveNext();
                GH_Path p2 = outPath0.AppendElement(inds.Current);
                tree.AddRange(p1, p2);
            }
            return tree;
        }

        /// <summary>
        ///  Converts a list of lists of lists of t values to Rhino's DataTree structure.
        /// The structure generated by this function consistes in a tree with two nested branches.
        /// The value of the second branch is fixed to the innermost list of the structure, 
        /// the values of the first branch are given by the second parameter.
        /// </summary>
        /// <param name="inList">A list of lists of lists of t values.</param>
        /// <param name="outPath0">The initial path to which the indices are appended.</param>
        /// <param name="indexes1">A list of numbers that specify the first part of 
        /// the converted path.</param>
        /// <remarks>Empty sub sequences in the middle branch of the structure are
        /// represented by empty paths in the final structure.</remarks>
        public static DataTree<T> DataTree<T>(
            IEnumerable<IEnumerable<IEnumerable<T>>> inList,
            List<int> indexes1,
            GH_Path outPath0)
        {
            DataTree<T> tree = new DataTree<T>();
            int p1i = 0;
            foreach (IEnumerable<IEnumerable<T>> p1 in inList)
            {
                GH_Path p2 = outPath0.AppendElement(indexes1[p1i++]);
                if (!p1.Any())
                {
                    // enumerable is empty, ensure an empty list is present at this path 
                    tree.EnsurePath(p2);
                }
                else
                {
                    int p2i = 0;
                    foreach (IEnumerable<T> p3 in p1)
                    {
                        GH_Path p4 = p2.AppendElement(p2i++);
                        tree.AddRange(p3, p4);
                    }
                }
            }
            return tree;
        }

        /// <summary>
        /// Each value goes into its own branch outPath0 + {indexes1[i]}. Equal indices put several
        /// values in one branch, and indexes1 must be at least as long as inList.
        /// </summary>
        public static DataTree<T> DataTree<T>(
            IEnumerable<T> inList,
            List<int> indexes1,
            GH_Path outPath0)
        {
            DataTree<T> tree = new DataTree<T>();
            int i = 0;
            foreach (T val in inList)
            {
                GH_Path p = outPath0.AppendElement(indexes1[i++]);
                tree.Add(val, p); 
            }
            return tree;
        }

        /// <summary>
        /// The enumerator is advanced once before the loop and then once after each use, so the
        /// first list gets the first index. Indexes must supply one value per list.
        /// </summary>
        public static DataTree<T> DataTree<T>(
            List<List<T>> inList,
            IEnumerable<int> indexes,
            GH_Path outPath0)
        {
            DataTree<T> tree = new DataTree<T>();
            IEnumerator<int> inds = indexes.GetEnumerator();
            inds.MoveNext();
            foreach (List<T> p1 in inList)
            {
                GH_Path p2 = outPath0.AppendElement(inds.Current);
                inds.MoveNext();
                tree.AddRange(p1, p2);
            }
            return tree;
        }

        /// <summary>
        /// A null inner list is treated as empty, so its slot index is still used.
        /// </summary>
        public static DataTree<T> DataTree<T>(
            List<List<T>> inList,
            GH_Path outPath0)
        {
            DataTree<T> tree = new DataTree<T>();
            int p1i = 0;
            foreach (List<T> p1 in inList)
            {
                GH_Path p2 = outPath0.AppendElement(p1i++);
                tree.AddRange(p1 ?? new List<T>(), p2);
            }
            return tree;
        }

        /// <summary>
        /// Converts a list of lists of lists of t values to Rhino's DataTree structure.
        /// The structure generated by this function consists in a tree with two nested branches.
        /// </summary>
        /// <param name="inList">A list of lists of lists</param>
        /// <param name="outPath0">The initial path of the first branch of the tree.</param>
        /// <returns>Rhino's DataTree structure converted from the given list structure</returns>
        /// <remarks>Empty subsequences in the middle branch of the structure are
        /// represented by empty paths in the final structure.</remarks>
        public static DataTree<T> DataTree<T>(
            List<List<List<T>>> inList,
            GH_Path outPath0)
        {
            DataTree<T> tree = new DataTree<T>();
            int p1i = 0;
            foreach (List<List<T>> p1 in inList)
            {
                GH_Path p2 = outPath0.AppendElement(p1i++);
                if (p1.Any())
                {
                    int p2i2 = 0;
                    foreach (List<T> p3 in p1)
                    {
                        GH_Path p4 = p2.AppendElement(p2i2++);
                        tree.AddRange(p3 ?? new List<T>(), p4);
                    }
                }
                else
                {
                    tree.AddRange(new List<T>(), p2.AppendElement(0));
                }
            }
            return tree;
        }
    }
}
