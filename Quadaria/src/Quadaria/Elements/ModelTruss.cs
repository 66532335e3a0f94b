/*
 * Holds a two-node truss that reuses the beam machinery but accepts only beam cross sections.
 * addTo looks up both end nodes in the finite element model and passes them to finite_element,
 * which builds the native truss and attaches loads when active. The returned id is kept so result
 * visitors can fetch the element again, and drawJoints marks both ends in the viewport.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Grasshopper.Kernel.Types;

using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Nodes;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Materials;
using Quadaria.Results;

namespace Quadaria.Elements
{
    /// <summary>
    /// Represents a structurally active truss in the model.
    /// </summary>
    [Serializable()]
    [DataContract()]
    public class ModelTruss : ModelBeam
    {
        protected ModelTruss()
        {
        }

        public ModelTruss(int ind, GrassBeam other,
                FemMaterial material, CroSec crosec,
                List<int> node_inds, List<Node> vertices)
            : base(ind, other, material, crosec, node_inds, vertices)
        {
            // The as-cast yields null for any cross section that is not a CroSec_Beam, which leads
            // to the exception below instead of a later failure.
            crossection = crosec as CroSec_Beam;
            if (crossection == null)
            {
                throw new Exception("can not construct Truss: type of cross section ("
                        + crosec.GetType() + ") does not match. "
                        + "It has to be a beam cross section. ");
            }
        }

        // -- ModelElement
        public override object Clone()
        {
            // MemberwiseClone gives a shallow copy, and CloneGrassElement is then called on the
            // copy, not on this instance.
            ModelElement p = (ModelElement)this.MemberwiseClone();
            p.CloneGrassElement();
            return p;
        }

        public override void accept(ModelElementVisitor visitor)
        {
            // Double dispatch: visitors that treat trusses like beams, such as BeamsCroSec,
            // forward VisitTruss to their beam handling.
            visitor.VisitTruss(this);
        }

        public override void addTo(feb.Model fe_model, int numLC, int id_num)
        {
            List<feb.Node> nodes = new List<feb.Node>();
            // Only the first two node indices are used, and the id returned by add is stored in
            // _fe_id, which result visitors pass to element() to find this truss again.
            nodes.Add(fe_model.node((uint)_node_inds[0]));
            nodes.Add(fe_model.node((uint)_node_inds[1]));
            feb.Element element = finite_element(fe_model, nodes, numLC, id_num);
            _fe_id = fe_model.add(element);
        }

        public override feb.Element finite_element(feb.Model fe_model, List<feb.Node> nodes, int numLC, int id_num)
        {
            uint matInd = 0;
            // An inactive truss is built with material index 0 and gets no loads below.
            if (is_active) matInd = material.ind;
            feb.Truss3D feb_truss = new feb.Truss3D(
                    fe_model, nodes[0], nodes[1], matInd, crossection.ind, res_alpha, numLC,
                    buckling_length_y, buckling_length_z, buckling_length_lt);

            feb_truss.NII(_grass_element.nII);
            feb_truss.id_num(id_num);

            // don't let the garbage collector delete this pointer,
            // because the pointer is used by the model; the pointer
            // is cleaned when corresponding fe_model is deleted
            feb_truss.swigCMemOwn = false;
            if (is_active) addLoads(feb_truss, numLC);

            return feb_truss;
        }

        protected override double _invEIyy(double E)
        {
            // Returns 0 for any E, so the truss reports no inverse bending stiffness about y, and
            // likewise about z below.
            return 0;
        }
        protected override double _invEIzz(double E)
        {
            return 0;
        }

        // -- ModelBeam
        public override void drawJoints(Grasshopper.Kernel.IGH_PreviewArgs args,
                int lc_num, Models.Model model, Rhino.Geometry.Transform t, double scale)
        {
            if (!is_visible || !is_active) return;
            Rhino.Geometry.Vector3d[] loc_cosys = localCoSys(model.nodes);
            // For example, scale 1 gives radius 0.2, so p2 lies 0.4 from the node, pointing into
            // the member from either end. p3 sits r along local y from the midpoint, so with unit
            // orthogonal axes the circle has radius r and passes through the node.
            double cylinder_radius = scale * 0.2;

            for (int i = 0; i < 2; i++)
            {
                Rhino.Geometry.Point3d p1 = model.nodes[_node_inds[i]].pos_disp;
                Rhino.Geometry.Point3d p2;
                if (i == 0)
                    p2 = p1 + loc_cosys[0] * cylinder_radius * 2;
                else
                    p2 = p1 - loc_cosys[0] * cylinder_radius * 2;
                Rhino.Geometry.Point3d p3 = 0.5 * (p1 + p2) + cylinder_radius * loc_cosys[1];

                Rhino.Geometry.Circle circle = new Rhino.Geometry.Circle(p1, p2, p3);
                args.Display.DrawCircle(circle, System.Drawing.Color.DarkOrange, 15);
            }
        }
    }
}
