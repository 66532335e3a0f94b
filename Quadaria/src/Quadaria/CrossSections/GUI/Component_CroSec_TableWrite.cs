/*
 * Turns a list of cross sections into CSV lines. The output starts with a heading row and a unit
 * row from CroSecTableRow, followed by one row per cross section. A single row object is reused:
 * writeToTableRow overwrites it, and ToString captures it immediately. Any cross section without a
 * family or name aborts the run with an error and no output, so a finished table never contains
 * unnamed rows.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace Quadaria.CrossSections.GUI
{
  public class Component_CroSec_TableWrite: GH_Component
  {
    public Component_CroSec_TableWrite()
      : base("Generate Cross Section Table (quadaria)", "GenCSTable", 
      "Converts a list of cross sections into a string\nwhich can be streamed as a csv-file and used as a cross section table.",
      "Quadaria", "Cross Section")
    {
      this.Hidden = true;
    }
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_CrossSection(), 
        "Cross sections", "CroSecs" , 
        "List of cross sections with properties to be written to a table.", 
        GH_ParamAccess.list);
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.Register_StringParam("Table", "Table",
        "Cross section properties in the format needed for cross section tables.");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      List<GH_CrossSection> crosecs = new List<GH_CrossSection>();
      // An unconnected or empty input ends the run with no output.
      if (!DA.GetDataList(0, crosecs))
        return;

      List<GH_String> ts = new List<GH_String>();

      // generate column headings for csv
      CroSecTableRow crstr = new CroSecTableRow();
      // The heading and unit rows come from the same object that is later refilled for each data
      // row.
      ts.Add(new GH_String(crstr.captionHeadings()));
      ts.Add(new GH_String(crstr.captionUnits()));

      // write out table rows
      for (int ic = 0; ic < crosecs.Count; ic++)
      {
        CroSec crosec = crosecs[ic].Value;
        // ic is zero-based, so the third cross section in the list is reported as number 2.
        if (crosec.family == "")
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Cross section number " + ic + " has no family name.");
          return;
        }

        if (crosec.name == "")
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Cross section number " + ic + " has no name.");
          return;
        }

        crosec.writeToTableRow(crstr);
        ts.Add(new GH_String( crstr.ToString()) );
      }

      // The list is set only after every cross section has been checked and written.
      DA.SetDataList(0, ts);
    }
    public override Guid ComponentGuid => new Guid("{77A208AE-855D-41FE-946B-7B0F2F070AD0}");

    public override GH_Exposure Exposure => GH_Exposure.tertiary;

    protected override System.Drawing.Bitmap Icon => Properties.Resources.QuadariaIcon_CrossSectionSelector;
  }
}
