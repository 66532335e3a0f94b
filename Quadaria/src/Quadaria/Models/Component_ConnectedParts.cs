/*
 * Groups the model's active straight-line elements into connected parts. A ReorderHandler built on
 * the FE model gives a part number for every FE node, and each element is filed under the part of
 * its first FE node.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Quadaria.Geometry;
using Quadaria.Forces;
using Quadaria.Displacements;
using Quadaria.GH;
using Quadaria.Models;
using Quadaria.Elements;
using feb;

namespace Quadaria.Models
{
    public class Component_ConnectedParts
    {
        public static void solve (Model               model, 
                                  out List<List<int>> parts) {
            parts = new List<List<int>> ();

            ReorderHandler reHandler = new ReorderHandler (model.febmodel);
            VectLong connectedNodes = reHandler.connectedNodes ();

            // list parts containing a list of element-indexes
            // part numbers are indexes of list of parts
            for (int elem_ind = 0; elem_ind < model.elems.Count; elem_ind++) {
                ModelElementStraightLine elem = model.elems[elem_ind] as ModelElementStraightLine;
                if (null != elem && elem.is_active) {
                    // The part number is read from the element's first FE node only.
                    int part_num = connectedNodes [(int)elem._fe_node_ind [0]];

                    // Pads with empty lists so the index exists. For example, a first element in
                    // part 2 creates lists 0, 1 and 2, and numbers that no active straight-line
                    // element reaches stay empty.
                    while (parts.Count <= part_num)
                        parts.Add (new List<int> ());

                    parts [part_num].Add (elem_ind);
                }
            }
        }
    }
}
