/*
 * Reads a list of materials from a CSV table and outputs them as Grasshopper material values.
 * SolveInstance takes the optional path input and falls back to the shared default path when that
 * input is empty. It hands the path to FemMaterial_TableReader and emits the returned materials as
 * one list. A context-menu item opens a file dialog, writes the chosen path into the input's
 * persistent data, and expires the solution so SolveInstance runs again with the new file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Utilities;
using Quadaria.Materials;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Materials
{
    public class Component_Material_TableRead_1_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Computed once with PathUtil.BaseBy.standard when the type is first used, so every
        /// instance shares the same fallback table path.
        /// </summary>
        private static string default_table_path = PathUtil.MaterialPropertiesFile(PathUtil.BaseBy.standard);
        private string table_path;

        #region Constructors

        public Component_Material_TableRead_1_OBSOLETE
        ()
            : base(
                "Read Material Table from File (Quadaria3D)",
                "ReadMatTable",
                "Reads a list of materials from a table given in csv-format.",
                CategoryName.name(),
                SubCategoryName.material()
            )
        {
            // Setting Hidden switches off this component's geometry preview in the viewport.
            Hidden = true;
        }

        #endregion Constructors

        #region Methods

        protected override void RegisterInputParams(
            GH_Component.GH_InputParamManager pManager
        )
        {
            // table_path is set to empty here and is not assigned anywhere else in this class, so
            // it serves both as the input's default value and as the dialog's initial directory.
            table_path = string.Empty;
            
            pManager.AddTextParameter(
                "File path of cross section table", 
                "Path", 
                "File path to the location of the cross section table.",
                GH_ParamAccess.item,
                table_path
            );

            // Optional lets the component solve with nothing wired in; SolveInstance then
            // substitutes the default table path.
            Params.Input[0].Optional = true;
        }

        protected override void RegisterOutputParams(
            GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
                new Param_FemMaterial(),
                "Material",
                "Mat",
                "Material properties"
            );
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var path = new GH_String(string.Empty);
            // If the input holds no data, GetData does not assign path, so it keeps the empty
            // string created just above.
            DA.GetData(0, ref path);

            // Only an exactly empty string triggers the fallback; whitespace or a non-existent
            // path is passed on to the reader unchanged.
            if (path.Value == string.Empty)
                path = new GH_String(default_table_path);

            List<FemMaterial> li_mat = new List<FemMaterial> ();
            try
            {
                li_mat = FemMaterial_TableReader.readMaterialTable(
                    path.Value
                );
            }
            catch (Exception huh)
            {
                // Any exception thrown by the reader becomes an error message on the component,
                // and returning here leaves the output with no data.
                AddRuntimeMessage(
                    GH_RuntimeMessageLevel.Error,
                    huh.Message
                );
                return;
            }

            List<GH_FemMaterial> ght_list = ToGH.Values(li_mat);
            DA.SetDataList(0, ght_list);
            return;
        }

        protected override void AppendAdditionalComponentMenuItems(
          ToolStripDropDown iMenu
        )
        {
            Menu_AppendItem(
                iMenu,
                "Select file path to material definitions",
                selectFilePath_Click,
                Properties.Resources.MaterialSelektor
            );
        }

        private void selectFilePath_Click(
            System.Object sender,
            EventArgs e
        )
        {
            OpenFileDialog dialog = new OpenFileDialog()
            {
                Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*",
                InitialDirectory = table_path,
                Title = "Select a csv file with definitions of material properties"
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen file becomes the only persistent item at branch {0}, replacing
                // whatever data the input held before.
                GH_Path PathToFilePath = new GH_Path(0);
                // The cast depends on AddTextParameter having created a string parameter that
                // derives from GH_PersistentParam<GH_String>; input 0 is the path.
                var pathParam = (GH_PersistentParam<GH_String>)Params.Input[0];
                pathParam.PersistentData.Clear();
                pathParam.PersistentData.Append(new GH_String(dialog.FileName), PathToFilePath);
                ExpirePreview(true);
                // Expiring with recompute set to true solves the document again, so the new file
                // is read at once; a wired source would still take precedence over the persistent
                // value.
                this.ExpireSolution(true);
            }
        }
        #endregion Methods

        #region Properties

        protected override System.Drawing.Bitmap Icon
            => Quadaria.Properties.Resources.MaterialTableFromFile;

        /// <summary>
        /// Saved definitions identify this component by its GUID, so the GUID must stay unchanged
        /// for those files to load it.
        /// </summary>
        public override System.Guid ComponentGuid
            => new System.Guid("{22346428-C94E-4994-AB40-C53E42393BB1}");

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while documents that already
        /// contain it can still open it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        #endregion Properties
    }
}
