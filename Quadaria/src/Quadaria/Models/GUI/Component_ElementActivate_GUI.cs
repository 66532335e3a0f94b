/*
 * Grasshopper component that applies an activation list to a model. SolveInstance reads the model
 * and a list of booleans, unwraps the booleans into plain values and hands both to
 * Component_ElementActivate.solve. That method returns a new model through its out parameter,
 * which is wrapped and sent to the single output.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;
using Quadaria.Models;

namespace Quadaria.Models.GUI
{
  public class Component_ElementActivate_GUI : GH_Component
  {
    public Model structure;

    public Component_ElementActivate_GUI() : base("Activate Element (quadaria)", "Activate",
        "Activates the elements of a model according to the activation list. Uses soft kill approach for inactive elements.",
        "Quadaria", "Model")
    {
      // Hidden turns off the component's preview display in the Rhino viewport.
      Hidden = true;
    }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(), "Model", "Model", "Model whose elements shall be activated/deactivated", GH_ParamAccess.item);
      pManager.AddBooleanParameter("Is active", "Is active", "Boolean value for each member of the model. 'True' means active, 'false' means passive. In case there are less entries than model elements the  remaining elements are set active.", GH_ParamAccess.list);
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Model(), "Model", "Model", "Model with response calculated using 'soft kill' approach on inactive elements.");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      GH_Model structure = null;
      DA.GetData(0, ref structure);
      // Without a model the method returns before SetData, so the output stays empty for this
      // iteration.
      if (structure == null) { return; }

      List<GH_Boolean> gh_elems_active = new List<GH_Boolean>();
      DA.GetDataList(1, gh_elems_active);
      // FromGH.Values turns the GH_Boolean wrappers into a plain bool list in input order, which
      // is the form the solver expects.
      List<bool> elems_active = FromGH.Values(gh_elems_active);
      Model st;
      // The input model is passed as structure.Value, and the result arrives through the out
      // parameter st.
      Component_ElementActivate.solve(structure.Value, elems_active, out st);
      DA.SetData(0, new GH_Model(st));

    }

    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Quadaria.Properties.Resources.QuadariaIcon_ActiveModel;
      }
    }

    /// <summary>
    /// Each component must have a unique Guid to identify it. 
    /// It is vital this Guid doesn't change otherwise old ghx files 
    /// that use the old ID will partially fail during loading.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{0F92A43D-BE72-41FD-8200-EC3D4FE4A0F6}"); }
    }

    public override GH_Exposure Exposure
    {
      get
      {
        return GH_Exposure.primary;
      }
    }
  }
}
