/*
 * Creates a gravity load from a direction vector and a load-case name. Both inputs are optional.
 * The vector falls back to (0, 0, -1), and the case name falls back to "0", the text form of
 * default_loadcase. The Rhino vector is converted to Quadaria's vector type and combined with the
 * name into a GravityLoad, which is wrapped in a GH_Load for the single output.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.Loads;
using P3d = Rhino.Geometry;
using RC = Rhino.Geometry;

namespace Quadaria.GHopper.Loads.Deprecated
{
  public class Component_Gravity_0_OBSOLETE : GH_Component
  {
    public Component_Gravity_0_OBSOLETE()
      : base(Properties.Resources._Gravity_Quadaria3D_,
             Properties.Resources._Gravity,
             Properties.Resources._CreatesGravityFromSpecifiedDirectionVectorForGivenLoad_minus_CaseLengthOfVectorScalesTheMagnitudeOfG,
             CategoryName.name(),
             SubCategoryName.load()) { }

    /// <summary>
    /// The load case is held as an integer but reaches the input default and the load only in its
    /// string form, "0".
    /// </summary>
    private static int default_loadcase = 0;
    private static P3d.Vector3d default_gravity = new P3d.Vector3d(0, 0, -1);

    public override Guid ComponentGuid   { get { return new Guid("{f4ce07b2-7e3c-4542-acb7-0923d141ab25}"); } }
    public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
    protected override Bitmap Icon       { get { return Properties.Resources.Gravity; } }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddVectorParameter(Properties.Resources._Vector,
                                  Properties.Resources._Vec,
                                  Properties.Resources._DirectionOfGravity,
                                  GH_ParamAccess.item,
                                  default_gravity);
      // Params.Input[0] is the parameter just added; marking it optional lets the component solve
      // with nothing connected.
      Params.Input[0].Optional = true;

      pManager.AddTextParameter(Properties.Resources._LCase,
                                Properties.Resources._LCase,
                                Properties.Resources._NameOfLoad_minus_Case,
                                GH_ParamAccess.item,
                                default_loadcase.ToString());
      Params.Input[1].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Load(),
                             Properties.Resources._Gravity,
                             Properties.Resources._GLoad,
                             Properties.Resources._GravityLoad);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // GetData leaves this pre-filled default in place when it finds no data, which is why its
      // return value is ignored.
      GH_Vector gh_gravity = new GH_Vector(default_gravity); // the parameter is optional.
      DA.GetData(0, ref gh_gravity);

      GH_String case_name = new GH_String(default_loadcase.ToString());
      DA.GetData(1, ref case_name);

      // The vector is converted with its length and direction as given; nothing here normalizes
      // it.
      GravityLoad gl = new GravityLoad(ToSynoRo.Convert(gh_gravity.Value), case_name.Value);

      DA.SetData(0, new GH_Load(gl));
    }
  }
}
