/*
 * Keeps old definitions that used the former circular-beam component loadable. It registers the
 * same five inputs (beams, diameter, wall thickness, family, name) and the single beam output, so
 * saved wiring still finds matching parameters. Solving only raises an error and produces nothing,
 * and hidden exposure keeps the component off the toolbar.
 */
using Grasshopper.Kernel;
using Quadaria.Utilities;
using Quadaria.Elements;


namespace Quadaria.CrossSections.Deprecated
{
  public class Component_Beam_Circle_0_OBSOLETE : GH_Component
  {
    /// <summary>
    /// Default values in centimeters: index 0 is the diameter and index 1 the wall thickness. They
    /// are read only when the inputs are registered.
    /// </summary>
    static double[] default_values = new double[] { 
      10.0, //D
      0.4    //T
    };
    
    public Component_Beam_Circle_0_OBSOLETE()
      : base("Circular Beam depricated! (quadaria)", "O-Beam", 
      "Modifies the profile of beams.",
      "Quadaria", "Cross Section") { }
    
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {

      pManager.AddParameter(new Param_Element(),
        "Beam", "Beam", "beam to modify.",
        GH_ParamAccess.list);

      pManager.AddNumberParameter("Diameter[cm]", "Diameter", 
        "Diameter [cm] of cross section.", 
        GH_ParamAccess.list, default_values[0]);
      // Params.Input[n] points at the n-th registered parameter, so these indices depend on the
      // order of the Add calls above.
      Params.Input[1].Optional = true;

      pManager.AddNumberParameter("Wall thickness[cm]",
        "Thickness", "Wall thickness [cm] if >0.", GH_ParamAccess.list, default_values[1]);
      Params.Input[2].Optional = true;

      pManager.AddTextParameter("Family name of cross section", "Family", 
        "Family name of cross section: defines a group of cross sections for cross section optimization.",
        GH_ParamAccess.list, "");
      Params.Input[3].Optional = true;

      pManager.AddTextParameter("Name of cross section", "Name", 
        "The name serves to identify a cross section uniquely upon selection from a cross section table.",
        GH_ParamAccess.list, "");
      Params.Input[4].Optional = true;
    }
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Element(),
        "Beam", "Beam", "Modified beam");
    }
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // The method returns before any SetData call, so the Beam output stays empty whatever the
      // inputs are.
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
        "This component does not exist any more. What you see is a dummy-component that does not produce any output.");
      return;
    }


    /// <summary>
    /// This identifier links saved definitions to this placeholder, so it must stay unchanged.
    /// </summary>
    public override System.Guid ComponentGuid => new System.Guid("{0FCD449B-83CA-4803-88C4-66EBA3309FC9}");
    
    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override System.Drawing.Bitmap Internal_Icon_24x24 => Properties.Resources.QuadariaIcon_CircularProfileBeam;
  }
}
