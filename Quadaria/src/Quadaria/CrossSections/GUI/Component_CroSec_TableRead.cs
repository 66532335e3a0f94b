/*
 * Reads a cross section table from a CSV file through CroSecTable.read. It outputs every parsed
 * cross section together with the verification text returned by the read. The file path comes from
 * the single optional text input, and an empty value falls back to a default path under the plugin
 * folder. A context-menu item opens a file dialog, writes the chosen file into that input and
 * expires the solution, so both ways of choosing a file go through the same SolveInstance path.
 */
using System;
using System.Windows.Forms;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace Quadaria.CrossSections.GUI
{
  public class Component_CroSec_TableRead: GH_Component
  {
    /// <summary>
    /// Used as the default of the path input and as the dialog's starting directory. Within this
    /// class it is only ever set to an empty string.
    /// </summary>
    private string table_path = "";
    /// <summary>
    /// This relative path is appended to GrassshopperPluginPath() without adding a separator, so
    /// that result has to end with one.
    /// </summary>
    private static string default_table_path = @"Quadaria\CrossSectionValues.csv";
    public Component_CroSec_TableRead()
      : base("Read Cross Section Table from File (quadaria)", "ReadCSTable", "Reads cross section data from a csv-file.",
      "Quadaria", "Cross Section")
    {
      this.Hidden = true;
    }
    
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      table_path = "";
      pManager.AddTextParameter("File path of cross section table", "Path",
        "File path to the location of the cross section table.",
        GH_ParamAccess.item, table_path);
      Params.Input[0].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_CrossSection(),
        "Cross section", "CroSec", "Cross sections read from cross section table.");
      pManager.Register_StringParam("Info", "Info", "Information regarding the verification of the cross section table. Table rows with a non-empty entry in column one get verified against calculated cross section properties. A message is generated if deviation is more than 10% with respect to the calculated value. Positive values mean that the calculated value is larger than that of the table.");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      GH_String path = new GH_String("");
      // The return value is ignored: when the input yields nothing, path stays "" and the default
      // table is used.
      DA.GetData(0, ref path);
      if (path.Value == "")
      {
        path = new GH_String(Quadaria.Utilities.Utils.GrassshopperPluginPath()+default_table_path);
      }

      string info;
      CroSecTable cst = new CroSecTable();
      // Any exception from reading becomes an error message, and the method returns with no
      // outputs set.
      try
      {
        info = cst.read(path.Value);
      }
      catch (Exception ex)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
        return;
      }

      // Items are added without a path, so all cross sections share one branch in the order
      // cst.crosecs holds them.
      DataTree<GH_CrossSection> crosecs = new DataTree<GH_CrossSection>();
      foreach (var cs in cst.crosecs)
      {
        crosecs.Add(new GH_CrossSection( cs));
      }
      DA.SetDataTree(0, crosecs);
      DA.SetData(1, new GH_String(info));
    }
    public override Guid ComponentGuid => new Guid("{1250DB85-C1BA-466E-98B4-03E1C57C3FE8}");
    public override GH_Exposure Exposure => GH_Exposure.tertiary;

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown iMenu)
    {
      // The last two arguments make the menu item enabled and unchecked.
      Menu_AppendItem(iMenu, "Select file path to cross section definitions", selectFilePath_Click, Properties.Resources.ModifyBeam, true, false);
    }

    private void selectFilePath_Click(Object sender, EventArgs e)
    {
      OpenFileDialog ofd = new OpenFileDialog();
      ofd.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
      ofd.InitialDirectory = table_path;
      ofd.Title = "Select a csv file with definitions of cross section properties";
      if (ofd.ShowDialog() != DialogResult.OK)
        return;

      var path = new GH_Path(0);
      // Clearing first makes the chosen file replace any earlier value. The file name is placed at
      // branch {0}, index 0, where item access reads it.
      Params.Input[0].ClearData();
      Params.Input[0].AddVolatileData(path, 0, new GH_String(ofd.FileName));

      // recompute the solution
      ExpirePreview(true); // expire the preview
      // Expiring the solution reruns SolveInstance, which then reads the newly chosen path.
      ExpireSolution(true); // compute solution internally

    }
    protected override System.Drawing.Bitmap Icon => Properties.Resources.CrossSectionTableFromFile;
  }
}
