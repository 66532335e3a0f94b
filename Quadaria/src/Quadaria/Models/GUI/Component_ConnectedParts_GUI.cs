using System;
using System.Collections.Generic;

using Rhino.Geometry;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using Quadaria.Geometry;
using Quadaria.Nodes;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Elements;

namespace Quadaria.Models.GUI
{
  public class Component_ConnectedParts_GUI : GH_Component
  {
    /// Constructor
    public Component_ConnectedParts_GUI()
      : base("Connected Parts (quadaria)",
          "ConParts",
          "Lists the connected parts of the active line elements of a model.",
          "Quadaria", "Model")
    {
      // Hidden switches off this component's preview in the viewport.
      this.Hidden = true;
    }

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(
      GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(),
        "Model", "Model",
        "Model for which to calculate deflections",
        GH_ParamAccess.item);
    }
    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(
      GH_OutputParamManager pManager)
    {
      pManager.Register_LineParam
        ("Connected lines",
         "Lines",
         "Connected lines of the model: each branch contains one connected part.");
    }

    /// <summary>
    /// The solve instance is the actual meat of any component.
    /// Where you would normally do computations, you would here retrieve and set data.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      GH_Model gh_model = null;
      if (!DA.GetData(/*"Model"*/0, ref gh_model)) return;
      Model model = gh_model.Value;

      // Each inner list holds the element indices of one connected part; each part gets its own
      // branch.
      List<List<int>> cparts;
      Component_ConnectedParts.solve(model, out cparts);

      DataTree<GH_Line> DataLines = new DataTree<GH_Line>();
      GH_Path tpath = DA.ParameterTargetPath(0);
      for (int i = 0; i < cparts.Count; i++)
      {
        var p = tpath.AppendElement(i);
        foreach (int j in cparts[i])
        {
          // Only straight line elements produce a line; other element types in a part are skipped,
          // so a branch may end up empty.
          ModelElementStraightLine lmb = model.elems[j] as ModelElementStraightLine;
          if (lmb != null)
          {
            // The line runs between the element's first two nodes at their positions in the model.
            Line line = new Line(model.nodes[lmb._node_inds[0]].pos,
                                 model.nodes[lmb._node_inds[1]].pos);
            DataLines.Add(new GH_Line(line), p);
          }
        }
      }
      DA.SetDataTree(/*"Connected lines"*/0, DataLines);
    }

    /// <summary>
    /// Provides an Icon for every component that will be visible in the User Interface.
    /// Icons need to be 24x24 pixels.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Quadaria.Properties.Resources.QuadariaIcon_ConnectedParts;
      }
    }

    /// <summary>
    /// Each component must have a unique Guid to identify it. 
    /// It is vital this Guid doesn't change otherwise old ghx files 
    /// that use the old ID will partially fail during loading.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{1378E414-DA8D-410A-A141-2F1CC73F7CDD}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.primary; }
    }
  }
}
