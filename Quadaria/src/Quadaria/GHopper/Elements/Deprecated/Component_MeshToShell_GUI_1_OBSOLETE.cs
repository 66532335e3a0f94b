/*
 * Turns a list of meshes into shell elements with default properties and returns the model points,
 * the shells and a text log. SolveInstance reads the inputs, converts the limit distance to base
 * units, and expands the colour and identifier lists to the mesh count. It converts the
 * Grasshopper wrappers to plain values and passes everything to MeshToShell.solve. It then writes
 * the new points to output 0, the shells to output 1 and the merged log to output 2. The component
 * is marked hidden both by the Hidden flag and by its exposure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria.Geometry;
using Quadaria.GHopper.Utilities;
using Rhino.Geometry;
using Mesh = Rhino.Geometry.Mesh; // RH8 compatibility
using Quadaria.Utilities;
using Quadaria.Elements;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;

namespace Quadaria.GHopper.Elements.Deprecated
{
  // Converts meshes to shells with default properties
  public class Component_MeshToShell_GUI_1_OBSOLETE : GH_Component
  {
    /// <summary>
    /// Limit distance in the user unit. It is converted to base units in SolveInstance only when
    /// input 2 delivers a value.
    /// </summary>
    static readonly double default_limit_dist = 0.005;
    static readonly string default_id = string.Empty;
    public Component_MeshToShell_GUI_1_OBSOLETE()
      : base("Mesh to Shell (Quadaria3D)", "MeshToShell", $"Geometry is assumed to be given in { UnitsConversionFactory.Conv().m().unitB }. Creates shells with default properties from given meshes. Mesh edges that meet at a common point are thus connected with each other. Quadaria3D assumes input to be in meter.", CategoryName.name(), SubCategoryName.model())
    {
      this.Hidden = true;
    }

    public override Guid ComponentGuid { get { return new Guid("{6245F61B-9691-43B6-8D84-C2319C2DF7EC}"); } }

    public override GH_Exposure Exposure => GH_Exposure.hidden;
    protected override System.Drawing.Bitmap Icon => Properties.Resources.MeshToShell;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      UnitConversion conv = UnitsConversionFactory.Conv().m();
      pManager.AddPointParameter("Points", "Pts", "These points will be inserted at the beginning of the graphs node-list. This makes it easy to reference them by index.", GH_ParamAccess.list);
      pManager[0].Optional = true;
      pManager.AddMeshParameter("Mesh", "Mesh", "These meshes will be connected if their vertices meet.", GH_ParamAccess.list);
      // Inputs are registered in a fixed order, so indices 0 to 4 here are the indices
      // SolveInstance reads with GetData and GetDataList.
      pManager.AddNumberParameter("LDist", "LDist", $"Limit distance {conv.unitB} for coincident points.", GH_ParamAccess.item, default_limit_dist);
      pManager[2].Optional = true;
      pManager.AddColourParameter("Color", "Color", $"Color of the shell.", GH_ParamAccess.list);
      pManager[3].Optional = true;
      pManager.AddTextParameter("Identifier", "Id", $"Identifier of the shells in the model. Need not be unique.", GH_ParamAccess.list, default_id);
      pManager[4].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.Register_PointParam("Points", "Pts", "Nodes of the model");
      pManager.RegisterParam(new Param_Element(), "Element", "Elem", "Shell with default properties");
      pManager.Register_StringParam("Info", "Info", "Information regarding the conversion of meshes to shells");
    }
    // shell generation from meshes
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      UnitConversion conv = UnitsConversionFactory.Conv().m();

      // fetch the inputs:
      List<GH_Mesh> ghmsh = new List<GH_Mesh>();
      List<GH_Point> ghpts = new List<GH_Point>();
      List<GH_String> ghids = new List<GH_String>();
      List<GH_Colour> ghcls = new List<GH_Colour>();

      // If input 2 yields nothing, default_limit_dist is passed on as is, without the toBase
      // conversion that a supplied value gets.
      double limit_dist = default_limit_dist;
      if (DA.GetData(2, ref limit_dist))
        limit_dist = conv.toBase(limit_dist);

      // The mesh list is the only required input: a failed read or an empty list leaves all three
      // outputs unset.
      if (!DA.GetDataList(1, ghmsh))
        return;
      if (null == ghmsh || 0 == ghmsh.Count)
        return;
      DA.GetDataList(0, ghpts);
      // Colours are expanded to the mesh count only when some were given, so cols can stay empty.
      if (DA.GetDataList(3, ghcls))
        Utils.blowUp(ghcls, ghmsh.Count);
      // Without identifiers a single default entry is added, so the expansion below always has one
      // element to work from.
      if (!DA.GetDataList(4, ghids))
        ghids.Add(new GH_String(default_id));
      Utils.blowUp(ghids, ghmsh.Count);

      // An empty cross-section list is passed to MeshToShell.solve.
      var crsecs = new List<CroSec>();
      var meshes = FromGH.Values(ghmsh);
      var points = FromGH.Values(ghpts);
      var ids = FromGH.Values(ghids);
      var cols = FromGH.Values(ghcls);

      MessageLogger info_log = new MessageLogger();

      // log the number of quads splitted to triangles
      int n_ghmsh_quads = 0;
      foreach (var msh in ghmsh)
        n_ghmsh_quads += msh.Value.Faces.Count;

      int n_solmsh_quads = 0;
      foreach (var msh in meshes)
        n_solmsh_quads += msh.Faces.Count;
      
      if (n_ghmsh_quads != n_solmsh_quads)
        info_log.Add("Number of quads split to triangles: " + (n_solmsh_quads - n_ghmsh_quads).ToString());

      // create shells!
      MeshToShell.solve(points, meshes, limit_dist, ids, cols, crsecs, in_bending: true, new GuidGenerator(), out List<Point3> newPoints, out List<BuilderShell> mSh, out MessageLogger shell_log);
      // Conversion messages are appended after the face-count note, so output 2 shows both in that
      // order.
      info_log.Add(shell_log);

      // send to grasshopper:
      DA.SetDataList(0, ToGH.Values(newPoints));
      DA.SetDataList(1, ToGH.Values(mSh));

      DA.SetData(2, new GH_String(info_log.message()));
    }
  }
}
