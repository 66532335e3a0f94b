using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Grasshopper.Kernel;
using Quadaria.Utilities;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Quadaria.Elements;
using feb;
using Quadaria.Loads;
using Quadaria.CrossSections;
using Quadaria.Materials;
using Quadaria.Nodes;

namespace Quadaria.Elements.Deprecated
{
  /// <summary>
  /// Hidden deprecated component. It still registers inputs and outputs, but SolveInstance only
  /// issues a warning and sets no output.
  /// </summary>
  public class Line2Beam_0_OBSOLETE : GH_Component
  {
    private static bool default_remove_dup = true;
    private static bool default_new = true;
    /// <summary>
    /// Default distance below which two points count as coincident.
    /// </summary>
    private static double default_limit_dist = 0.005; // 5mm
    private static string default_id = "";

    /// <summary>
    /// Initializes a new instance of the Line2Beam class.
    /// </summary>
    public Line2Beam_0_OBSOLETE()
      : base("Line to beam depricated! (quadaria)", "LineToBeam Depr!",
          "Deprecated: Extracts connectivity information - beams - and common points from" +
          " given lines. Lines that meet at a common point are thus connected with each other. Quadaria assumes input to be in meter. Will be removed in one of the next versions.",
          "Quadaria", "ZZZ-Deprecated")
    {
    }

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddCurveParameter("Line", "Line", "these lines will be connected if they meet at their end-points. Node and connection indices may change if lines are added.", GH_ParamAccess.list);
      pManager.AddPointParameter("Point", "Pt", "these points will be inserted at the beginning of the graphs node-list. This makes it easy to reference them by index.", GH_ParamAccess.list);
      pManager.AddBooleanParameter("New", "New", "if false, lines will only be added to the graph if they connect to given points", GH_ParamAccess.item, default_new);
      pManager.AddBooleanParameter("Remove", "Remove", "remove duplicate edges - otherwise there could be two elements on the same spot which is normally not what you want", GH_ParamAccess.item, default_remove_dup);
      pManager.AddNumberParameter("LDist", "LDist", "Limit Distance for coincident points", GH_ParamAccess.item, default_limit_dist);
      pManager.AddTextParameter("Identifier", "Id", "Identifier of beam in model. Need not be unique.", GH_ParamAccess.list, default_id);

      // Inputs 1 to 5 are optional and fall back to the defaults above. Input 0, the lines, is
      // required.
      pManager[1].Optional = true;
      pManager[2].Optional = true;
      pManager[3].Optional = true;
      pManager[4].Optional = true;
      pManager[5].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.Register_PointParam("Point", "Pt", "nodes of the model");
      pManager.RegisterParam(new Param_Element(), "Beam", "Beam", "beams of the model with default properties");
      pManager.Register_StringParam("Info", "Info", "information regarding the conversion of lines to beams");
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
    /// to store data in output parameters.</param>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
        // No conversion takes place, so all three outputs stay empty.
        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
    }



    /// <summary>
    /// Provides an Icon for every component that will be visible in the User Interface.
    /// Icons need to be 24x24 pixels.
    /// </summary>
    protected override System.Drawing.Bitmap Internal_Icon_24x24
    {
      get
      {
        return Properties.Resources.LineToBeam;
      }
    }

    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{32B1FD0D-195A-41b8-981F-A836AC070009}"); }
    }
    public override GH_Exposure Exposure
    {
        // Hidden, so the component does not show in the toolbar.
        get { return GH_Exposure.hidden; }
    }
  }
}
