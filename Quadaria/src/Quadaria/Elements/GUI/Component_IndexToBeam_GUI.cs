/*
 * Builds one beam element from two node indexes and an identifier. SolveInstance reads the three
 * optional inputs, passes them to Component_IndexToBeam.solve, and wraps any resulting GrassBeam
 * in a GH_Element for the single output. Unconnected inputs fall back to the static defaults,
 * which give a beam from node 0 to node 1.
 */
namespace Quadaria.Elements.GUI
{
  using System;
  using Grasshopper.Kernel;
  using Grasshopper.Kernel.Types;
  using Rhino.Geometry;

  public class Component_IndexToBeam_GUI : GH_Component
  {
    public Component_IndexToBeam_GUI()
     : base("Index to Beam (quadaria)", "IndToBeam",
            "Creates beams with default properties from given node indexes.",
            "Quadaria", "Model")
    {
      // Hidden switches off the viewport preview of this component when it is placed.
      Hidden = true;
    }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      // Registering the static defaults on the parameters makes an unconnected input deliver the
      // same value that SolveInstance pre-fills.
      pManager.AddIntegerParameter("Index A", "iA", "Index of starting point of beam",
          GH_ParamAccess.item, default_indA);
      pManager[0].Optional = true;
      pManager.AddIntegerParameter("Index B", "iB", "Index of endpoint of beam",
          GH_ParamAccess.item, default_indB);
      pManager[1].Optional = true;
      pManager.AddTextParameter("Beam identifier", "BeamId", "Identifier of beam in model. Need not be unique.",
          GH_ParamAccess.item, default_id);
      pManager[2].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Element(), "Element", "Elem", "Beam");
    }

    protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
    {
      // The wrapper starts as the default, so if GetData assigns nothing, index 0 is still passed
      // on.
      GH_Integer gh_iA = new GH_Integer(default_indA);
      DA.GetData(0, ref gh_iA);

      GH_Integer gh_iB = new GH_Integer(default_indB);
      DA.GetData(1, ref gh_iB);

      GH_String gh_id = new GH_String(default_id);
      DA.GetData(2, ref gh_id);

      GrassBeam grassBeam;
      // The beam comes back through the out parameter. When solve leaves it null, output 0 is
      // never set and this iteration yields no item.
      Component_IndexToBeam.solve(gh_iA.Value, gh_iB.Value, gh_id.Value, out grassBeam);
      if (grassBeam != null)
      {
          DA.SetData(0, new GH_Element(grassBeam));
      }
    }


    public override Guid ComponentGuid
    {
      get { return new Guid("{24D2511E-6D66-4850-B51E-088B47F64BC5}"); }
    }

    public override GH_Exposure Exposure
    {
      // Secondary exposure places the component in the second group of its toolbar panel.
      get { return GH_Exposure.secondary; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Properties.Resources.IndexToBeam;
      }
    }

    #region DEFAULTS
    //=====================================================
    private static string default_id = "";
    /// <summary>
    /// With the defaults 0 and 1, the two ends always refer to different nodes when both inputs are
    /// left unconnected.
    /// </summary>
    private static int default_indA = 0;
    private static int default_indB = 1;
    #endregion
  }
}
