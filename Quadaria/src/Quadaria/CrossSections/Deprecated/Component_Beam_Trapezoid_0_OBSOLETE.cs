/*
 * Keeps a retired trapezoid-beam component loadable. It registers a beam input, three number
 * inputs, two text inputs and one beam output, but solving only posts an error and writes nothing
 * to the output. The exposure is hidden, so the component stays off the toolbar, while its
 * constant GUID still matches components stored in existing definitions. The Optional flags below
 * address each input by the position it gets from the order of registration.
 */
namespace Quadaria.CrossSections.Deprecated
{
  using System;
  using Grasshopper.Kernel;
  using Quadaria.Elements;

  public class Component_Beam_Trapezoid_0_OBSOLETE : GH_Component
  {
    public Component_Beam_Trapezoid_0_OBSOLETE()
      : base("Trapezoid-Beam depricated! (quadaria)", "Trapezoid-Beam",
          "Modifies the profile of beams.",
          "Quadaria", "Cross Section")
    { }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Elements.Param_Element(),
          "Beam", "Beam", "beam to modify.", GH_ParamAccess.list);

      // The three number inputs take their defaults from default_values elements 0, 1 and 2, in
      // that order: height, upper flange width, then lower flange width, all in centimetres. That
      // array must therefore keep at least three entries.
      pManager.AddNumberParameter("Height[cm]", "Height",
          "Height [cm] of cross-section.",
          GH_ParamAccess.list, default_values[0]);
      // Params.Input[1] is the parameter added just above. Each Optional line depends on
      // registration order, so inserting an input earlier shifts every later index.
      Params.Input[1].Optional = true;

      pManager.AddNumberParameter("Upper Flange Width[cm]", "Upper Width",
          "Width [cm] of upper flange.",
          GH_ParamAccess.list, default_values[1]);
      Params.Input[2].Optional = true;

      pManager.AddNumberParameter("Lower Flange Width[cm]", "Lower Width",
          "Width [cm] of lower flange.",
          GH_ParamAccess.list, default_values[2]);
      Params.Input[3].Optional = true;

      // Both text inputs default to an empty string.
      pManager.AddTextParameter("Family name of cross section", "Family",
          "Family name of cross section: defines a group of cross sections for cross section optimization.",
          GH_ParamAccess.list, "");
      Params.Input[4].Optional = true;

      pManager.AddTextParameter("Type name of cross section", "Name",
          "The type name serves to identify a cross section " +
          "uniquely upon selection from a cross section table.",
          GH_ParamAccess.list, "");
      Params.Input[5].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Elements.Param_Element(), "Beam", "Beam", "Modified beam");
    }

    /// <summary>
    /// No input is read. The error-level message is the only effect, so the Beam output stays empty
    /// on every solve.
    /// </summary>
    protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
    {
      this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
        "This component does not exist any more. " +
        "What you see is a dummy-component that does not produce any output.");
    }

    /// <summary>
    /// Provides an Icon for the component.
    /// </summary>
    protected override System.Drawing.Bitmap Internal_Icon_24x24
    {
      get
      {
        return Properties.Resources.QuadariaIcon_TrapezoidalProfileBeam;
      }
    }

    /// <summary>
    /// Returns the unique ID for this component.
    /// </summary>
    public override System.Guid ComponentGuid
    {
      // Grasshopper identifies stored components by this GUID, so changing it stops existing
      // definitions from finding this component.
      get { return new Guid("{19B4DF78-1610-49FD-A0A2-A2A68AB7323B}"); }
    }

    public override GH_Exposure Exposure
    {
      // Hidden exposure keeps the component off the toolbar; it is only reached through existing
      // definitions.
      get { return GH_Exposure.hidden; }
    }

    #region default values
    /// <summary>
    /// Declares the default values.
    /// </summary>

    static double[] default_values = { 10, 5, 5 };

    #endregion
  }
}
