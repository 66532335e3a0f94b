/*
 * Splits one mesh load into its point loads and element loads, and also outputs the mesh the load
 * rests on as a Rhino mesh. Each iteration reads one load item and rejects anything that is not a
 * MeshLoad with a warning. It then asks the load for its point loads and element loads, and wraps
 * each one in a GH_Load for the two list outputs. The mesh goes to the third output through
 * ToRhino.Convert, together with a dictionary kept on the component that is emptied at the first
 * iteration of every solution. Exposure keeps the component off the toolbar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using P3d = Rhino.Geometry;
using RC = Rhino.Geometry;

using Grasshopper.Kernel.Parameters;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Loads;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Loads;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Loads.Deprecated
{
  public class Component_DisassembleMeshLoad_0_OBSOLETE : GH_Component
  {
    // This cache is not in Quadaria::SharedVariables since
    // it can be handled locally inside this component.
    private Dictionary<Quadaria.Geometry.IMesh,RC.Mesh> _meshCache
      = new Dictionary<Quadaria.Geometry.IMesh, RC.Mesh>();

    public Component_DisassembleMeshLoad_0_OBSOLETE()
      : base(Properties.Resources._DisassembleMeshLoad_Quadaria3D_,
             Properties.Resources._DisMLoad,
             Properties.Resources._ConvertsMesh_minus_LoadsToPoint_minus_AndElement_minus_Loads,
             CategoryName.name(),
             SubCategoryName.load())
    {
      // Turns off the viewport preview for this component, which also covers the mesh it outputs.
      Hidden = true;
    }

    public override Guid ComponentGuid   { get { return new Guid("{22F9B7A0-0724-48CB-8B23-223B5E863A3F}"); } }
    public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
    protected override Bitmap Icon       { get { return Properties.Resources.DisassembleMeshLoad; } }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Load(),
                            Properties.Resources._Mesh_minus_Load,
                            Properties.Resources._MLoad,
                            Properties.Resources._MeshLoadToBeConvertedToPoint_minus_Loads,
                            GH_ParamAccess.item);
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Load(),
                             Properties.Resources._Point_minus_Load,
                             Properties.Resources._PLoad,
                             Properties.Resources._OutputPoint_minus_Loads);

      pManager.RegisterParam(new Param_Load(),
                             Properties.Resources._Element_minus_Load,
                             Properties.Resources._ELoad,
                             Properties.Resources._OutputElement_minus_Loads);

      pManager.Register_MeshParam(Properties.Resources._Mesh,
                                  Properties.Resources._Mesh,
                                  Properties.Resources._MeshThatUnderliesTheMesh_minus_Load);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      GH_Load gload = null;
      // With no load item on the input, the iteration ends without setting any output.
      if (!DA.GetData(0, ref gload))
      {
        return;
      }

      Quadaria.Utilities.UnitsConversionFactory.Conv();
      // Only the base-length conversion is used, and it is passed to the mesh conversion at the
      // end.
      UnitConversion uc = UnitsConversionFactory.Conv().base_length;

      // Starting each solution with an empty dictionary means that entries are reused only among
      // the iterations of one solution.
      if (DA.Iteration == 0)
      {
        this._meshCache = new Dictionary<Quadaria.Geometry.IMesh, RC.Mesh>();
      }

      Quadaria.Loads.MeshLoad meshLoad = gload.Value as Quadaria.Loads.MeshLoad;
      if (meshLoad == null)
      {
        // The warning names the zero-based iteration index, so the third item gives "Load-object 2
        // is not a mesh-load."
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Load-object " + DA.Iteration.ToString()
          + " is not a mesh-load.");
        return;
      }

      string message = null;
      
      List<Mesh_PointLoad> p_loads = new List<Mesh_PointLoad>();
      // If pointLoads throws, p_loads keeps the empty list and the exception text is kept for a
      // warning, so the point-load output becomes an empty list while the element loads are still
      // attempted.
      try
      {
        p_loads = meshLoad.pointLoads();
      }
      catch (Exception e)
      {
        message = e.Message;
      }
      var p_gloads = new List<GH_Load>(p_loads.Count);
      foreach (PointLoad p_load in p_loads)
      {
        p_gloads.Add(new GH_Load(p_load));
      }

      var e_loads = new List<ElementLoad>();
      // This uses the same pattern as the point loads; if both calls throw, message holds only
      // this second text because the assignment overwrites the first.
      try
      {
        e_loads = meshLoad.elementLoads();
      }
      catch (Exception e)
      {
        message = e.Message;
      }
      var e_gloads = new List<GH_Load>(e_loads.Count);
      foreach (ElementLoad e_load in e_loads)
      {
        e_gloads.Add(new GH_Load(e_load));
      }

      // One warning is raised after both lists are built, so any partial results still reach the
      // outputs.
      if (message != null)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, message);
      }

      DA.SetDataList(0, p_gloads);
      DA.SetDataList(1, e_gloads);
      // The mesh is taken from model_unit_loads.mesh_unit_loads and is output even when building
      // the load lists failed.
      DA.SetData(2, new GH_Mesh(
        ToRhino.Convert(meshLoad.model_unit_loads.mesh_unit_loads.mesh, this._meshCache, uc)
        ));
    }
  }
}
