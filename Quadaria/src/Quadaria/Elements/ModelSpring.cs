/*
 * Models a two-node spring element and passes it to the feb finite element model as a Spring3D.
 * The constructor only accepts a CroSec_Spring cross section. addTo looks up the two end nodes in
 * the feb model, and finite_element builds the native spring from the local x direction, the
 * material and cross-section indices, and res_alpha. Mass is reported as 0 and element length as
 * 1. Joints are drawn as small arcs near each end.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Grasshopper;
using Grasshopper.Kernel;
using Quadaria.Geometry;
using Quadaria.CrossSections;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Utilities;
using GH_IO.Serialization;
using Rhino.Geometry;
using Quadaria.Materials;
using System.Drawing;
using Quadaria.Supports;

namespace Quadaria.Elements
{
  /// <summary>
  /// Cook, Concepts and applications of Finite element analysis, 2nd ed., John Wiley & Sons 1981.
  /// 
  /// Cook page 21, equation-21
  /// </summary>
  [Serializable]
  [DataContract]
  public class ModelSpring : ModelElementStraightLine
  {
    #region serialization
    protected ModelSpring()
    {

    }
    #endregion

    #region constructors
    public ModelSpring(int ind,
      GrassBeam grassbeam,
      FemMaterial material,
      CroSec crosec,
      List<int> node_inds,
      List<Node> vertices)
      : base(ind, grassbeam, material, node_inds, vertices)
    {
      // Any cross-section type other than CroSec_Spring makes construction throw.
      crossection = crosec as CroSec_Spring;
      if (crossection == null)
        throw new Exception("can not construct Spring: type of cross section (" + crosec.GetType()
           + ") does not match. It has to be a beam cross section.");
    }
    #endregion

    public override object Clone()
    {
      ModelElement copy = (ModelElement)this.MemberwiseClone();
      copy.CloneGrassElement();
      return copy;
    }

    public override void accept(ModelElementVisitor visitor)
    {
      visitor.VisitSpring(this);
    }

    // C A L C U L A T I O N

    public override void addTo(feb.Model fe_model, int numLC, int id_num)
    {
      // Only the first two node indices are used, and both must already exist in fe_model.
      List<feb.Node> nodes = new List<feb.Node>();
      nodes.Add(fe_model.node((uint)_node_inds[0]));
      nodes.Add(fe_model.node((uint)_node_inds[1]));

      feb.Element spring = finite_element(fe_model, nodes, numLC, id_num);

      _fe_id = fe_model.add(spring);
    }

    public override feb.Element finite_element(feb.Model fe_model, List<feb.Node> nodes, int numLC, int id_num)
    {
      // The local x axis comes from the two node positions. Its components and res_alpha fix the
      // spring's orientation in the feb element.
      Vector3d xaxis = x_direction(nodes[0], nodes[1]);
      feb.Element spring = new feb.Spring3D(fe_model,
        (feb.Vertex)nodes[0],
        (feb.Vertex)nodes[1],
        material.ind, crossection.ind,
        xaxis.X, xaxis.Y, xaxis.Z,
        res_alpha);
      spring.id_num(id_num);
      // With swigCMemOwn false, the C# wrapper does not release the native element when collected.
      // The native side keeps it after fe_model.add.
      spring.swigCMemOwn = false;
      return spring;
    }

    // D I S P L A Y

    private void drawJointMarker(IGH_PreviewArgs args, Point3d pos, Color color, double joint_size)
    {
      // Draw circles on the three global planes:
      // YZ, XZ, XY

      Circle[] joint_circles = new Circle[] {
            new Circle(new Plane(pos, new Vector3d(1,0,0)), joint_size),
            new Circle(new Plane(pos, new Vector3d(0,1,0)), joint_size),
            new Circle(new Plane(pos, new Vector3d(0,0,1)), joint_size) };

      // The planes have normals X, Y and Z, so the three white circles lie in the YZ, XZ and XY
      // planes around pos.
      foreach (var jcircle in joint_circles)
      {
        args.Display.DrawCircle(jcircle, Color.White, 2);
      }
    }

    // A N A L Y S I S
    public override double mass(List<Node> nodes)
    {
      // Springs add no mass to the model.
      return 0;
    }

    protected override void addStressStrainMesh(List<Mesh> meshes, Model model, double E, List<double> res_values)
    {
    }

    public override double elementLength(Model model)
    {
      // A fixed unit length is returned for both overloads.
      return 1; // there ist not really a sensible value that could be returned here
    }

    public override double elementLength(feb.Element elem)
    {
      return 1;
    }

    #region Obsolete
    public override void drawJoints(IGH_PreviewArgs args, int lc_num, Model model, Transform t, double scale)
    {
      // A zero scale draws nothing.
      if (scale == 0)
        return;

      // get local coordinate system
      Vector3d[] loc_coo = localCoSys(model.nodes);

      double s = scale * 0.2;

      // At each end, node_l lies 2*s from the displaced node along local x, pointing toward the
      // other end. The center is the midpoint raised by s along local y. The arc is the circle
      // through these three points. For example, scale 1 gives s = 0.2, node_l 0.4 inward, and
      // center 0.2 along and 0.2 across.
      for (int node_i = 0; node_i < 2; ++node_i)
      {
        const double REL_DISTANCE = 2;

        var node_a = model.nodes[_node_inds[node_i]].pos_disp;
        Point3d node_l;

        if (node_i == 0)
        {
          node_l = node_a + loc_coo[0] * s * REL_DISTANCE;
        }
        else
        {
          node_l = node_a - loc_coo[0] * s * REL_DISTANCE;
        }


        Point3d center = 0.5 * (node_a + node_l) + loc_coo[1] * s;

        Circle hinge_circ = new Circle(node_a,  node_l, center);
        args.Display.DrawCircle(hinge_circ, Color.DarkGreen, 15);

      }
    }
    #endregion Obsolete
  }
}
