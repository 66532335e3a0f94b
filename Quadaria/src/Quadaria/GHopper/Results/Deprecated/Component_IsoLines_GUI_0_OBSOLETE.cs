/*
 * Draws iso-lines of one scalar shell result (first or second principal stress, utilization or
 * displacement) through source lines or points, together with their values. A menu handler stores
 * the chosen property in four flags and re-solves. SolveInstance maps the first set flag to a
 * SurfaceResultTag, converts the sources into Line3 contours and passes everything to
 * IsoLines.Solve. The nested results are flattened into trees with one branch per contour and
 * polyline, and the values are converted to kN/cm², m or unitless according to the property. Each
 * solve also posts an error that points to a newer component, yet still produces output.
 */
using System;
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using Eto.Forms;

using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Properties;
using Quadaria.Results;
using Quadaria.Utilities;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.Models;
using System.Threading;
using Rhino.Geometry;
using static Quadaria.Results.IsoLines;

namespace Quadaria.GHopper.Results.Deprecated
{
  public class Component_IsoLines_GUI_0_OBSOLETE : GH_ExtendableComponent
  {
    /// <summary>
    /// Selection flags mirroring the radio-button group; _disp starts true, so displacement is
    /// plotted until the menu changes it.
    /// </summary>
    private bool _sig1 = false;
    private bool _sig2 = false;
    private bool _util = false;
    private bool _disp = true;

    /// <summary>
    /// Segment length default in display length units; SolveInstance converts it with m_m.toBase.
    /// </summary>
    private static readonly int default_layer_pos = 0;
    private static readonly double default_seg_len = 0;
    private static readonly bool default_smooth = false;

    public
    Component_IsoLines_GUI_0_OBSOLETE() :
      base("Iso-lines on shells (Quadaria3D)",
           "IsoLines",
           "Returns iso-lines of scalar values (e.g. principal stress, " +
           "displacement, utilization) on the shells of the model.",
           CategoryName.name(),
           SubCategoryName.results()) { }
    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    { get { return new Guid("{0049C62B-BD8F-492B-AECF-F601E4AF0FDD}"); } }
    public override GH_Exposure Exposure
    { get { return GH_Exposure.hidden; } }
    /// <summary>
    /// Provides an Icon for every component that will be visible in the User Interface.
    /// Icons need to be 24x24 pixels.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    { get { return Resources.ShellIsoLines; } }
    protected override void
    RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      // Used only for its unit label, so the segment-length name and description show the current
      // length unit.
      UnitConversion m_m = UnitsConversionFactory.Conv().m();

      pManager.AddParameter(new Param_Model(),
                            "Analyzed model", "Model",
                            "Model with calculated displacements",
                            GH_ParamAccess.item);
      pManager.AddNumberParameter("Layer", "Layer",
                                  "Layer for which stresses/strains shall be calculated. " +
                                  "-1 designates the lower, +1 the upper side of the shell.",
      GH_ParamAccess.item, default_layer_pos);
      Params.Input[1].Optional = true;
      // Generic because sources may be lines or points; SolveInstance tries a line conversion
      // first.
      pManager.AddGenericParameter("List of sources of force flow lines (Lines|Points)",
                             "Sources",
                             "List of lines that intersect the shell or points close to it " +
                             "that define the source of a force flow line.",
                             GH_ParamAccess.list);
      pManager.AddNumberParameter("Segment Length " + m_m.unitB,
                           "Seg-L",
                           "Approximate length of the segments " +
                           "of the iso-lines " + m_m.unitB + ".",
                           GH_ParamAccess.item, default_seg_len);
      pManager.AddBooleanParameter("Smoothing",
                                  "Smooth",
                                  "If 'true' force flow lines output are splines otherwise lists of straight lines.",
                                  GH_ParamAccess.item, default_smooth);
    }
    protected override void
    RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Model(),
        "Analyzed model", "Model",
        "Model with calculated displacements");
      pManager.Register_CurveParam("L", "Lines",
        "Iso-lines: There are two halves per line " +
        "which meet at the intersection point.");
      pManager.Register_DoubleParam("V",
        "Value",
        "Value of the selected property at the corresponding iso-line. There " +
        "are two values per iso-line in order to match the structure of the " +
        "iso-line output.");
    }

    protected override void
    OnComponentLoaded()
    {
      // Only calls the base; SolveInstance calls it explicitly at the start of every solve.
      base.OnComponentLoaded();
    }

    protected override void
    Setup(GH_ExtendableComponentAttributes attr) { }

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
      // Posted before any work, so the component shows an error state even when the solve
      // succeeds.
      AddRuntimeMessage
        (GH_RuntimeMessageLevel.Error,
        "For this component a newer version is available. " +
        "Please use that. " +
        "Outdated Quadaria-components may show strange behavior.");
      UnitsConversionFactory ufactory = UnitsConversionFactory.Conv();
      UnitConversion m_m = ufactory.m();
      UnitConversion m_cm2_kN = ufactory.kN_cm2();
      UnitConversion m_un = ufactory.unit();

      OnComponentLoaded();

      GH_Model ghmodel = null;
      DA.GetData<GH_Model>(0, ref ghmodel);
      if (ghmodel == null) return;

      List<IGH_Goo> lnpln = new List<IGH_Goo>();
      // Sources are required; without them nothing is output.
      if (!DA.GetDataList(2, lnpln)) { return; }

      // convert shell to mesh
      List<Line3> contours = new List<Line3>();
      // Stays empty here and is passed to Solve as is.
      List<double> isoValues = new List<double>();
      VicinityMesh vicMesh = new VicinityMesh(ghmodel.Value);
      foreach (IGH_Goo goo in lnpln)
      {
        Point3 p = new Point3();
        Line3 ln = new Line3();
        if (GHUtils.convert(goo, ref ln))
        {
          contours.Add(ln);
        }
        else if (GHUtils.convert(goo, ref p))
        {
          // A point with no intersection line is dropped without a message.
          if (vicMesh.IntersectionLine(p, out ln))
          {
            contours.Add(ln);
          }
        }
        else
        {
          // One unconvertible item aborts the solve and discards the contours collected so far.
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
            "Value " + DA.Iteration.ToString() +
            ": Input plug Source: could not convert value to point or line.");
          return;
        }
      }

      // approximate length of segments
      double seg_len = default_seg_len;
      DA.GetData(3, ref seg_len);
      seg_len = m_m.toBase(seg_len);

      // display as spline or line segments
      GH_Boolean displaySpline_gh = new GH_Boolean(default_smooth);
      // Created with the default, so a valid value exists when nothing is connected.
      DA.GetData(4, ref displaySpline_gh);
      bool displaySpline = displaySpline_gh.Value;

      // layer position: +1 upper side, -1 lower side
      double layerPos = default_layer_pos;
      DA.GetData(1, ref layerPos);

      // retrieve property for iso-contours
      List<feb.SurfaceResultTag> iso_property = new List<feb.SurfaceResultTag>();
      // The else-if chain picks only the first set flag in the order sig1, sig2, util, disp; with
      // sig2 and disp both true, only sig2 is used.
      if (_sig1) { iso_property.Add(feb.SurfaceResultTag.sig1); }
      else if (_sig2) { iso_property.Add(feb.SurfaceResultTag.sig2); }
      else if (_util) { iso_property.Add(feb.SurfaceResultTag.util); }
      else if (_disp) { iso_property.Add(feb.SurfaceResultTag.disp); }

      List<List<List<List<PolyLine3>>>> isos;
      List<List<List<double>>> vals;
      try
      {
        // The progress callback ignores updates and a new CancellationToken can never be
        // cancelled, so Solve runs to the end; the load case comes from the model's 2D state
        // selector.
        Solve(ghmodel.Value,
          layerPos, iso_property, contours, isoValues, seg_len, displaySpline, ghmodel.Value.dp.StateSelectorSet.StateElement2DSelector.LoadCase,
          (double progress) => { }, new CancellationToken(),
          out isos,
          out vals);
      }
      catch (Exception ex)
      {
        // The iteration number is prefixed so the failing model can be found; no output is set.
        string msg = "Model of iteration #" + DA.Iteration.ToString() + ": "
                  + ex.Message;
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
        return;
      }

      //
      // retrieve properties for iso-contour lines
      //
      DataTree<GH_Curve> iso_lines = new DataTree<GH_Curve>();
      DataTree<double> iso_properties = new DataTree<double>();
      GH_Path p0 = DA.ParameterTargetPath(0);

      // Index 0 is the single chosen property; isos is indexed property/contour/polyline/line and
      // vals property/contour/polyline.
      int i = 0;
      UnitConversion m_toUnit = m_un;
      feb.SurfaceResultTag r = iso_property[i];
      // Stresses are reported in kN/cm², displacement in m, and utilization without units.
      if (r == feb.SurfaceResultTag.sig1 || r == feb.SurfaceResultTag.sig2)
      {
        m_toUnit = m_cm2_kN;
      }
      else if (r == feb.SurfaceResultTag.disp)
      {
        m_toUnit = m_m;
      }

      for (int ic = 0; ic < isos[i].Count; ic++)
      {     // contour lines [ic]
            // create a path for iso-lines and values
        GH_Path p_isoline = p0.AppendElement(ic);

        // iso-lines
        for (int ipp = 0; ipp < isos[i][ic].Count; ipp++)
        {    // polyline[ipp]
          // Branch p0/{ic}/{ipp}, e.g. p0 {0}, contour 1 and polyline 0 give {0;1;0}; the branch
          // holds that polyline's curves and one value.
          GH_Path p_polyline = p_isoline.AppendElement(ipp);
          for (int iln = 0; iln < isos[i][ic][ipp].Count; iln++)
          { // line[iln]
            // Each PolyLine3 becomes one curve through ToRhino.Convert.
            iso_lines.Add(new GH_Curve(Geometry.ToRhino.Convert(isos[i][ic][ipp][iln])),
              p_polyline);
          } // end lines

          // iso-line values
          iso_properties.Add(m_toUnit.toUnit(vals[i][ic][ipp]), p_polyline);
        }          // end polylines
      }           // end iso-lines

      // output data
      DA.SetData(0, new GH_Model(ghmodel.Value));
      DA.SetDataTree(1, iso_lines);
      DA.SetDataTree(2, iso_properties);
    }

    /// <summary>
    /// This event handler handles all the value changed events coming from
    /// the switches widget controls.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void
    _propertyPlotGrp__valueChanged(object sender, EventArgs e)
    {
      // Pattern positions 0 to 3 map to sig1, sig2, util and disp; ExpireSolution(true) then
      // reruns the solve with the new flags.
      var pattern = ((MenuRadioButtonGroup)sender).GetPattern();
      _sig1 = pattern[0];
      _sig2 = pattern[1];
      _util = pattern[2];
      _disp = pattern[3];
      ExpireSolution(true);
    }
  }
}
