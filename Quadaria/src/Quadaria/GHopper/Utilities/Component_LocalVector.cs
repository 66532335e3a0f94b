/*
 * Expresses a global vector in the axes of a given plane by projecting it onto each plane axis.
 * When the plane input is invalid, it falls back to a default plane and raises a warning.
 */
using System;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;


namespace Quadaria.GHopper.Utilities
{

  public class Component_LocalVector : GH_Component
  {

    public Component_LocalVector()
      : base("LocalVector (Quadaria3D)", "LocVec",
        @"Transforms a vector from the global to a local coordinate system given by a plane.",
        CategoryName.name(), 
        SubCategoryName.utilities()
        )
    { }

    public override Guid ComponentGuid
    { get { return new Guid("{C2368061-B9CD-475F-8B44-4CD0BD4D0109}"); } }

    public override GH_Exposure Exposure => GH_Exposure.primary;

    protected override System.Drawing.Bitmap Icon => Properties.Resources.LocalVector;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddVectorParameter("Vector", "V",
        "Input Vector with global coordinates.",
        GH_ParamAccess.item);
      pManager.AddPlaneParameter("Plane", "P", 
        "Plane providing the local coordinate system.",
        GH_ParamAccess.item);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.Register_VectorParam("Vector", "V", "Vector with local coordinates.");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // inputs
      GH_Vector ghVector = new GH_Vector();
      DA.GetData(0, ref ghVector);
      Vector3d v = ghVector.Value;

      // input
      GH_Plane ghPlane = new GH_Plane(ToRhino.Convert(Plane3.Default));
      DA.GetData(1, ref ghPlane);
      // An invalid plane is replaced rather than stopping the solution, so an output vector is
      // still produced.
      if (!ghPlane.IsValid)
      {
        ghPlane = new GH_Plane(ToRhino.Convert(Plane3.Default));
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid plane input encountered. Replaced it with the global coordinate system plane.");
      }
      // Each output component is the dot product of the vector with one plane axis, and the plane
      // origin plays no part. For a plane whose X axis is (0,1,0) and Y axis is (-1,0,0), the
      // global vector (1,0,0) becomes (0,-1,0). The results are true local coordinates only when
      // the axes are orthonormal.
      Plane P = ghPlane.Value;

      // algorithm
      Vector3d Vnew = new Vector3d(v * P.XAxis, v * P.YAxis, v * P.ZAxis);

      // outputs
      DA.SetData(0, new GH_Vector(Vnew));
    }
  }
}
