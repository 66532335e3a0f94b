/*
 * Registers a hidden Grasshopper component that turns a strain, an optional element identifier and
 * an optional load case index into one pretension load on its output. The strain is entered in the
 * display unit from the conversion factory and is converted to base units before the load is
 * built.
 */
using Grasshopper.Kernel;
using Quadaria.Loads;
using Quadaria.Utilities;
using System;

namespace Quadaria.Loads.GUI
{
  public class Component_Pretension_0_OBSOLETE : GH_Component
  {
    #region Fields
    /// <summary>
    /// Serves both as the default of the load case input and as the value kept when that input
    /// supplies nothing.
    /// </summary>
    private static int default_loadcase = 0;
    private static string default_beam_id = "";
    #endregion

    #region Constructors
    public Component_Pretension_0_OBSOLETE () 
      : base ("Pretension-Load (quadaria)", "PreTen", "Sets pretension loads on elements.", 
      "Quadaria", "Load")
    { }
    #endregion

    #region Methods
    protected override void RegisterInputParams (GH_InputParamManager pManager)
    {
      UnitsConversionFactory conv = UnitsConversionFactories.Conv();
      UnitConversion c_strain = conv.mystrain();
      pManager.AddNumberParameter("EpsP", "EpsP", 
        "Pretensioning strain " + c_strain.unitB + ". Elongation is positive.", 
        GH_ParamAccess.item);
      pManager.AddTextParameter("Element Identifier(s)", "Elem Id", "Identifier of elements to which it applies",
        GH_ParamAccess.item);
      // Params.Input[1] is the identifier parameter added just above, so these Optional lines
      // depend on the order of the Add calls.
      Params.Input[1].Optional = true;
      pManager.AddIntegerParameter("LCase", "LCase", "Index of loadcase", 
        GH_ParamAccess.item, default_loadcase);
      Params.Input[2].Optional = true;
    }
    protected override void RegisterOutputParams (GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Load(), "Pretension", "PreTen", "Pretensioning load");
    }
    protected override void SolveInstance (IGH_DataAccess DA)
    {
      UnitsConversionFactory conv = UnitsConversionFactories.Conv();
      UnitConversion c_strain = conv.mystrain();
      double eps0 = 0;
      // Without a strain there is no load, so the output stays empty.
      if (!DA.GetData(0, ref eps0)) return;
      eps0 = c_strain.toBase(eps0);

      Grasshopper.Kernel.Types.GH_String beam_id = new Grasshopper.Kernel.Types.GH_String(default_beam_id);
      // GetData leaves beam_id at its default when the optional input has no data, so its result
      // is not checked.
      DA.GetData(1, ref beam_id);

      Grasshopper.Kernel.Types.GH_Integer lcase = new Grasshopper.Kernel.Types.GH_Integer(default_loadcase);
      DA.GetData(2, ref lcase);

      PreTensionLoad load = new PreTensionLoad(beam_id.Value, eps0, lcase.Value);
      DA.SetData(0, new GH_Load(load));
    }
    #endregion

    #region Properties
    public override Guid ComponentGuid
    {
      get { return new Guid("{91D3AEEB-35BA-4E6B-AC50-316E6BF39916}"); }
    }
    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.QuadariaIcon_PreTen; }
    }
    #endregion
  }
}
