using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.GHopper.Utilities.Mesher
{
    //aggregation of general-purpose utility functions
    public static class GeneralUtils
    {
        //epsilon equality comparison
        public static bool EpsilonEquals(double a, double b, double epsilon = 0.001)
        {
            // Strict comparison: a difference of exactly epsilon counts as different, so with the
            // default 0.001, 1.0 and 1.001 stay separate (floating point permitting).
            return Math.Abs(a - b) < epsilon;
        }

        //remove numbers from the ordered list that are so close together, they could be considered the same number
        //true if the list was modified, false otherwise
        public static bool UniqueNumbers (List<double> numbers, double epsilon = 0.001)
        {
            // Empty or single-element lists cannot hold near-duplicates and are returned unsorted.
            if (numbers.Count < 2)
                return false;

            // Sorting is required so near-equal values become adjacent; the caller's list is
            // reordered even when nothing is removed.
            numbers.Sort();
            int i = 0;
            bool removed = false;
            while (i < numbers.Count-1)
            {
                // Each value is compared with the survivor before it, so a chain like 0, 0.0008,
                // 0.0016 collapses to 0 one removal at a time, although its ends are 0.0016 apart.
                if (Math.Abs(numbers[i] - numbers[i+ 1]) < epsilon)
                {
                    numbers.RemoveAt(i + 1);
                    removed = true;
                }
                else
                {
                    // The index only advances when nothing was removed, because after RemoveAt the
                    // next element has moved into slot i + 1.
                    ++i;
                }
            }
            return removed;
        }

        //get the index to the minimum element of the list
        public static int MinimumIndex (List<double> numbers)
        {
            // An empty list still yields 0, which is not a valid index; ties keep the first
            // occurrence because the comparison is strict.
            int minIndex = 0;
            for (int i = 0; i < numbers.Count; ++i)
            {
                if (numbers[i] < numbers[minIndex])
                {
                    minIndex = i;
                }
            }
            return minIndex;
        }

        //creates a lookup associating connected components (i (simplification) relationship indices with a pair of element indices) with
        //the indices of their neighbours
        public static Dictionary<int, HashSet<int>> MakeConnectedComponentLookup (List<(int, int)> components)
        {
            Dictionary<int, HashSet<int>> neighbours = new Dictionary<int, HashSet<int>>();
            // All sets are created before any neighbour is added, so a pair seen twice does not
            // wipe the entries collected earlier.
            components.ForEach(el => neighbours[el.Item1] = new HashSet<int>());
            components.ForEach(el => neighbours[el.Item2] = new HashSet<int>());
            // Both directions are added, so the lookup is symmetric; a pair (k, k) makes k its own
            // neighbour.
            components.ForEach(el => neighbours[el.Item1].Add(el.Item2));
            components.ForEach(el => neighbours[el.Item2].Add(el.Item1));
            return neighbours;
        }

        //creates a lookup associating connected components (i (simplification) relationship indices with a pair of element indices) with
        //the indices of their neighbours using two-dimensional arrays
        public static List<List<int>> MakeConnectedComponentLookupArray(List<(int, int)> components)
        {
            //empty input results in empty output
            if (components.Count == 0)
            {
                return new List<List<int>>();
            }

            //the maximum vertex index used in the simplification operations
            int vertexCount = components.SelectMany(el => new[] { el.Item1, el.Item2 }).Max() + 1;

            //create two dimensional array with total number of vertices dimension size
            List<HashSet<int>> neighboursHash 
                = Enumerable.Range(0, vertexCount)
                .Select(_ => new HashSet<int>())
                .ToList();

            components.ForEach(el => neighboursHash[el.Item1].Add(el.Item2));
            components.ForEach(el => neighboursHash[el.Item2].Add(el.Item1));

            // The hash sets drop repeated pairs before the lists are produced, so no neighbour
            // appears twice.
            return neighboursHash.Select(el => el.ToList()).ToList();
        }

        //an implementation of the DFS topological sorting algorithm, returns a list of indices to the input elements
        //sorted such that the simplifications can be safely performed
        //assumes that no relationship index depends on itself (no self-loop in children array)
        //can be done in O(N+E) where N is the number of elements and E is the number of connections between them
        public static List<int> TopologicalSort (List<(int, int)> edges)
        {
            //get flattened uniqueElement set
            List<int> uniqueElements 
                = new HashSet<int>(edges
                .SelectMany(el => new[] { el.Item1, el.Item2 }))
                .ToList();

            //for each node in the input array, depict a list of its parents
            Dictionary<int, List<int>> nodesParents = new Dictionary<int, List<int>>();
            // Every node gets an entry, so a node that only appears as a parent still has an empty
            // parent list for visit to read.
            uniqueElements.ForEach(n => nodesParents.Add(n, new List<int>()));
            // Item1 is taken as the parent of Item2: in the result every Item1 comes before its
            // Item2.
            edges.ForEach(edge => nodesParents[edge.Item2].Add(edge.Item1));

            //keep track of visited nodes
            HashSet<int> visited = new HashSet<int>();

            List<int> sorting = new List<int>();

            //topological sorting implementation
            void visit(int index)
            {
                // Marking a node before recursing stops endless recursion on cycles, but then a
                // cycle's order is only partial.
                if (visited.Contains(index)) return;

                visited.Add(index);

                //visit all parents of this node
                nodesParents[index].ForEach(visit);

                //push sorting to the back of the list
                //this ensures that:
                //a) after completion, the element itself has no parents
                //b) after completion, all elements from the closure of the element were pushed to the sorting list before it (elements depend ONLY on elements that are earlier in the list)
                sorting.Add(index);
            }

            //visit every node in the list
            uniqueElements.ForEach(visit);
            // Recursion depth can reach the length of the longest parent chain, so very long
            // chains can exhaust the stack.
            return sorting;
        }
        
        public struct BFTreeNode
        {
            public int parent; //index of the parent node in the graph
            public int index; //index of the node in the graph
        }

        //minimum spanning tree for the graph described by the component lookup
        //component lookup needs not to be symmetrical, two converging branches without convergence will have one,
        //not two roots

        //the result is 3-dimensional list
        //1st-grouping in a disconnected graph (for each graph)
        //2nd-depth in the tree (to traverse the leaves of the tree, for example)
        //3rd-nodes that share parent node
        public static List<List<List<BFTreeNode>>> MinimumSpanningTrees (Dictionary<int, HashSet<int>> components)
        {
            List<List<List<BFTreeNode>>> result = new List<List<List<BFTreeNode>>>();
            if (components.Count == 0)
                return result;

            //index of all unvisited nodes in there
            HashSet<int> unvisited = new HashSet<int>();
            // The ToList forces the lazy Select so that the Add calls actually run.
            components.Select((el) => unvisited.Add(el.Key)).ToList();

            do
            {
                //breadth-first-search starting from unvisited node
                int startNode = unvisited.ToList().First();
                unvisited.Remove(startNode);

                List<List<BFTreeNode>> minTree = new List<List<BFTreeNode>>();

                //every node has an index of its predecessor in the graph it connects to
                List<BFTreeNode> parents = new List<BFTreeNode>() { new BFTreeNode() { index = startNode, parent = -1 } };
                
                do
                {
                    minTree.Add(parents);

                    //each of the parents can provide a list of children that are still unvisited
                    List<BFTreeNode> children
                        = parents.SelectMany(current =>
                            components[current.index]
                            .Where(i => unvisited.Contains(i))
                            .Select(index => new BFTreeNode() { index = index, parent = current.index })
                        ).ToList();

                    //it is plausible that we already encountered that child and marked it as visited
                    //this could happen due to cycles and orthogonal relationship
                    //we need to remove these references from unvisited list, and somehow patch every-child-parent relationship
                    //because usage of visited pool has to be done in synchrony with children creation and filtering
                    HashSet<int> duplicates = new HashSet<int>();
                    for (int i = 0; i < children.Count; ++i)
                    {
                        // Two parents in the same level can offer the same child; only the first
                        // offer keeps it, so each node gets one parent.
                        if (!unvisited.Contains(children[i].index))
                        {
                            duplicates.Add(i);
                        }

                        unvisited.Remove(children[i].index);
                    }
                    parents = children.Where((el, i) => !duplicates.Contains(i)).ToList();

                } while (parents.Count > 0);

                // Each tree is a list of levels: level 0 holds only the root with parent -1, and
                // level k holds nodes first reached at depth k.
                result.Add(minTree);

            } while (unvisited.Count() > 0);

            return result;
        }

        //breadth-first algorithm that produces the minimum spanning tree
        public static List<List<List<BFTreeNode>>> MinimumSpanningTreesFromArrays (List<List<int>> components)
        {
            List<List<List<BFTreeNode>>> result = new List<List<List<BFTreeNode>>>();
            if (components.Count == 0)
                return result;

            HashSet<int> unvisited = new HashSet<int>();
            // Nodes are the positions 0..Count-1, so every neighbour index must be below Count.
            components.Select((_, i) => unvisited.Add(i)).ToList();

            do
            {
                int startNode = unvisited.ToList().First();
                unvisited.Remove(startNode);

                List<List<BFTreeNode>> minTree = new List<List<BFTreeNode>>();

                List<BFTreeNode> parents = new List<BFTreeNode>() { new BFTreeNode() { index = startNode, parent = -1 } };
                
                do
                {
                    minTree.Add(parents);

                    List<BFTreeNode> children
                        = parents.SelectMany(current =>
                            components[current.index]
                            .Where(i => unvisited.Contains(i))
                            .Select(index => new BFTreeNode() { index = index, parent = current.index })
                        ).ToList();

                    HashSet<int> duplicates = new HashSet<int>();
                    for (int i = 0; i < children.Count; ++i)
                    {
                        // Same rule as the dictionary version: the first parent to claim a child
                        // in a level keeps it.
                        if (!unvisited.Contains(children[i].index))
                        {
                            duplicates.Add(i);
                        }

                        unvisited.Remove(children[i].index);
                    }
                    parents = children.Where((el, i) => !duplicates.Contains(i)).ToList();

                } while (parents.Count > 0);

                result.Add(minTree);

            } while (unvisited.Count() > 0);

            return result;
        }

        //returns the indices of connected components that may or may not be connected
        //with other connected components
        public static List<List<int>> ConnectedComponents(List<List<int>> components)
        {
            List<List<int>> connectedComponents = new List<List<int>>();
            HashSet<int> visited = new HashSet<int>();

            int i = 0;
            while (i < components.Count)
            {
                // Components are grouped by following neighbour lists from i; with an asymmetric
                // lookup a node can end up in more than one group.
                visited.Add(i);

                HashSet<int> currentComponent = new HashSet<int>() { i };

                List<int> childComponents = new List<int>(components[i]);

                while (childComponents.Count > 0)
                {
                    int currentChild = childComponents[0];
                    // Removing from the front keeps the walk breadth-first, but every removal
                    // shifts the list.
                    childComponents.RemoveAt(0);

                    // The child is added before the visited check, so already visited neighbours
                    // still end up in this group.
                    currentComponent.Add(currentChild);

                    if (!visited.Contains(currentChild))
                    {
                        visited.Add(currentChild);
                        childComponents.AddRange(components[currentChild]);
                    }
                }

                connectedComponents.Add(currentComponent.ToList());

                do
                {
                    // Indices reached from an earlier start are skipped as starts, so each group
                    // begins at the smallest index not yet visited.
                    ++i;
                } while (visited.Contains(i));
            }
            return connectedComponents;
        }
    }
}
