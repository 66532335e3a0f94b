#region Using directives
using System;

using Grasshopper.Kernel;
using Rhino.Geometry;
using Rhino;
using Grasshopper.GUI.Canvas;

#endregion

namespace Quadaria.CrossSections.Deprecated
{
  /// <summary>
  /// Placeholder for the retired box cross section component; it produces no output.
  /// </summary>
  public class Component_Beam_Box_0_OBSOLETE : GH_Component
  {

    /// <summary>
    /// Default values for inputs 1 to 6. Input 0 is the beam itself, so default_values[i] feeds
    /// input i+1.
    /// </summary>
    static double[] default_values = 
      { 10.0, // Height
        5.0,  // Upper Flange Width
        5.0,  // Lower Flange Width
        0.4, // Upper Flange Thickness
        0.4, // Lower Flange Thickness
        0.4 // Sidewall Thickness
      };

    public Component_Beam_Box_0_OBSOLETE()
      : base("Box-Beam depricated! (quadaria)", "[]-Beam", "Modifies the profile of beams.",
      "Quadaria", "Cross Section")
    {

    }

    /// <summary>
    /// Inputs are registered even though nothing reads them. pManager[n] refers to the n-th
    /// registered input, so reordering these calls shifts every index used below.
    /// </summary>
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Elements.Param_Element(), "Beam", "Beam", "beam to modify.", GH_ParamAccess.item);
      
      pManager.AddNumberParameter("Height[cm]", "Height", "Height [cm] of cross-section.", GH_ParamAccess.item, Component_Beam_Box_0_OBSOLETE.default_values[0]); //0
      pManager[1].Optional = true;
      
      pManager.AddNumberParameter("Upper Flange Width[cm]", "Upper Width", "Width [cm] of upper flange if >0.", GH_ParamAccess.item, Component_Beam_Box_0_OBSOLETE.default_values[1]); //1
      pManager[2].Optional = true;
      
      pManager.AddNumberParameter("Lower Flange Width[cm]", "Lower Width", "Width [cm] of lower flange if >0.", GH_ParamAccess.item, Component_Beam_Box_0_OBSOLETE.default_values[2]); //2
      pManager[3].Optional = true;
     
      pManager.AddNumberParameter("Upper Flange Thickness[cm]", "Upper Thick", "Thickness [cm] of upper flange if >0.", GH_ParamAccess.item, Component_Beam_Box_0_OBSOLETE.default_values[3]); //3
      pManager[4].Optional = true;
      
      pManager.AddNumberParameter("Lower Flange Thickness[cm]", "Lower Thick", "Thickness [cm] of lower flange if >0.", GH_ParamAccess.item, Component_Beam_Box_0_OBSOLETE.default_values[4]); //4
      pManager[5].Optional = true;
      
      pManager.AddNumberParameter("Sidewalls Thickness[cm]", "SWall Thick", "Thickness [cm] of side-walls if >0.", GH_ParamAccess.item, Component_Beam_Box_0_OBSOLETE.default_values[5]); //5
      pManager[6].Optional = true;

      // Family and Name default to empty text and are optional, like the numeric inputs.
      pManager.AddTextParameter("Family name of cross section", "Family", "Family name of cross section: defines a group of cross sections for cross section optimization.",
                               GH_ParamAccess.item, "");
      pManager[7].Optional = true;

      pManager.AddTextParameter("Name of cross section", "Name", "The name serves to identify a cross section uniquely upon selection from a cross section table.",
                               GH_ParamAccess.item, "");
      pManager[8].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Elements.Param_Element(), "Beam", "Beam", "Modified beam");
    }

    /// <summary>
    /// No output is ever set. Each solve only attaches an error message to the component.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
     
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error,"This component does not exist any more. What you see is a dummy-component that does not produce any output.");

    }

    /// <summary>
    /// Grasshopper matches saved component instances by this Guid. Changing it would stop existing
    /// definitions from resolving to this component.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{1EF0DA5B-FF2D-40B6-80BF-DBE9D3BC92C4}"); }
    }

    /// <summary>
    /// Hidden exposure keeps the component off the toolbar while still letting saved files
    /// instantiate it.
    /// </summary>
    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }

    protected override System.Drawing.Bitmap Internal_Icon_24x24
    {
      get
      {
        return Properties.Resources.QuadariaIcon_BoxProfileBeam;
      }
    }	
  }
}
