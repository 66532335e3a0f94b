/*
 * Grasshopper component that turns a CSV table of material definitions into a list of materials on
 * its single output. SolveInstance reads the path input and falls back to a default table under
 * the plugin folder when that input is empty. A CSVReader parses the file, and each entry of its
 * itemsTable becomes one FemMaterial filled by readBaseProperties. The context-menu item opens a
 * file dialog, writes the chosen file into the path input's persistent data and expires the
 * solution, which makes SolveInstance run again with the new path. Any read or conversion failure
 * adds an error message and leaves the output unset.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Windows.Forms;

using Quadaria.Utilities;


namespace Quadaria.Materials.GUI
{
    public class Component_Material_TableRead : GH_Component
    {
        /// <summary>
        /// The path is relative to the plugin folder and is appended directly to the result of
        /// GrassshopperPluginPath, with no separator added.
        /// </summary>
        static string default_table_path = "quadaria\\MaterialProperties.csv";
        /// <summary>
        /// Set to an empty string when the inputs are registered and used only as the starting
        /// directory of the file dialog; the selected file is stored in the input parameter, not
        /// here.
        /// </summary>
        string table_path;

        public Component_Material_TableRead()
          : base("Read Material Table from File (quadaria)", "ReadMatTable", "Reads a list of materials from a table given in csv-format.", "Quadaria", "Material")
        {
            this.Hidden = true;
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            table_path = "";
            pManager.AddTextParameter("File path of cross section table", "Path",
                  "File path to the location of the cross section table.",
                  GH_ParamAccess.item, table_path);
            // The input is optional so the component still runs with nothing connected; the empty
            // default then selects the default table.
            Params.Input[0].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_FemMaterial(), "Material", "Mat", "Material properties");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        { 
            var tabFilePathGH = new Grasshopper.Kernel.Types.GH_String("");
            DA.GetData(0, ref tabFilePathGH);
            // An empty string, the registered default, means no path was given.
            if (tabFilePathGH.Value == "")
            {
                tabFilePathGH = new Grasshopper.Kernel.Types.GH_String(
                  Utils.GrassshopperPluginPath() + default_table_path);
            }

            // read the file
            CSVReader c;
            try
            {
                c = new CSVReader();
                c.read(tabFilePathGH.Value, -1, true, true);
            }
            catch (Exception e)
            {
                // Reading failed, so report the exception text and stop without setting the
                // output.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
                return; 
            }

            // convert table to material list
            var eleList = new List<GH_FemMaterial>();
            for (int i = 0; i <c.itemsTable.Count; i++)
            {
                FemMaterial mat = new FemMaterial();
                try
                {
                    // The reader itself is passed along with the row.
                    mat.readBaseProperties(c.itemsTable[i], c);
                }
                catch (Exception e)
                {
                    // A single bad row aborts the whole output, so no partial list is produced; i
                    // is zero-based, so a failure in the third row reports "Material #2".
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Material #" + i + " " + e.Message);
                    return;
                }
                eleList.Add(new GH_FemMaterial(mat));
            }
            // Outputs one material per table row, in table order.
            DA.SetDataList(0, eleList);
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{22346428-C94E-4994-AB40-C53E42393BB1}"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.MaterialTableFromFile; }
        }

      protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown iMenu)
      {
        // Adds the file-selection entry to the component's right-click menu; selectFilePath_Click
        // handles the click.
        Menu_AppendItem(iMenu, "Select file path to material definitions", selectFilePath_Click, global::Quadaria.Properties.Resources.materialSelektor, true, false);
      }

      void selectFilePath_Click(object sender, EventArgs e)
      {
        var saveFileDialog1 = new OpenFileDialog();
        saveFileDialog1.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";

        saveFileDialog1.InitialDirectory = table_path;
        saveFileDialog1.Title = "Select a csv file with definitions of material properties";

        if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          // The chosen path is stored in branch {0}.
          Grasshopper.Kernel.Data.GH_Path p = new Grasshopper.Kernel.Data.GH_Path(0);
          var pathParam = (Grasshopper.Kernel.Parameters.Param_String)Params.Input[0];
          // Clearing first leaves exactly one persistent path instead of adding to earlier ones.
          pathParam.PersistentData.Clear();
          pathParam.PersistentData.Append(new Grasshopper.Kernel.Types.GH_String(saveFileDialog1.FileName), p);
          this.ExpirePreview(true);
          // Expiring the solution makes Grasshopper recompute, so the new table is read at once.
          this.ExpireSolution(true);
        }
      }
    }

}
