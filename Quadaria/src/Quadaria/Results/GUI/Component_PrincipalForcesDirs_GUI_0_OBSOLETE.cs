using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;

using Quadaria.Geometry;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Algorithms;
using System.Runtime.CompilerServices;
using Quadaria.Supports;
using Quadaria.Results;


namespace Quadaria.Results.GUI
{
  /// <summary>
  /// Older principal-force component kept so saved definitions still load; it is hidden from the
  /// toolbar and delegates the computation to Component_PrincipalForcesDirs.solve.
  /// </summary>
  public class Component_PrincipalForcesDirs_GUI_0_OBSOLETE : GH_Component
  {
    // Buffer for default values
    private static string default_elemId = "";

    // Constructor
    public Component_PrincipalForcesDirs_GUI_0_OBSOLETE()
        : base("Principal Force Directions on Shells (quadaria)",
          "PrincForceDir",
          "Calculates principal section force directions for each element of a shell. " +
          "The considered loadcase is that set at the nearest upstream ModelView-component.",
          "Quadaria", "Results")
    { }

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(),
        "Analyzed model", "Model",
        "Model with calculated displacements",
        GH_ParamAccess.item);

      // Defaults to a single empty identifier, so with no input the loop below runs once with an
      // empty id, which the description says selects the whole structure.
      pManager.AddTextParameter("Elem Ids", "ElemIds",
        "Identifier of a shells for which the principal resultant forces shall be calculated. " +
        "By default the whole structure is included.",
        GH_ParamAccess.list,
        default_elemId);

      Params.Input[1].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Model(),
        "Analyzed model", "Model",
        "Model with calculated displacements");
      pManager.Register_PointParam("Points", "P",
        "List of the anchor points of the principal resultant forces vector fields.");

      pManager.Register_VectorParam("First principal normal force", "N1",
        "First principal normal force in global coordinates on the deformed structure. " +
        "Path-structure: Shell/Element/{nx, ny, nz}[kN/m].");
      pManager.Register_VectorParam("Second principal normal force", "N2",
        "Second principal normal force in global coordinates on the deformed structure. " +
        "Path-structure: Shell/Element/{nx, ny, nz}[kN/m].");
      pManager.Register_VectorParam("First principal moment", "M1",
        "First principal moment in global coordinates on the deformed structure. " +
        "Path-structure: Shell/Element/{mx, my, mz}[kNm/m].");
      pManager.Register_VectorParam("Second principal moment", "M2",
        "Second principal moment in global coordinates on the deformed structure. " +
        "Path-structure: Shell/Element/{mx, my, mz}[kNm/m].");
    }
    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">
    /// The DA object can be used to retrieve
    /// data from input parameters and to store data in output parameters.
    /// </param>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      GH_Model gh_model = null;
      // Without a model there is nothing to evaluate, so the component leaves all outputs unset.
      if (!DA.GetData(/*"Model"*/0, ref gh_model)) return;
      Model model_orig = gh_model.Value;
      // Results need calculated displacements; an unfit model produces an error and no outputs
      // instead of an exception from the solver.
      if (!model_orig.fitForCalculation())
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, gh_model.Value.fitForCalculationMsg());
        return;
      }

      // Identifiers of the shells to be considered.
      List<GH_String> gh_elem_ids = new List<GH_String>();
      DA.GetDataList(/*"Elem Ids"*/1, gh_elem_ids);

      DataTree<GH_Point> pointTree = new DataTree<GH_Point>();

      // Nxys and Mxys are filled but never assigned to an output; only the principal vectors and
      // points are emitted.
      DataTree<GH_Vector>
        Nxs = new DataTree<GH_Vector>(),
        Nys = new DataTree<GH_Vector>(),
        Nxys = new DataTree<GH_Vector>(),
        Mxs = new DataTree<GH_Vector>(),
        Mys = new DataTree<GH_Vector>(),
        Mxys = new DataTree<GH_Vector>();

      List<string> elem_ids = Utilities.FromGH.Values(gh_elem_ids);

      List<Point3d> points = new List<Point3d>();
      List<Vector3d> N1s = new List<Vector3d>(), N2s = new List<Vector3d>(), M1s = new List<Vector3d>(),
        M2s = new List<Vector3d>(),
        NXYs = new List<Vector3d>(), MXYs = new List<Vector3d>();
      // Branches are built under the target path of output index 0, with one extra element per
      // shell that succeeded, e.g. {0;0}, {0;1}.
      GH_Path tpath= DA.ParameterTargetPath(/*"Points"*/0);
      int i = 0;
      // Each identifier is solved separately, so one failing shell only drops its own branch and
      // the others are still produced.
      foreach (string elem_id in elem_ids)
      {
        try

        {
          // The out lists are replaced on every call, so each iteration reads only the current
          // shell's results.
          Component_PrincipalForcesDirs.solve(model_orig, elem_id, model_orig.superimpFacsStates, out points,
            out N1s, out N2s, out M1s, out M2s, out NXYs, out MXYs);
        }
        catch (Exception ex)
        {
          string msg = "Model of iteration #" + DA.Iteration + ": " + ex.Message;
          AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msg);
          // i is not incremented for a failed shell, so branch indices count successful shells
          // only and can differ from the position in ElemIds.
          continue;
        }
        var p = tpath.AppendElement(i);
        // All result lists are indexed by the point index j, so solve must return lists of equal
        // length with the points.
        for (int j = 0; j < points.Count; j++)
        {
          pointTree.Add(new GH_Point(points[j]), p);
          Nxs.Add(new GH_Vector(N1s[j]), p);
          Nys.Add(new GH_Vector(N2s[j]), p);
          Nxys.Add(new GH_Vector(NXYs[j]), p);
          Mxs.Add(new GH_Vector(M1s[j]), p);
          Mys.Add(new GH_Vector(M2s[j]), p);
          Mxys.Add(new GH_Vector(MXYs[j]), p);
        }
        i++;
      }

      // The input model is passed through unchanged, wrapped in a new goo object.
      DA.SetData(/*"Analyzed model"*/0, new GH_Model(model_orig));

      DA.SetDataTree(/*"Points"*/1, pointTree);
      DA.SetDataTree(/*"First principal normal force"*/2, Nxs);
      DA.SetDataTree(/*"Second principal normal force"*/3, Nys);
      DA.SetDataTree(/*"First principal moment"*/4, Mxs);
      DA.SetDataTree(/*"Second principal moment"*/5, Mys);
    }
    /// <summary>
    /// Provides an Icon for every component that will be visible in the User Interface.
    /// Icons need to be 24x24 pixels.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Quadaria.Properties.Resources.QuadariaIcon_ShellVecResults_Force;
      }
    }
    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{D3FBAD48-2627-4EB6-9DD7-367393B07C7F}"); }
    }
    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }
  }
}
