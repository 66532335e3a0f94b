/*
 * Base visitor that collects result meshes and finalises them. Every element visit is a no-op
 * here; derived visitors override the ones they handle and fill Meshes. result computes normals
 * for the non-null meshes, optionally caps them in pairs through AddCaps, and appends them to the
 * caller's list with an empty legend. nodalHeightEcce turns per-face shell layer data into
 * per-vertex values for derived visitors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;
using static Quadaria.Utilities.IniConfigData;

namespace Quadaria.Results
{
  /// <summary>
  /// Visitor class to produce meshes and fill legend data. Used
  /// for generating meshes for the cross-sections of beam elements.
  /// </summary>
  public class MeshResultsVisitor : ModelElementVisitor
  {
    protected int LayerInd; // cross-sectional layer
    protected List<IMesh> Meshes = new List<IMesh>();

    /// <summary>
    /// When false, AddCaps leaves its list unchanged.
    /// </summary>
    protected bool WithCaps;
    protected bool includeInvisibleElements_ = false;

    protected feb.ValueDistributionType ValueDistributionType;

    public MeshResultsVisitor(Model model, int layer_ind, bool includeInvisibleElements = false) : base(model)
    {
      LayerInd = layer_ind;
      includeInvisibleElements_ = includeInvisibleElements;
    }

    /// <summary>
    /// Finalize the result after calling the visitor.
    /// Add legend and color information if available.
    /// </summary>
    public virtual void
    result(List<IMesh> meshes, out IEnumerable<string> legend_tags, out IEnumerable<Color> legend_colors)
    {
      // Null meshes are dropped before capping, so the pairing in AddCaps works on the remaining
      // ones.
      var computedMeshes = new List<IMesh>();
      foreach (var e in Meshes)
      {
        if (e != null)
        {
          e.ComputeNormals();
          computedMeshes.Add(e);
        }
      }

      legend_tags = new List<string>();
      legend_colors = new List<Color>();

      AddCaps(computedMeshes);
      meshes.AddRange(computedMeshes);
    }

    public override void
    VisitBeam(ModelBeam beam)
    {
    }

    public override void
    VisitMembrane(ModelMembrane membrane)
    {
    }

    public override void
    VisitShell(ModelShell shell)
    {
    }

    public override void
    VisitSpring(ModelSpring spring)
    {
    }

    public override void
    VisitTruss(ModelTruss truss)
    {
    }

    /// <summary>
    /// If capping option is selected, close the mesh by creating
    /// faces at the ends.
    /// </summary>
    protected void
    AddCaps(List<IMesh> meshes)
    {
      if (!WithCaps)
      {
        return;
      }

      bool weldMesh = IniConfig.WeldMeshesPerElementForOutput;

      // Meshes are capped in consecutive pairs (0 with 1, 2 with 3, and so on), so an odd count
      // cannot be paired and throws.
      if (meshes.Count % 2 != 0)
      {
        // this shouldn't happen!
        throw new ArgumentException("Number of meshes us uneven: capping of boundary not possible");
      }

      var caps = new List<IMesh>();

      for (int i = 0; i < meshes.Count; i += 2)
      {
        Mesh3 cap = Mesh3.CapMesh(meshes[i], meshes[i + 1]);
        // test if the cap was successful
        if (cap.ComputeNormals())
        {
          // Welding merges the pair and the cap into one new mesh copied from the first; otherwise
          // the three stay separate. For example, 4 meshes whose caps both succeed give 2 meshes
          // welded or 6 unwelded.
          if (weldMesh)
          {
            var mesh = new Mesh3(meshes[i]);
            mesh.Append(meshes[i + 1]);
            mesh.Append(cap);
            caps.Add(mesh);
          }
          else
          {
            caps.Add(meshes[i]);
            caps.Add(meshes[i + 1]);
            caps.Add(cap);
          }

          continue;
        }

        // meshes could not be capped
        if (weldMesh)
        {
          // Without a usable cap the pair is still kept, welded or not.
          var mesh = new Mesh3(meshes[i]);
          mesh.Append(meshes[i + 1]);
          caps.Add(mesh);
        }
        else
        {
          caps.Add(meshes[i]);
          caps.Add(meshes[i + 1]);
        }
      }

      // The caller's list is replaced in place.
      meshes.Clear();
      meshes.AddRange(caps);
    }

    protected void
    nodalHeightEcce(ModelMembrane shell, int layer_ind,
        out List<double> nodal_height,
        out List<double> nodal_eccent)
    {
      // Each vertex starts at 0, and a vertex touched by no face keeps 0.
      nodal_height = new List<double>(shell.mesh.Vertices.Count);
      nodal_eccent = new List<double>(shell.mesh.Vertices.Count);
      var mesh_duplicates_count = new List<int>(shell.mesh.Vertices.Count);

      for (int node = 0; node < shell.mesh.Vertices.Count; node++)
      {
        nodal_height.Add(0.0);
        nodal_eccent.Add(0.0);
        mesh_duplicates_count.Add(0);
      }

      shell.mesh.DuplicateMesh();

      for (int face = 0; face < shell.mesh.Faces.Count; face++)
      {
        // Layer data is taken per face from the shell cross-section at layer_ind.
        ShellLayer layer = ((CroSec_Shell)shell.crosec).elem_crosecs[face].Layers[layer_ind];
        double height = layer.height;
        double eccent = layer.eccent;

        nodal_height[shell.mesh.Faces[face].A] += height;
        nodal_height[shell.mesh.Faces[face].B] += height;
        nodal_height[shell.mesh.Faces[face].C] += height;

        nodal_eccent[shell.mesh.Faces[face].A] += eccent;
        nodal_eccent[shell.mesh.Faces[face].B] += eccent;
        nodal_eccent[shell.mesh.Faces[face].C] += eccent;

        mesh_duplicates_count[shell.mesh.Faces[face].A]++;
        mesh_duplicates_count[shell.mesh.Faces[face].B]++;
        mesh_duplicates_count[shell.mesh.Faces[face].C]++;
      }

      for (int node = 0; node < shell.mesh.Vertices.Count; node++)
      {
        if (mesh_duplicates_count[node] != 0)
        {
          // Height sums are divided by twice the face count, giving half the mean layer height,
          // while eccentricity is a plain mean. For example, faces with heights 0.2 and 0.4 give
          // 0.6/(2*2) = 0.15.
          nodal_height[node] /= (2 * mesh_duplicates_count[node]);
          nodal_eccent[node] /= mesh_duplicates_count[node];
        }
      }
    }
  }
}
