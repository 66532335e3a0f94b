/*
 * Builds a planar mesh from polyline curves and points through the MMG mesher. The target edge
 * length is entered in the user's length unit and converted to the base unit before meshing. Any
 * mesher log lines surface as one warning, and a string returned by the mesher goes to the Info
 * output. The component is hidden from the toolbar and listed under a test subcategory.
 */
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace Quadaria.GHopper.Utilities
{
  public class Component_Mesh2D : GH_Component
  {
    public Component_Mesh2D()
      : base(" 2D Brep Mesh (Quadaria3D)", "2D Brep Mesh",
      "Mesh a 2D brep with surface polyline curves.",
      CategoryName.name(), SubCategoryName.utilities()+"_Test")
    { }

    public override GH_Exposure Exposure
    {
      get
      {
        // Keeps the component off the toolbar.
        return GH_Exposure.hidden;
      }
    }

    public override System.Guid ComponentGuid
    {
      get { return new System.Guid("6BB30AC2-FF5B-428B-808A-DA90AE04D33A"); }
    }

    protected override System.Drawing.Bitmap Icon => Properties.Resources.mMesh_Analyse;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      // The unit label is read once here to build the resolution description.
      Quadaria.Utilities.UnitConversion unit = Quadaria.Utilities.UnitsConversionFactory.Conv().base_length;

      pManager.AddCurveParameter("Polylines", "Polylines",
        "Surface curves to become mesh edges", GH_ParamAccess.list);
      // All three inputs are optional, so the mesher can run with no curves, no points, or the
      // default edge length of 1.
      Params.Input[0].Optional = true;
      pManager.AddPointParameter("Points", "Points",
        "Points to become mesh vertices", GH_ParamAccess.list);
      Params.Input[1].Optional = true;
      pManager.AddNumberParameter("Edge length", "Resolution",
        "Mesh resolution, the target edge length "+ unit.unitB, GH_ParamAccess.item, 1.0d);
      Params.Input[2].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.Register_MeshParam("Mesh", "Mesh", "A 2D mesh of the input brep and polylines.", GH_ParamAccess.item);
      pManager.Register_StringParam("Info", "Info", "Log", GH_ParamAccess.item);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      Quadaria.Utilities.UnitConversion unit = Quadaria.Utilities.UnitsConversionFactory.Conv().base_length;


      // Inputs
      List<Curve> polylines = new List<Curve>();
      List<Point3d> points = new List<Point3d>();
      double resolution = 1.0d;

      DA.GetDataList(0, polylines);
      DA.GetDataList(1, points);
      DA.GetData(2, ref resolution);

      // unit conversions
      resolution = unit.toBase(resolution);

      // Each curve is reduced to a polyline with TryGetPolyline before meshing. The edge length
      // has already been converted to the base unit, and the mesher's result is turned into a
      // Rhino mesh for output.
      Mesh mesh = Quadaria.GHopper.Utilities.Mesher.MMG.MakePlanarMesh(
        polylines.Select(curve => { Polyline p; curve.TryGetPolyline(out p); return p; }).ToList(),
        points, resolution, true, out List<string> m_log, out string proType).ToRhinoMesh();

      string log2 = string.Join("\n", m_log);

      // Log lines are joined with newlines, so an empty log raises no message, while any content
      // becomes a single warning rather than stopping the solution.
      if (log2 != string.Empty)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, log2);
      }

      // Outputs
      DA.SetData(0, mesh);
      DA.SetData(1, proType);
    }
  }
}
