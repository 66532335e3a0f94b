/*
 * Outputs a list of materials read from a CSV table. The path comes from input 0, or from a path
 * stored in the component and saved with the document when the input gives an empty string. When
 * both are empty, the materials come from a cached default table. A context-menu item opens a file
 * dialog, stores the chosen file, writes it into input 0 and recomputes. Two singleton classes
 * each read a standard material file once on first access under a lock and keep the list until
 * ClearSingleton drops it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Rhino.Geometry;

using Quadaria.GHopper.Utilities;
using Quadaria.Materials;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Materials {
  public class Component_Material_TableRead : GH_Component { 
    public Component_Material_TableRead()
      : base(Properties.Resources._ReadMaterialTableFromFile_Quadaria3D_, Properties.Resources._ReadMatTable,
      Properties.Resources._ReadsAListOfMaterialsFromATableGivenInCsv_minus_Format, CategoryName.name(), SubCategoryName.material()) {
      Hidden = true;
    }
    public override Guid ComponentGuid => new Guid("C00510E4-0563-4657-9C61-34768A9C4E40");

    public override GH_Exposure Exposure => GH_Exposure.secondary;

    protected override System.Drawing.Bitmap Icon => Properties.Resources.MaterialTableFromFile;

    /// <summary>
    /// Set by the file dialog, written under "TablePath" by Write and restored by Read when that
    /// item exists.
    /// </summary>
    private string _tablePath = String.Empty;

    public override bool Read(GH_IReader reader) {
      if (reader.ItemExists("TablePath")) {
        _tablePath = reader.GetString("TablePath");
      }
      return base.Read(reader);
    }
    public override bool Write(GH_IWriter writer) {
      bool baseRes = base.Write(writer);
      writer.SetString("TablePath", _tablePath);
      return baseRes;
    }

    protected override void RegisterInputParams
      (GH_Component.GH_InputParamManager pManager) {
      // The stored path is reset before it is used as the input's default, so the registered
      // default is always an empty string.
      _tablePath = String.Empty;
      pManager.AddTextParameter(Properties.Resources._FilePathOfCrossSectionTable,
        Properties.Resources._Path, Properties.Resources._FilePathToTheLocationOfTheCrossSectionTable,
       GH_ParamAccess.item, _tablePath);
      Params.Input[0].Optional = true;
    }

    protected override void RegisterOutputParams
      (GH_Component.GH_OutputParamManager pManager) {
      pManager.RegisterParam(new Param_FemMaterial(), Properties.Resources._Material,
        Properties.Resources._Mat, Properties.Resources._MaterialProperties);
    }

    protected override void SolveInstance(IGH_DataAccess DA) {

      List<GH_FemMaterial> gh_materials;
      GH_String tp = new GH_String(_tablePath);
      // If the input has no data, tp keeps the stored path. If the input gives an empty string,
      // the stored path is used instead.
      DA.GetData(0, ref tp);
      if (tp.Value == String.Empty) {
        tp = new GH_String(_tablePath);
      }
      if (tp.Value == String.Empty) {
        // The first access reads the default file. Later solves reuse the same cached list.
        gh_materials = Default_Material_Table_220.Instance.gh_materials;
      }
      else {
        // Any exception from reading or converting the table becomes an error message, and output
        // 0 is left unset.
        try {
          var materials = FemMaterial_TableReader.readMaterialTable(tp.Value);
          gh_materials = ToGH.Values(materials);
        }
        catch (Exception e) {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
          return;
        }
      }
      DA.SetDataList(0, gh_materials);
      return;
    }

    protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown iMenu) {
      Menu_AppendItem(iMenu, "Select file path to material definitions", selectFilePath_Click, Properties.Resources.MaterialSelektor, true, false);
    }

    private void selectFilePath_Click(object sender, EventArgs e) {

      System.Windows.Forms.OpenFileDialog dia = new System.Windows.Forms.OpenFileDialog();
      dia.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
      dia.InitialDirectory = _tablePath;
      dia.Title = "Select a csv file with definitions of material properties";

      if (dia.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
        _tablePath = dia.FileName;
        Grasshopper.Kernel.Data.GH_Path p =
            new Grasshopper.Kernel.Data.GH_Path(0);

        // The chosen path is placed into input 0 at branch {0}, index 0, so the solve triggered
        // below reads it as input data.
        Params.Input[0].ClearData();
        Params.Input[0].AddVolatileData(p, 0,
          new GH_String(dia.FileName));

        ExpirePreview(true);
        ExpireSolution(true);
      }
    }
  }

  public sealed class Default_Material_Table {
    public List<GH_FemMaterial> gh_materials
      = new List<GH_FemMaterial>();

    static readonly object padlock = new object();
    static Default_Material_Table instance = null;

    Default_Material_Table() {
      // If reading throws, the exception leaves the constructor, instance stays null, and the next
      // Instance access tries again.
      foreach (var mat in FemMaterial_TableReader.readMaterialTable(PathUtil.MaterialPropertiesFile(PathUtil.BaseBy.standard)))
        gh_materials.Add(new GH_FemMaterial(mat));
      
    }

    public static Default_Material_Table Instance {
      get {
        // The lock makes the null check and creation one step, so concurrent first accesses build
        // a single table.
        lock (padlock) {
          if (instance == null) {
            instance = new Default_Material_Table();
          }
          return instance;
        }
      }
    }

    /// <summary>
    /// After this, the next Instance access re-reads the file.
    /// </summary>
    public static void ClearSingleton() {
      lock (padlock) {
        instance = null;
      }
    }
  }

  public sealed class Default_Material_Table_220 {
    public List<GH_FemMaterial> gh_materials
      = new List<GH_FemMaterial>();

    static readonly object padlock = new object();
    static Default_Material_Table_220 instance = null;

    Default_Material_Table_220() {
      // Same pattern as above but reads the file selected by the "2_2_0" key. This is the table
      // SolveInstance falls back to when no path is given.
      foreach (var mat_series in FemMaterial_TableReader.readMaterialTable(PathUtil.MaterialPropertiesFile("2_2_0")))
        gh_materials.Add(new GH_FemMaterial(mat_series));
    }

    public static Default_Material_Table_220 Instance {
      get {
        lock (padlock) {
          if (instance == null) {
            instance = new Default_Material_Table_220();
          }
          return instance;
        }
      }
    }

    public static void ClearSingleton() {
      lock (padlock) {
        instance = null;
      }
    }
  }
}
