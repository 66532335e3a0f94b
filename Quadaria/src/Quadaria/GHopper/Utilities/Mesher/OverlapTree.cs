/*
 * Finds every pair of axis-aligned boxes in a list that touch or overlap, using a bounding-volume
 * hierarchy instead of testing all pairs directly. The constructor keeps a reference to the given
 * list and builds the tree once, with each leaf holding one box index. GetOverlappingPairs matches
 * the tree against itself and prunes any two subtrees whose enclosing boxes are disjoint. Results
 * are index pairs with the smaller index first.
 */
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities.Mesher
{
    public class OverlapTree
    {
        private class Node
        {
            public BoundingBox Box;
            public Node Left, Right;
            /// <summary>
            /// Set only on leaves; internal nodes leave it null, which is what IsLeaf tests.
            /// </summary>
            public int? LeafIndex;
            public bool IsLeaf => LeafIndex.HasValue;
        }

        private Node root;
        private List<BoundingBox> boxes;

        public OverlapTree(List<BoundingBox> boxes)
        {
            this.boxes = boxes;

            var indices = Enumerable.Range(0, boxes.Count).ToList();
            root = Build(indices);
        }

        public List<(int, int)> GetOverlappingPairs()
        {
            var result = new List<(int, int)>();
            TraversePairs(root, root, result);
            return result;
        }

        /// <summary>
        /// The comparisons are inclusive, so boxes that only share a face, edge or corner count as
        /// overlapping.
        /// </summary>
        private bool BoxBoxIntersection(BoundingBox a, BoundingBox b) =>
            a.Min.X <= b.Max.X && a.Max.X >= b.Min.X &&
            a.Min.Y <= b.Max.Y && a.Max.Y >= b.Min.Y &&
            a.Min.Z <= b.Max.Z && a.Max.Z >= b.Min.Z;

        private Node Build(List<int> indices)
        {
            if (indices.Count == 0)
                return new Node { Box = BoundingBox.Empty, LeafIndex = -1 };
            if (indices.Count == 1)
                return new Node { Box = boxes[indices[0]], LeafIndex = indices[0] };

            var axis = FindWidestAxis(indices);

            // Sorting on the chosen axis and splitting at the midpoint gives halves that differ in
            // size by at most one: 5 indices give 2 on the left and 3 on the right.
            indices.Sort((a, b) => boxes[a].Min[axis].CompareTo(boxes[b].Min[axis]));

            var mid = indices.Count / 2;
            var left = Build(indices.GetRange(0, mid));
            var right = Build(indices.GetRange(mid, indices.Count - mid));

            return new Node
            {
                Left = left,
                Right = right,
                Box = BoundingBox.Union(left.Box, right.Box)
            };
        }

        private int FindWidestAxis(List<int> indices)
        {
            var allPoints = boxes
                .SelectMany(b => new[] { b.Min, b.Max })
                .ToList();

            var bbox = new BoundingBox(allPoints);
            var size = bbox.Max - bbox.Min;

            // Ties fall through to later axes: equal X and Y extents pick Y only if Y exceeds Z,
            // otherwise Z.
            if (size.X > size.Y && size.X > size.Z)
                return 0;
            if (size.Y > size.Z)
                return 1;
            return 2;
        }

        private void TraversePairs(Node a, Node b, List<(int, int)> result)
        {
            if (!BoxBoxIntersection(a.Box, b.Box))
                return;

            if (a.IsLeaf && b.IsLeaf)
            {
                // The strict less-than drops a leaf paired with itself and keeps one ordering of
                // each pair, so (3,7) is reported but not (7,3).
                if (a.LeafIndex < b.LeafIndex)
                    result.Add((a.LeafIndex.Value, b.LeafIndex.Value));
                return;
            }

            // A leaf cannot be split, so only the other side descends.
            if (a.IsLeaf)
            {
                TraversePairs(a, b.Left, result);
                TraversePairs(a, b.Right, result);
                return;
            }

            if (b.IsLeaf)
            {
                TraversePairs(a.Left, b, result);
                TraversePairs(a.Right, b, result);
                return;
            }

            // Both cross terms are needed because the tree is matched against itself; the ordering
            // filter at the leaves removes the mirrored duplicates.
            TraversePairs(a.Left, b.Left, result);
            TraversePairs(a.Left, b.Right, result);
            TraversePairs(a.Right, b.Left, result);
            TraversePairs(a.Right, b.Right, result);
        }
    }
}
