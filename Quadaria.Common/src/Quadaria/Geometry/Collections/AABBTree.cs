/*
 * Builds a bounding-volume hierarchy over axis-aligned boxes, storing all nodes in one flat list
 * in which parents point to children by index. Construction works top down: a node's bounds are
 * the union of its boxes, the box indices are sorted by centre along the longest axis and split at
 * the median, and the splitting stops once a range holds at most leafSize boxes. Queries start at
 * the root, skip subtrees whose bounds miss the query box, and collect every index stored in each
 * leaf they reach. The generic subclass gathers items and their boxes first; Build must run before
 * QueryItem sees them.
 */
using System;
using System.Collections.Generic;
using Quadaria.Exporters;

#nullable enable

namespace Quadaria.Geometry.Collections;

/// <summary>
/// A node is a leaf exactly when Indices is non-null; Left and Right stay at -1 when there is no
/// child.
/// </summary>
public class AABBNode
{
    public BoundingBox3 Bounds;
    public List<int>? Indices;
    public int Left = -1;
    public int Right = -1;

    internal AABBNode(BoundingBox3 bounds)
    {
        Bounds = bounds;
    }

    public bool IsLeaf => Indices != null;
}

public class AABBTree
{
    protected readonly int _leafSize;
    protected readonly List<AABBNode> _nodes = new List<AABBNode>();
    /// <summary>
    /// -1 marks an empty or unbuilt tree, and the query methods check it before recursing.
    /// </summary>
    protected int _rootIndex = -1;

    public AABBTree(
        IList<BoundingBox3> boundingBoxes,
        int leafSize = 4)
    {
        if (boundingBoxes == null)
            throw new ArgumentNullException(nameof(boundingBoxes));
        if (leafSize < 1)
            throw new ArgumentOutOfRangeException(nameof(leafSize));

        _leafSize = leafSize;

        // With no boxes, no nodes are created and queries return empty lists; GetBoundingBox needs
        // at least one node, because it reads _nodes[0].
        if (boundingBoxes.Count == 0)
            return;

        var indices = new List<int>(boundingBoxes.Count);
        for (int i = 0; i < boundingBoxes.Count; i++)
            indices.Add(i);

        _rootIndex = BuildRecursive(boundingBoxes, indices);
    }

    internal AABBTree(int leafSize)
    {
        _leafSize = leafSize;
    }

    public int NodeCount => _nodes.Count;

    /// <summary>
    /// The root is always at index 0, because BuildRecursive adds each parent before its children
    /// and starts on an empty list.
    /// </summary>
    public BoundingBox3 GetBoundingBox() => _nodes[0].Bounds;

    public IEnumerable<BoundingBox3> GetLeafBoxes()
    {
        foreach (AABBNode node in _nodes)
            if (node.IsLeaf)
                yield return node.Bounds;
    }

    public IEnumerable<BoundingBox3> GetNodeBoxes()
    {
        foreach (AABBNode node in _nodes)
            yield return node.Bounds;
    }

    /// <summary>
    /// The indices returned are positions in the box list given to the constructor; a leaf adds all
    /// its indices once its combined bounds meet the query box, so some of them may belong to boxes
    /// that do not intersect it.
    /// </summary>
    public IList<int> QueryIndices(BoundingBox3 box)
    {
        var result = new List<int>();
        if (_rootIndex < 0)
            return result;

        IntersectNodes(_rootIndex, box, result);
        return result;
    }

    /// <summary>
    /// The indices list is sorted in place, and GetRange copies each half, so each recursive call
    /// sorts only its own copy.
    /// </summary>
    protected int BuildRecursive(IList<BoundingBox3> boxes, List<int> indices)
    {
        // Find bounds of all boxes in range
        BoundingBox3 nodeBox = boxes[indices[0]];
        foreach (int index in indices)
            nodeBox.Union(boxes[index]);

        // By default next node will be pushed at end of collection. We'll know it index right before adding
        int nodeIndex = _nodes.Count;
        if (indices.Count <= _leafSize)
        {
            var leafNode = new AABBNode(nodeBox) { Indices = new List<int>(indices) };
            _nodes.Add(leafNode);
            return nodeIndex;
        }

        // If more boxes - split
        var node = new AABBNode(nodeBox);
        _nodes.Add(node);

        LoadDirection axis = GetLongestAxis(nodeBox);

        indices.Sort((a, b) =>
        {
            double ap = GetCenterParam(boxes[a], axis);
            double bp = GetCenterParam(boxes[b], axis);
            return ap.CompareTo(bp);
        });

        // Because count is greater than leafSize, which is at least 1, both halves are non-empty
        // and the recursion ends; for example 9 boxes with leafSize 4 split into 4 and 5, and the
        // 5 split again into 2 and 3.
        int mid = indices.Count / 2;
        List<int> leftRange = indices.GetRange(0, mid);
        List<int> rightRange = indices.GetRange(mid, indices.Count - mid);
        int leftIndex = BuildRecursive(boxes, leftRange);
        int rightIndex = BuildRecursive(boxes, rightRange);
        _nodes[nodeIndex].Left = leftIndex;
        _nodes[nodeIndex].Right = rightIndex;
        return nodeIndex;
    }

    /// <summary>
    /// This overload does the same build over a slice of one array, sorting the slice in place
    /// instead of copying ranges into new lists.
    /// </summary>
    protected int BuildRecursive(IList<BoundingBox3> boundingBoxes, int[] indices, int startIndex, int count)
    {
        // Bounding box of a current tree's node
        int nodeIndex = _nodes.Count;

        // Find bounds of this node in order to create Bounding box in a new node
        BoundingBox3 nodeBox = boundingBoxes[indices[startIndex]];
        for (int i = 1; i < count; i++)
        {
            nodeBox.Union(boundingBoxes[indices[startIndex + i]]);
        }

        // Create a leaf
        if (count <= _leafSize)
        {
            var leafNode = new AABBNode(nodeBox)
            {
                Indices = new List<int>(count),
            };
            for (int i = 0; i < count; i++)
            {
                int ind = indices[startIndex + i];
                leafNode.Indices.Add(ind);
            }
            _nodes.Add(leafNode);
            return nodeIndex;
        }

        // Split up
        var node = new AABBNode(nodeBox);
        _nodes.Add(node);

        LoadDirection axis = GetLongestAxis(nodeBox);
        Array.Sort(indices, startIndex, count, Comparer<int>.Create((indA, indB) =>
        {
            double a = GetCenterParam(boundingBoxes[indA], axis);
            double b = GetCenterParam(boundingBoxes[indB], axis);
            return a.CompareTo(b);
        }));
        int mid = count / 2;
        int left = BuildRecursive(boundingBoxes, indices, startIndex, mid);
        int right = BuildRecursive(boundingBoxes, indices, startIndex + mid, count - mid);

        _nodes[nodeIndex].Left = left;
        _nodes[nodeIndex].Right = right;
        return nodeIndex;
    }

    private static double GetCenterParam(BoundingBox3 box, LoadDirection axis)
    {
        switch (axis)
        {
            case LoadDirection.X:
                return (box.Min.X + box.Max.X) * 0.5;
            case LoadDirection.Y:
                return (box.Min.Y + box.Max.Y) * 0.5;
            default:
                return (box.Min.Z + box.Max.Z) * 0.5;
        }
    }

    private static LoadDirection GetLongestAxis(BoundingBox3 box)
    {
        var diag = box.Diagonal;
        // Ties favour X over Y and Y over Z, so a cube splits along X.
        if (diag.X >= diag.Y && diag.X >= diag.Z)
            return LoadDirection.X;
        if (diag.Y >= diag.Z)
            return LoadDirection.Y;

        return LoadDirection.Z;
    }

    /// <summary>
    /// Children are visited only when this node's bounds intersect the box, which prunes whole
    /// subtrees.
    /// </summary>
    private void IntersectNodes(int nodeIndex, BoundingBox3 box, List<int> result)
    {
        AABBNode node = _nodes[nodeIndex];
        if (!box.Intersects(node.Bounds))
            return;

        if (node.IsLeaf)
        {
            result.AddRange(node.Indices!);
            return;
        }

        if (node.Left >= 0)
            IntersectNodes(node.Left, box, result);
        if (node.Right >= 0)
            IntersectNodes(node.Right, box, result);
    }
}

/// <summary>
/// Items and their boxes are kept in parallel lists, so the leaf indices produced by the base
/// builder refer to both lists at once.
/// </summary>
public sealed class AABBTree<T> : AABBTree where T : IHasBoundingBox
{
    private readonly List<T> _objects = new List<T>();
    private readonly List<BoundingBox3> _boxes = new List<BoundingBox3>();

    public AABBTree(int leafSize = 4) : base(leafSize) { }

    public IReadOnlyList<T> Items => _objects;
    public IReadOnlyList<BoundingBox3> ItemBoundingBoxes => _boxes;
    public int Count => _objects.Count;

    public void Add(T item)
    {
        _objects.Add(item);
        _boxes.Add(item.GetBoundingBox());
    }

    /// <summary>
    /// Only the stored box is inflated, so queries match against the enlarged box while the item is
    /// returned as it is.
    /// </summary>
    public void AddInflated(T item, double value)
    {
        _objects.Add(item);
        BoundingBox3 b = item.GetBoundingBox().Inflate(value);
        _boxes.Add(b);
    }

    /// <summary>
    /// The node list is rebuilt from scratch on every call, so items added after a Build are not
    /// found until Build runs again.
    /// </summary>
    public void Build()
    {
        _nodes.Clear();
        _rootIndex = -1;
        if (_objects.Count == 0)
            return;

        var indices = new List<int>(_boxes.Count);
        for (int i = 0; i < _objects.Count; i++)
            indices.Add(i);

        _rootIndex = BuildRecursive(_boxes, indices);
    }

    public void Clear()
    {
        _objects.Clear();
        _boxes.Clear();
        _nodes.Clear();
        _rootIndex = -1;
    }

    /// <summary>
    /// This returns an empty list until Build has run, even if items were added.
    /// </summary>
    public IReadOnlyList<T> QueryItem(BoundingBox3 box)
    {
        var result = new List<T>();
        if (_rootIndex < 0)
            return result;

        CollectItems(_rootIndex, box, result);
        return result;
    }

    private void CollectItems(int nodeIndex, BoundingBox3 box, List<T> result)
    {
        AABBNode node = _nodes[nodeIndex];
        if (!node.Bounds.Intersects(box))
            return;

        if (node.IsLeaf)
        {
            foreach (int i in node.Indices!)
                result.Add(_objects[i]);
            return;
        }

        if (node.Left >= 0)
            CollectItems(node.Left, box, result);
        if (node.Right >= 0)
            CollectItems(node.Right, box, result);
    }
}
