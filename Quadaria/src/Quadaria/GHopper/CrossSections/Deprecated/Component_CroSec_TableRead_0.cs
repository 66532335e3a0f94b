/*
 * Grasshopper component that loads cross sections from a table file and outputs them together with
 * the read report. SolveInstance takes the path from input 0, falling back to the PathUtil default
 * file when it is empty. It reads that file into a CroSecTable and wraps each CroSec_Beam as a
 * GH_CrossSection. A context menu entry opens a file dialog; the chosen file becomes the input's
 * persistent data and triggers a new solution. The last chosen path is kept in _tablePath, saved
 * with the document by Write and restored by Read.
 */
using System;
using System.Windows.Forms;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;

using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.CrossSections;
using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
  public class Component_CroSec_TableRead_0 : GH_Component
  {
    /// <summary>
    /// Last path picked in the file dialog and the starting directory of the next dialog; persisted
    /// under the key "TablePath".
    /// </summary>
    string _tablePath = string.Empty;

    public Component_CroSec_TableRead_0()
      : base(
          Properties.Resources._ReadCrossSectionTableFromFile_Quadaria3D_,
          Properties.Resources._ReadCSTable,
          Properties.Resources._ReadsCrossSectionDataFromACsv_minus_File,
          CategoryName.name(),
          SubCategoryName.crosec())
    {
      // Hides the component's preview on the canvas.
      this.Hidden = true;
    }

    public override Guid ComponentGuid { get { return new Guid("{1250DB85-C1BA-466E-98B4-03E1C57C3FE8}"); } }
    public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
    protected override System.Drawing.Bitmap Icon { 
      get { return Properties.Resources.CrossSectionTableFromFile; } 
    }

    public override bool Read(GH_IO.Serialization.GH_IReader reader)
    {
      // A document without the "TablePath" key leaves _tablePath unchanged.
      if (reader.ItemExists("TablePath") == true)
      {
        _tablePath = reader.GetString("TablePath");
      }
      
      return base.Read(reader);
    }

    public override bool Write(GH_IO.Serialization.GH_IWriter writer)
    {
      // Base data is written first, and the base result is returned whatever happens to the added
      // string.
      bool res = base.Write(writer);
      writer.SetString("TablePath", _tablePath);
      return res;
    }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      // The stored path is cleared at registration, so the input's default is always an empty
      // string; a saved path comes back only through Read.
      _tablePath = string.Empty;

      pManager.AddTextParameter(
        Properties.Resources._FilePathOfCrossSectionTable,
        Properties.Resources._Path,
        Properties.Resources._FilePathToTheLocationOfTheCrossSectionTable,
        GH_ParamAccess.item,
        _tablePath);

      // Optional, so an unconnected input keeps the empty string that SolveInstance replaces with
      // the default file.
      Params.Input[0].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(
        new Param_CrossSection(),
        Properties.Resources._Cross_minus_Section,
        Properties.Resources._CroSec,
        Properties.Resources._Cross_minus_SectionsReadFromCrossSectionTable);

      pManager.Register_StringParam(
        Properties.Resources._Info,
        Properties.Resources._Info,
        Properties.Resources._InformationRegardingTheVerificationOfTheCross_minus_SectionTableTableRowsWithANon_minus_EmptyEntryIn);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      GH_String ghSTblFlPth = new GH_String(string.Empty);
      DA.GetData(0, ref ghSTblFlPth);

      // An empty path, whether unset or given explicitly, switches to the default file from
      // PathUtil.
      if (ghSTblFlPth.Value == String.Empty)
      {
        ghSTblFlPth = new GH_String(
          PathUtil.CrossSectionValuesFile_prior_to_250912());
      }

      // Read the cross-section table file.
      string readMsg;
      CroSecTable csct = new CroSecTable();
      // Any exception from reading produces a warning and an early return, so neither output is
      // set in that run.
      try
      {
        readMsg = csct.read(ghSTblFlPth.Value);
      }
      catch (Exception e)
      {
        AddRuntimeMessage(
          GH_RuntimeMessageLevel.Warning, e.Message);
        return;
      }

      // Convert the cros table into a GH_Crosec list.
      DataTree<GH_CrossSection> crsTr = new DataTree<GH_CrossSection>();

      // One entry per cross section in table order, each added without an explicit branch path.
      foreach (CroSec_Beam csb in csct.crosecs)
        crsTr.Add(new GH_CrossSection(csb));

      // Pass the results onn to GH.
      DA.SetDataTree(0, crsTr);
      // readMsg is the report returned by CroSecTable.read, passed out unchanged as Info.
      DA.SetData(1, new GH_String(readMsg));
    }

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown iMenu)
    {
      Menu_AppendItem(iMenu, "Select file path to cross section definitions",
        selectFilePath_Click, Properties.Resources.ModifyBeam, true, false);
    }

    void selectFilePath_Click(Object sender, EventArgs e)
    {
      // Popup interactive file chooser window.
      var dialog = new OpenFileDialog
      {
        Filter =
          "bin files (*.bin)|*.bin|dat files (*.dat)|*.dat|csv files (*.csv)|*.csv|All files (*.*)|*.*",
        InitialDirectory = _tablePath,
        Title = "Select a csv file with definitions of cross section properties"
      };

      // [User clicked "Open file"]
      if (dialog.ShowDialog() == DialogResult.OK)
      {
        // Add the path to input data.
        _tablePath = dialog.FileName;
        // A single branch {0} holds the one path item.
        GH_Path path = new GH_Path(0);
        // The chosen file replaces the input's persistent data, and expiring the solution makes
        // the component read it at once.
        var pathParam = (GH_PersistentParam<GH_String>)Params.Input[0];
        pathParam.PersistentData.Clear();
        pathParam.PersistentData.Append(new GH_String(dialog.FileName), path);

        ExpirePreview(true);
        ExpireSolution(true);
      }
    }
  }
}
