/*
 * Moves the first nodes of a model to given points and rebuilds the FE model on the clone that
 * Modify returns; an empty point list returns the same instance unchanged.
 */
using System;
using System.Collections.Generic;
using Quadaria.Geometry;
using Quadaria.Nodes;

namespace Quadaria.Models
{
    public static class ModelModifier
    {
        public static Model Modify(Model model,List<Point3> points)
        {
            //Disrespectful modification of some nodes of the model
            if (points.Count == 0)
                return model;

            model = model.Clone();
            model.cloneNodes();
            int len = Math.Min(points.Count, model.nodes.Count);

            // Only the first min(points, nodes) nodes move: 3 points on 5 nodes move nodes 0 to 2,
            // and extra points are ignored.
            for (int i = 0; i < len ; i++ )
            {
                model.nodes[i] = new Node(model.nodes[i]) {pos = points[i], pos_disp = points[i]};
            }

            model.cloneElements();

            foreach (var elem in model.elems)
            {
                // Runs after the node replacement so each element picks up the new positions
                // before buildFEModel.
                elem.UpdatePosition(model.nodes);
            }

            model.buildFEModel(true);

            return model;
        }
    }
}
