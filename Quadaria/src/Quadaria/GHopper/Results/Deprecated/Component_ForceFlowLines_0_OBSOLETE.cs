/*
 * Draws force flow lines on the shells of an analyzed model as chains of straight Grasshopper
 * lines. SolveInstance turns each source into a Line3, using lines directly and replacing points
 * with the intersection line found by a VicinityMesh. It then reads direction, segment length,
 * angle tolerances and layer, and stops unless the model's FE results hold displacements. Next it
 * assembles a ShellMesh from all triangle meshes and feeds a TriStream the displaced nodal
 * positions and, only when a load case is selected, the nodal flow directions. One trace is run
 * per source, and every traced path is cut into consecutive point pairs that go into the tree
 * under source and path indices.
 */
using System;
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Results;
using Quadaria.Utilities;
using static Quadaria.GHopper.Utilities.GHUtils;
using Rhino.Geometry;
using feb;

namespace Quadaria.GHopper.Results.Deprecated
{
  public class Component_ForceFlowLines_0_OBSOLETE : GH_Component
  {
    /// <summary>
    /// Defaults for the optional inputs 1, 4, 5 and 6; the two angles are in degrees here and
    /// become radians in SolveInstance.
    /// </summary>
    private static readonly int default_layer_pos = 0;
    private static readonly double default_max_sec_len = 0.5;
    private static readonly double default_dAtol = 5;
    private static readonly double default_theta = 0;
    public
    Component_ForceFlowLines_0_OBSOLETE() :
      base("Force Flow Lines on Shells (Quadaria3D)", "ShellForceFlow",
           "Returns force flow line in shell in the global direction provided " +
           "at intersection point of given line with shell.",
           CategoryName.name(),
           SubCategoryName.results()) { }
    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    { get { return new Guid("{5BC5B4D7-32D7-420F-BACF-5E3A2C61AB75}"); } }
    /// <summary>
    /// Hidden exposure keeps the component off the ribbon, while existing definitions still find it
    /// through ComponentGuid.
    /// </summary>
    public override GH_Exposure Exposure
    { get { return GH_Exposure.hidden; } }
    /// <summary>
    /// Provides an Icon for every component that will be visible in the User Interface.
    /// Icons need to be 24x24 pixels.
    /// </summary>
    protected override System.Drawing.Bitmap
    Internal_Icon_24x24
    { get { return Resources.ShellForceFlowLines; } }
    protected override void
    RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(),
                            "Analyzed model", "Model",
                            "Model with calculated displacements",
                            GH_ParamAccess.item);
      // Registered as a plain number, so any double reaches nodalFlowDirResult, not just -1 or +1.
      pManager.AddNumberParameter("Layer", "Layer",
                                  "Layer for which stresses/strains shall be " +
                                  "calculated. " +
                                  "-1 designates the lower, " +
                                  "+1 the upper side of the shell.",
                                  GH_ParamAccess.item,
                                  default_layer_pos);
      Params.Input[1].Optional = true;
      pManager.AddVectorParameter("Global Force Direction",
                                  "ForceDir",
                                  "Global direction of force for which flow lines " +
                                  "shall be generated. " +
                                  "Gets projected to elements in case of curved shell geometry " +
                                  "and then renders approximate results.",
                                  GH_ParamAccess.item);
      // Generic because sources may be lines or points; SolveInstance tells them apart by trying a
      // line conversion first.
      pManager.AddGenericParameter("List of sources of force flow lines (Lines|Points)",
                                   "Sources",
                                   "List of lines that intersect the shell " +
                                   "or points close to it " +
                                   "that define the source of a force flow line.",
                                   GH_ParamAccess.list);
      pManager.AddNumberParameter("Segment Length",
                                  "Seg-L",
                                  "Approximate length of the segments " +
                                  "of the stream lines [m].",
                                  GH_ParamAccess.item,
                                  default_max_sec_len);
      Params.Input[4].Optional = true;
      pManager.AddNumberParameter("dA",
                                  "dA",
                                  "Approximate maximum angle between the segments " +
                                  "of the stream lines [°].",
                                  GH_ParamAccess.item,
                                  default_dAtol);
      Params.Input[5].Optional = true;
      pManager.AddNumberParameter("Theta",
                                  "Theta",
                                  "Angular deviation of displayed lines " +
                                  "from flow lines [°].",
                                  GH_ParamAccess.item,
                                  default_theta);
      Params.Input[6].Optional = true;
    }
    protected override void
    RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Model(),
        "Analyzed model", "Model",
        "Model with calculated displacements");
      pManager.Register_LineParam("Line",
        "Line",
        "flow line.");
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">
    /// The DA object can be used to retrieve data from input parameters and
    /// to store data in output parameters.
    /// </param>
    protected override void
    SolveInstance(IGH_DataAccess DA)
    {
      GH_Model ghmodel = null;
      DA.GetData<GH_Model>(0, ref ghmodel);
      if (ghmodel == null) return;

      List<IGH_Goo> lnpln = new List<IGH_Goo>();
      // Sources are required; with nothing connected GetDataList fails and the solve ends with no
      // output.
      if (!DA.GetDataList(3, lnpln)) { return; }

      // convert shell to mesh
      List<Line3> contours = new List<Line3>();
      // Built once per solve and reused for every point source.
      VicinityMesh vicMesh = new VicinityMesh(ghmodel.Value);
      foreach (IGH_Goo goo in lnpln)
      {
        Point3 p = new Point3();
        Line3 ln = new Line3();
        // Line is tried before point, so an item that converts to both is taken as a line.
        if (convert(goo, ref ln))
        {
          contours.Add(ln);
        }
        else if (convert(goo, ref p))
        {
          // A point with no intersection line is dropped without a message, so there can be fewer
          // source branches than inputs.
          if (vicMesh.IntersectionLine(p, out ln))
          {
            contours.Add(ln);
          }
        }
        else
        {
          // One item that is neither point nor line aborts the whole solve, discarding the
          // contours collected so far.
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
            "Value " + DA.Iteration.ToString() +
            ": Input plug Source: could not convert value " +
            "to point or line.");
          return;
        }
      }

      // global direction of force that shall be followed
      GH_Vector girection_gh = null;
      DA.GetData(2, ref girection_gh);
      if (girection_gh == null) { return; }

      // approximate max  segment length [m]
      double max_sec_len = default_max_sec_len;
      // When nothing is connected GetData leaves the local untouched, so the default assigned just
      // above stays in effect.
      DA.GetData(4, ref max_sec_len);
      // max cusp angle between segments of flow lines [rad]
      // cusp angle == angle to be preserved
      double dAtol = default_dAtol;
      DA.GetData(5, ref dAtol);
      // With the default of 5°, dAtol becomes about 0.0873 rad.
      dAtol = Utils.ToRad(dAtol);
      // tolerance angle between flow direction and displayed line
      double theta = default_theta;
      DA.GetData(6, ref theta);
      theta = Utils.ToRad(theta);

      // The same ini value serves as line count both for the TriStream constructor and for each
      // trace.
      int count = IniConfigData.IniConfig.MaxMeshLinesPerElement;

      // layer position: +1 upper side, -1 lower side
      double layerPos = default_layer_pos;
      DA.GetData(1, ref layerPos);

      DataTree<GH_Line> results = new DataTree<GH_Line>();
      var esPth0 = DA.ParameterTargetPath(0);

      var model = ghmodel.Value;

      // A missing FE model and missing displacements give the same message; nothing is meshed in
      // either case.
      if (model.febmodel == null || !model.febmodel.displacementsReady())
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
          String.Format("There are no calculated results " +
          "available for model {0}. " +
          "Did you forget to calculate the model?", DA.Iteration));
        return;
      }

      // The using block disposes the ShellMesh once tracing and output collection are done.
      using (var tsMesh = new ShellMesh())
      {
        for (int i = 0; i < model.febmodel.numberOfTriMeshes(); i++)
          tsMesh.add(model.febmodel.triMesh(i));
        // Must follow all add calls and precede mesh() and the nodal result queries.
        tsMesh.finalizeConstruction();

        // global force direction, x-,y,z- components
        Vector3d fcDir = girection_gh.Value;
        feb.Vec3d globalDirection = new feb.Vec3d(fcDir[0], fcDir[1], fcDir[2]);
        VectVec3d nodDispl;
        // With a selected load case, positions use that case and the display's DisplacementScale;
        // otherwise case 0 with scale 0 is requested.
        if (model.dp.StateSelectorSet.StateElement2DSelector.febLoadCaseIndex != null)
        {
          nodDispl = tsMesh.nodalVectorResult(model.febmodel, SurfaceResultTag.displaced_position,
            model.dp.StateSelectorSet.StateElement2DSelector.febLoadCaseIndex.Value, model.dp.basic.DisplacementScale);
        }
        else
        {
          nodDispl = tsMesh.nodalVectorResult(model.febmodel,
                    SurfaceResultTag.displaced_position, 0, 0);
        }
        // dAtol is handed to the stream as the cusp angle that limits the angle between segments.
        TriStream ts = new TriStream(tsMesh.mesh(), nodDispl, count, 1e-8, dAtol);
        // Flow directions are added only with a selected load case; otherwise the stream traces
        // without nodal vectors from this component.
        if (model.dp.StateSelectorSet.StateElement2DSelector.febLoadCaseIndex != null)
        {
          VectVec3d nodAngles = tsMesh.nodalFlowDirResult(model.febmodel, globalDirection,
          layerPos, model.dp.StateSelectorSet.StateElement2DSelector.febLoadCaseIndex.Value, 1, theta);
          ts.addNodalVecs(nodAngles);
        }
        int lnpln_id = 0;

        // create source lines
        foreach (Line3 cnt in contours)
        {
          // One branch per source below the target path, e.g. target {0}, second source gives
          // {0;1} and its third flow path {0;1;2}.
          GH_Path plth = esPth0.AppendElement(lnpln_id++);
          Vec3d p1 = cnt.PointAtStart.vec3d;
          Vec3d p2 = cnt.PointAtEnd.vec3d;

          bool displayComponentCurves = false;

          ts.traceNodalDirections(0, p1, p2, max_sec_len, count, displayComponentCurves);


          for (int i = 0; i < ts.numberOfFlowPaths(); i++)
          {
            GH_Path plth_1 = plth.AppendElement(i);
            VectFlowPathPos vecflpath = ts.flowpath(i);

            // A path of 4 positions gives 3 lines; a path with fewer than two positions adds
            // nothing, so its branch does not appear.
            for (int k = 0; k < vecflpath.Count - 1; k++)
            {
              // Displaced positions are used, so the lines lie on the deformed shell.
              Vec3d p_1 = vecflpath[k].pos_disp;
              Vec3d p_2 = vecflpath[k + 1].pos_disp;

              Rhino.Geometry.Point3d hp1 = new Rhino.Geometry.Point3d(p_1.x(), p_1.y(), p_1.z());
              Rhino.Geometry.Point3d hp2 = new Rhino.Geometry.Point3d(p_2.x(), p_2.y(), p_2.z());
              Rhino.Geometry.Line ln = new Rhino.Geometry.Line(hp1, hp2);

              results.Add(new GH_Line(ln), plth_1);
            }
          }
        }
        // Keeps tsMesh reachable until here, after every trace that uses its mesh has finished.
        GC.KeepAlive(tsMesh);
      }

      // insert results into the data tree
      DA.SetData(0, new GH_Model(model));
      DA.SetDataTree(1, results);
    }
  }
}
