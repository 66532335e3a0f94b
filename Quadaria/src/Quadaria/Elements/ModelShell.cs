using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Grasshopper;
using Grasshopper.Kernel;
using GH_IO.Serialization;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;
using Rhino.Display;
using feb;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Loads;
using Quadaria.CrossSections;
using Quadaria.Supports;
using Quadaria.Utilities;
using Quadaria.Results;
using Quadaria.Models;
using Quadaria.Nodes;
using drwtls = System.Drawing;
using Model = Quadaria.Models.Model;
using Node = Quadaria.Nodes.Node;

namespace Quadaria.Elements
{
  [Serializable]
  [DataContract]
  public class ModelShell : ModelElement
  {
    /// <summary>
    /// Index of the first finite element this mesh adds to the fe model; its triangles take one
    /// contiguous range of indices.
    /// </summary>
    UInt32 _fe_ind_begin;

    #region serialization
    protected ModelShell()
    {
    }

    #endregion

    #region constructors
    public ModelShell(int _ind,
           GrassShell _gh_shell,
           FemMaterial _material,
           CroSec _crosec,
           List<int> _node_inds,
           List<Node> _vertices
           )
      : base(_ind, _gh_shell, _material, _node_inds)
    {
      // A beam cross section is also accepted and converted into a shell cross section; any other
      // type throws.
      crossection = _crosec as CroSec_Shell;
      if (crossection == null)
      {
        CroSec_Beam crossbeam = _crosec as CroSec_Beam;
        if (crossbeam == null)
        {
          throw new Exception("can not construct Shell: type of cross section (" + _crosec.GetType() + ") is neither valid for Shell- nor Beam-elements.");
        }
        crossection = new CroSec_Shell(crossbeam);
      }

      // make mesh
      if (((GrassShell)_grass_element).points == null)
      {
        // Without given points, mesh vertex i is placed at the model node _node_inds[i], which
        // keeps the two orderings in step.
        for (int i = 0; i < _node_inds.Count; ++i)
        {
          Point3d pos = _vertices[_node_inds[i]].pos;
          ((GrassShell)_grass_element).mesh.Vertices[i] = new Point3f((float)pos.X, (float)pos.Y, (float)pos.Z);
        }
      }
    }
    #endregion

    public override void accept(ModelElementVisitor visitor)
    {
      visitor.VisitShell(this);
    }

    #region properties

    public Mesh mesh
    {
      get
      {
        return ((GrassShell)_grass_element).mesh;
      }
    }

    // Ruft den FEModelShellMesh des entsprechenden Modells ab
    public ShellMesh feMesh(Model model)
    {
      return model.febmodel.triMesh(fe_id);
    }

    public override uint fe_ind_begin
    {
      get
      {
        return _fe_ind_begin;
      }
    }

    public override uint fe_ind_end
    {
      get
      {
        // The range end is exclusive: one fe element per mesh face, so 10 faces starting at 40
        // give the range 40 to 49 and an end of 50.
        return _fe_ind_begin + (uint)mesh.Faces.Count;
      }
    }


    #endregion

    #region post-analysis

    #region deformation energy

    public override void deformationEnergy(
      Model model,
      int loadcase,
      out List<double> axial,
      out List<double> bending)
    {
      axial = new List<double>();
      bending = new List<double>();

      // An inactive shell, or one never added to an fe model (fe_id below 0), returns empty lists.
      if (is_active && fe_id >= 0)
      {
        for (uint i = 0; i < model.febmodel.triMesh(fe_id).numberOfElems(); ++i)
        {
          TriShell3D tri_shell = model.febmodel.triMesh(fe_id).elem(i);
          // Each value is multiplied by 0.5, applying the one half of the elastic energy term.
          axial.Add(tri_shell.axialDeformationEnergy(loadcase) * 0.5);
          bending.Add(tri_shell.bendingEnergy(loadcase) * 0.5);
        }
      }
    }

    #endregion

    #region Nodal deformations

    #region helpers
    // returns the displacement mean of the nodes of a triangle element mesh
    public Vector3d meanDisp(TriShell3D tri_shell, Model model)
    {
      Vector3d disp = new Vector3d(0, 0, 0);

      for (uint node_id = 0; node_id < 3; ++node_id)
      {
        int kli_node_id = (int)tri_shell.node(node_id).ind();
        disp += model.nodes[kli_node_id].disp;
      }

      // This is the plain average over the three corners, with no weighting by area.
      disp /= 3.0;
      return disp;
    }

    /// <summary>
    /// computes the local coordinate system of a triangle element mesh based on its displaced node positions
    /// </summary>
    /// <param name="model">parent model</param>
    /// <param name="tri_shell">this mesh properties</param>
    /// <param name="coosys"> result: csys is a local coordinate system for this mesh element</param>
    /// <param name="origin">result: the local scoordinate sytem origin</param>
    public void dispLocalCoordinateSystem(TriShell3D tri_shell, out CooSys coosys, out Point3d origin, Model model)
    {
      List<Vec3d> pt = new List<Vec3d>(3);
      origin = new Point3d(0, 0, 0);
      for (uint node_id = 0; node_id < 3; ++node_id)
      {
        int kli_node_id = (int)tri_shell.node(node_id).ind();
        Point3d pos = model.nodes[kli_node_id].pos_disp;
        origin = origin + pos;
        pt.Add(new Vec3d(pos.X, pos.Y, pos.Z));
      }
      // The origin is the centroid of the three displaced corners.
      origin = origin / 3;
      coosys = new CooSys(pt[0], pt[1], pt[2]);
    }

 
    // computes the normal vectors m of this mesh element's surface acording todisplaced node positions 
    // sorted by node index
    public List<Vector3d> dispNormalVectors(Model model)
    {
      ShellMesh tri_shell = model.febmodel != null ? model.febmodel.triMesh(fe_id) : null;

      // direction of normal vectors
      int num_nodes = _node_inds.Count;
      var normal_vecs = new List<Vector3d>(num_nodes);

      // Normals are recomputed each time because the mesh vertices can change between calls.
      mesh.Normals.ComputeNormals();
      for (int normal_id = 0; normal_id < mesh.Vertices.Count; ++normal_id)
      {
        Vector3d normal = mesh.Normals[normal_id];

        if (model.febmodel != null && model.febmodel.displacementsReady())
        {
          // Mesh vertex i maps to model node _node_inds[i], the same mapping the constructor uses.
          feb.Node feb_node = model.febmodel.node((UInt32)_node_inds[normal_id]);
          feb.VectReal dofs = feb_node.SWIG_scaled_dofs(model.superimpFacsDisplacements);

          // The rotational dofs 3 to 5 are read as a rotation vector whose length is the angle;
          // the sign is flipped before the normal is rotated about it.
          Vector3d rot_ax = new Vector3d(-dofs[3], -dofs[4], -dofs[5]); // rotation axis
          normal.Rotate(rot_ax.Length, rot_ax);
        }

        normal_vecs.Add(normal);
      }

      return normal_vecs;
    }

    // display
    #endregion

    public override void drawLocalCoordinateSystem(IGH_PreviewArgs args, int lc_num, Model model, double axis_scale)
    {
      if (!is_visible || !is_active)
      {
        return;
      }

      if (model.febmodel == null)
      {
        return;
      }

      drwtls.Color[] colors = new drwtls.Color[] { drwtls.Color.Red, drwtls.Color.Green, drwtls.Color.Blue };

      // compute and display the local coordinate system of this element
      ShellMesh tri_shell = model.febmodel.triMesh(fe_id);
      // One local coordinate system is drawn at the centroid of each triangle, with x, y and z
      // shown in red, green and blue.
      for (uint i = 0; i < tri_shell.numberOfElems(); ++i)
      {
        CooSys csys = null;
        Point3d origin;
        dispLocalCoordinateSystem(tri_shell.elem(i), out csys, out origin, model);

        for (uint j = 0; j < 3; ++j)
        {
          Vec3d axis = csys.axis(j);
          axis.scale(axis_scale);
          Vector3d vec = (new Vector3d(axis.x(), axis.y(), axis.z()));
          Line line = new Line(origin, vec);

          args.Display.DrawArrow(line, colors[j]);
        }
      }
    } // end of drawLCS for quadaria shells

    #endregion

    #region eSitzung 22_2_11
    #region Exzentrizität

    /// <summary>
    /// Applies to shell segments alone
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public override Vector3d totalEccentricity(Model model)
    {
      return ecce_glo;
    }
    #endregion

    public override void minmaxEpsX(ref double minEpsX, ref double maxEpsX, Model model)
    {
    }

    /// <summary>
    ///  A final structural analysis must have been carried out already for successfull application.
    /// </summary>
    /// <param name="meshes"></param>
    /// <param name="model"></param>
    /// <param name="strains"></param>
    public override void addUtilizationMesh(List<Mesh> meshes, Model model, List<double> strains)
    {
      // Utilization is taken against the yield stress fy, so a material with fy equal to 0 gets no
      // mesh and avoids a division by zero.
      if (material.fy != 0)
        addStressStrainMesh(meshes, model, material.fy, strains);
    }

    /// <summary>
    ///  A final structural analysis must have been carried out already for successfull application.
    /// </summary>
    /// <param name="meshes"></param>
    /// <param name="model"></param>
    /// <param name="strains"></param>
    public override void addStrainMesh(List<Mesh> meshes, Model model, List<double> strains)
    {
      addStressStrainMesh(meshes, model, material.E, strains);
    }

    /// <summary>
    ///  A final structural analysis must have been carried out already for successfull application.
    /// </summary>
    /// <param name="meshes"></param>
    /// <param name="model"></param>
    /// <param name="stresses"></param>
    public override void addStressMesh(List<Mesh> meshes, Model model, List<double> stresses)
    {
      // A factor of 1 leaves stresses unchanged, while the strain mesh divides by E.
      addStressStrainMesh(meshes, model, 1, stresses);
    }


    protected void addStressStrainMesh(
      List<Mesh> meshes,
      Model model,
      double E,
      List<double> res_values)
    {
    }

    #region analysis

    public override double mass(List<Node> nodes)
    {
      // section area = section height times section width
      double A = 0;
      Vector3d normal;
      for (int i = 0; i < mesh.Faces.Count; ++i)
        A += Utils.faceArea(i, mesh, out normal) * crossection.getHeight(i);

      // The mass is volume times gamma times a factor of 100.
      double M = A * material.gamma * 100;
      return M;
    }

    public override Point3d cog(Model model)
    {
      Point3d masspos = new Point3d();

      double A = 0;
      Vector3d normal;
      for (int i = 0; i < mesh.Faces.Count; ++i)
      {
        double dA = Utils.faceArea(i, mesh, out normal) * crossection.getHeight(i);
        A += dA;
        masspos += Utils.faceCOG(i, mesh) * dA;
      }
      // If the total area is zero, the unweighted sum is returned, which then stays at the origin.
      if (A != 0)
        return masspos / A;
      else
        return masspos;
    }

    #endregion

    public override ElementStates getElementStates(Model model, int lc)
    {
      return new ElementStates(); // Absichtlich leer; Wird in ShellResult.cs gefüllt
    }

    #endregion
    #endregion

    public override object Clone()
    {
      ModelElement copy = (ModelElement)MemberwiseClone();
      copy.CloneGrassElement();
      return copy;
    }

    public override void addTo(feb.Model fe_model, int numLC, int id_num)
    {
      // add finite element to fe_model
      UInt32 fe_mat_id = 0u;
      // An inactive shell is given material 0 and receives no loads, but its triangles are still
      // added so the element numbering stays intact.
      if (is_active)
      {
        fe_mat_id = material.ind;
      }

      feb.ShellMesh fe_mesh = new feb.ShellMesh();
      // The native mesh is owned by the fe model once it is added, not by this wrapper.
      fe_mesh.swigCMemOwn = false;
      // This must be read before the loop adds any triangles, so that it marks the start of this
      // shell's element range.
      _fe_ind_begin = fe_model.numberOfElements();

      // add individual shell segments of the mesh
      int mesh_index = 0;
      foreach (MeshFace face in mesh.Faces)
      {
        feb.TriShell3D shell = new feb.TriShell3D(
          fe_model,
          (feb.Vertex)fe_model.node((UInt32)_node_inds[face.A]),
          (feb.Vertex)fe_model.node((UInt32)_node_inds[face.B]),
          (feb.Vertex)fe_model.node((UInt32)_node_inds[face.C]),
          fe_mat_id, crossection.fe_ind(mesh_index), numLC);
        shell.id_num(id_num);

        // The same nII value is applied to all three corners of every triangle.
        double theInterfaceThickness = _grass_element.nII;
        shell.NII(new feb.Vec3d(theInterfaceThickness, theInterfaceThickness, theInterfaceThickness));

        shell.swigCMemOwn = false;
        fe_mesh.add(shell);
        // Each triangle is registered both in the shell mesh and directly in the model, which is
        // why the element count grows by one per face.
        fe_model.add(shell);

        if (is_active)
        {
          addLoads(shell, numLC);
        }

        ++mesh_index;
      }

      // All triangles must already be added before the mesh is finalized; only then is it
      // registered with the model.
      fe_mesh.finalizeConstruction();

      // add this to fe_model
      _fe_id = fe_model.add(fe_mesh); // Abschliessend wird die FE-Schalenvernetzung dem _fe_id hinzugefuegt.

    }
    

    public override double maxCroSecForceOutput(Model model, double max_val, ElementStates elem_states)
    {
      return max_val;
    }

    /// <param name="fillCSF">Option whether the CrosecForceOutPuts Meshes of the shell should be filled or not</param>
    public override void drawCroSecForceOutput(Model model, List<Mesh> meshes, List<Curve> curves, bool fillCSF,
                                                 double scaling_factor, ElementStates elem_states)
    {
    }

    public override void drawCrosecForceNumbers(Model model, IGH_PreviewArgs args,
                                                double scaling_factor,ElementStates elem_states)
    {
    }

    public override bool is_active
    {
      get
      {
        bool flg = base.is_active;

        // A shell whose third node is the same as the first or second node is degenerate and
        // counts as inactive.
        if (_node_inds != null && _node_inds.Count >= 3)
        {
          flg &= _node_inds[0] != _node_inds[2];
          flg &= _node_inds[1] != _node_inds[2];
        }

        return flg;
      }
      set
      {
        base.is_active = value;
      }
    }

    public override void set_is_active(Model model, bool flg)
    {
      is_active = flg;

      // Deactivating does not remove the triangles; it switches them to material 0. This requires
      // the fe model to exist already.
      ShellMesh ftri = model.febmodel.triMesh(fe_id);

      if (flg)
        ftri.material(model.febmodel.material(material.ind));
      else
        ftri.material(model.febmodel.material(0));
    }

    public List<double> utilization(Model model, int lc)
    {
      VectReal plus = feMesh(model).elementScalarResult(feb.SurfaceResultTag.util, 1, (uint)lc, 1); // result for normal direction +1  ("eps_xp")
      VectReal minus = feMesh(model).elementScalarResult(feb.SurfaceResultTag.util, -1, (uint)lc, 1); // result for normal direction -1 ("eps_xm")

      List<double> result = new List<double>(plus.Count);
      for (int i = 0; i < plus.Count; ++i)
      {
        // Each triangle reports the larger of its two surface-side utilizations.
        result.Add(plus[i] > minus[i] ? plus[i] : minus[i]);
      }

      return result;
    }
  }
}
