/*
 * Builds one point load from a force vector, a node index or position, and a load-case name, as a
 * hidden Grasshopper component. SolveInstance reads the vector in kN and converts it to base
 * units. It then tries the second input as an integer index and, failing that, as a point. The
 * resulting PointLoad, with a zero moment, goes out wrapped in a GH_Load.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Drawing;
using Quadaria.GHopper.Utilities;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.Loads;
using Rhino.Geometry;

namespace Quadaria.GHopper.Loads.Deprecated
{
  /// <summary>
  /// Quadaria3D Component for crate point load
  /// </summary>
  public class Component_PointLoad_0_OBSOLETE : GH_Component
  {
    /// <summary>
    /// Serves as the text default of the LCase input and as the fallback when input 2 yields
    /// nothing, in both cases as the string "0".
    /// </summary>
    private static int default_loadcase = 0;

    /// <summary>
    /// Constructor of Component_PointLoad
    /// </summary>
    public Component_PointLoad_0_OBSOLETE()
      : base("Point-Load (Quadaria3D)", "PLoad",
        "Creates point loads at points of given index or position.",
        CategoryName.name(), SubCategoryName.load())
    { }

    public override Guid ComponentGuid
    {
      get { return new Guid("{652FFE85-4FFC-44cc-B7E4-EE50411C72CE}"); }
    }

    public override GH_Exposure Exposure
    {
      // Hidden exposure keeps the component off the toolbar, while definitions that already
      // contain it still load.
      get { return GH_Exposure.hidden; }
    }

    protected override Bitmap Icon
    {
      get { return Properties.Resources.Force; }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      var uc = Quadaria.Utilities.UnitsConversionFactory.Conv().kN();
      pManager.AddVectorParameter(
        "Vector",
        "Vec",
        "Input point-load Vector " + uc.unitB,
        GH_ParamAccess.item);
      pManager.AddGenericParameter(
        "Pos|Ind",
        "Pos|Ind",
        "Input indexes or coordinates",
        GH_ParamAccess.item);
      pManager.AddTextParameter(
        "LCase",
        "LCase",
        "Name of load-case",
        GH_ParamAccess.item,
        default_loadcase.ToString());
      // Makes LCase optional, so a missing load case does not stop the solve and the default name
      // is used.
      Params.Input[2].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(
        new Param_Load(),
        "PointLoad",
        "PLoad",
        "Point-loads");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      Quadaria.Utilities.UnitConversion uc = Quadaria.Utilities.UnitsConversionFactory.Conv().kN();

      // The nodal-point-load components expect a force vector in [kN] 
      GH_Vector tmp_loadvector = new GH_Vector();
      if (!DA.GetData(0, ref tmp_loadvector)) return;
      // The vector arrives in the display unit for kN and is converted to base units before it is
      // stored in the load.
      Vector3 load_vector = uc.toBase(ToSynoRo.Convert(tmp_loadvector.Value));

      IGH_Goo source = null;
      if (!DA.GetData(1, ref source)) return;

      // get load case and check whether it is valid
      GH_String tmp_loadcase = new GH_String(default_loadcase.ToString());
      // The return value is ignored on purpose: when nothing is read, tmp_loadcase keeps its
      // default "0".
      DA.GetData(2, ref tmp_loadcase);
      // This is only a warning; "-1" is still used as an ordinary load-case name below.
      if (tmp_loadcase.Value == "-1")
        AddRuntimeMessage(
          GH_RuntimeMessageLevel.Warning,
          "BEWARE: The load case name '-1' does not stand for all load cases anymore!");

      PointLoad load = null;
      string lcstr = tmp_loadcase.Value;
      int index = 0;
      Point3 pos = new Point3();
      // The index is tried before the position, so an input that converts to both is treated as a
      // node index.
      if (GHUtils.convert(source, ref index))
      {
        // The moment is zero and the last argument is fixed to true; in the sub-component version
        // the same argument carries the user's Local flag.
        load = new PointLoad(index, load_vector, new Vector3(), lcstr, true);
      }
      else if (GHUtils.convert(source, ref pos))
      {
        load = new PointLoad(pos, load_vector, new Vector3(), lcstr, true);
      }
      else
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
          "Input plug Index: could not convert values to integers or vectors.");
      
      // load stays null when neither conversion succeeded, and in that case the output is left
      // unset.
      if (load != null)
      {
        DA.SetData(0, new GH_Load(load));
      }     
    }
  }
}
