/*
 * Converts a model to DStV text for the target program picked in the component's radio menu,
 * outputs that text with a log, and writes it to a file when a path is given. Setup builds a group
 * of six radio buttons, and a change of selection re-solves. SolveInstance runs fe2model on the
 * input model, chooses the builder from the active button index, loads a cross-section alias
 * table, fills the builder through ExportDirector, then writes and outputs the product. The
 * context menu's file dialog puts the chosen path into the Path input's persistent data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GH_IO.Serialization;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Models;
using Quadaria.CrossSections;
using Quadaria.Exporters;
using Quadaria.Exporters.DSTV;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Exporters
{
    public class Component_ModelExportDSTV : GH_ExtendableComponent
    {
        /// <summary>
        /// Empty string means that no file is written.
        /// </summary>
        private static readonly string DefaultExportPath = string.Empty;

        /// <summary>
        /// Persisted as "ExportPath" and overwritten from the Path input on each solve; it also
        /// serves as the Path input's default at registration and as the file dialog's initial
        /// directory.
        /// </summary>
        private string _exportPath = string.Empty;

        private MenuRadioButton _rstab5Check;
        private MenuRadioButton _rstab6Check;
        private MenuRadioButton _rstab7Check;
        private MenuRadioButton _rstab8Check;
        private MenuRadioButton _rstab9Check;
        private MenuRadioButton _robotCheck;
        private MenuRadioButtonGroup _programGrp;

        public Component_ModelExportDSTV()
            : base(Resources._ExportModelToDStV_Quadaria3D_,
                Resources._ExToDStV,
                Resources._ExportsModelToDStVFileADStV_minus_FileIsASTEP_minus_DerivativeIssuedByTheDeutscherStahlbau_minus_Ver,
                CategoryName.name(),
                SubCategoryName.export())
        {
            // Hidden hides the component's preview in the viewport.
            this.Hidden = true;
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("18ACC312-C4DF-456E-8A79-F0FF56B92830"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }

        protected override Bitmap Icon
        {
            get { return Resources.Quadaria_RSTAB; }
        }

        // Serialization
        public override bool Read(GH_IReader reader)
        {
            if (reader.ItemExists("ExportPath"))
            {
                this._exportPath = reader.GetString("ExportPath");
            }

            return base.Read(reader);
        }

        public override bool Write(GH_IWriter writer)
        {
            bool retval = base.Write(writer);
            writer.SetString("ExportPath", this._exportPath);
            return retval;
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(
                new Param_Model(),
                Resources._Model,
                Resources._Model,
                Resources._ModelToBeExported,
                GH_ParamAccess.item);

            pManager.AddTextParameter(
                Resources._Path,
                Resources._Path,
                Resources._PathToFileForExportInCaseNoFilepathIsGivenNoFileWillBeExported,
                GH_ParamAccess.item,
                _exportPath
            );

            // Optional so that the component can output the DStV string without writing a file.
            this.Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.Register_StringParam(
                Resources._DStV,
                Resources._DStV,
                Resources._ResultingDStVString
            );

            pManager.Register_StringParam(
                Resources._Info,
                Resources._Info,
                Resources._InformationRegardingTheData_minus_Export
            );
        }

        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            MenuPanel panel = new MenuPanel(0, "panel_export");

            GH_ExtendableMenu menuFE = new GH_ExtendableMenu(0, "menu_export"){
                Name = "FEProgram",
                Header = "Select the program you want to export DSTV-data to."
            };

            // Min and max of 1 keep exactly one target program selected at all times.
            _programGrp = new MenuRadioButtonGroup(1, "radiogrp_export");
            // Any change of selection re-solves with the new target.
            _programGrp.ValueChanged += _export_changed;
            _programGrp.Direction = MenuRadioButtonGroup.LayoutDirection.Vertical;
            _programGrp.MaxActive = 1;
            _programGrp.MinActive = 1;

            // Button indices 0..5 match the branches on exportSettings[0] in SolveInstance.
            _rstab5Check = new MenuRadioButton(
                0, "radio_rs5", "RStab5 (engl.)", MenuRadioButton.Alignment.Horizontal);
            _rstab6Check = new MenuRadioButton(
                1, "radio_rs6", "RStab6 (engl.)", MenuRadioButton.Alignment.Horizontal);
            _rstab7Check = new MenuRadioButton(
                2, "radio_rs7", "RStab7 (engl.)", MenuRadioButton.Alignment.Horizontal);
            _rstab8Check = new MenuRadioButton(
                3, "radio_rs8", "RStab8/RFEM5 (engl.)", MenuRadioButton.Alignment.Horizontal);
            _rstab9Check = new MenuRadioButton(
                4, "radio_rs9", "RStab9/RFEM6 (engl.)", MenuRadioButton.Alignment.Horizontal);
            _robotCheck = new MenuRadioButton(
                5, "radio_robot", "Robot", MenuRadioButton.Alignment.Horizontal);

            _programGrp.AddButton(_rstab5Check);
            _programGrp.AddButton(_rstab6Check);
            _programGrp.AddButton(_rstab7Check);
            _programGrp.AddButton(_rstab8Check);
            _programGrp.AddButton(_rstab9Check);
            _programGrp.AddButton(_robotCheck);
            // Index 4, RStab9/RFEM6, is the default target.
            _programGrp.SetActive(4);
            panel.AddControl(_programGrp);

            menuFE.AddControl(panel);
            attr.AddMenu(menuFE);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Input
            Models.GH_Model inputM = new Models.GH_Model();

            GH_String String_Param_Path = new GH_String();
            // An unwired Path input yields DefaultExportPath, so no file is written.
            _exportPath = DA.GetData(1, ref String_Param_Path) 
                ? String_Param_Path.Value 
                : DefaultExportPath;

            if (!DA.GetData(0, ref inputM))
            {
                return;
            }

            // Not cloned: fe2model runs on the input model's value itself.
            Model myModel = inputM.Value;

            // Calculate model if necessary
            myModel.fe2model();

            // Only the first active index is used; MinActive and MaxActive of 1 make it the single
            // entry.
            List<int> exportSettings = _programGrp.GetActiveInt();

            // The RStab alias file is the default; only the Robot branch replaces it.
            string aliasFile = PathUtil.CrossSectionAliasFile(
                    PathUtil.BaseBy.standard, "RStab");

            BuilderDSTV exportBuilder;
            if (exportSettings[0] == 0)
            {
                // The builder tag string ("RSTAB5" to "RSTAB9", "ROBOT") follows the selected
                // button, and each builder gets the model's lcActivation.
                exportBuilder = new BuilderDSTV_EnglishRStab("RSTAB5", myModel.lcActivation);
            }
            else if (exportSettings[0] == 1)
            {
                exportBuilder = new BuilderDSTV_EnglishRStab("RSTAB6", myModel.lcActivation);
            }
            else if (exportSettings[0] == 2)
            {
                exportBuilder = new BuilderDSTV_EnglishRStab("RSTAB7", myModel.lcActivation);
            }
            else if (exportSettings[0] == 3)
            {
                exportBuilder = new BuilderDSTV_EnglishRStab("RSTAB8", myModel.lcActivation);
            }
            else if (exportSettings[0] == 4)
            {
                // RStab9/RFEM6 uses the RStab builder class with the "RSTAB9" tag and keeps the
                // RStab alias file.
                exportBuilder = new BuilderDSTV_EnglishRStab("RSTAB9", myModel.lcActivation);
            }
            else if (exportSettings[0] == 5)
            {
                exportBuilder = new BuilderDSTV_EnglishRobot("ROBOT", myModel.lcActivation);
                aliasFile = PathUtil.CrossSectionAliasFile("Robot");
            }
            else
            {
                // An index outside 0..5 falls back to the same builder as index 4.
                exportBuilder = new BuilderDSTV_EnglishRStab("RSTAB9", myModel.lcActivation);
            }

            // read and apply translation table with cross section name aliases
            // for recognizing nonstandard cross sections
            CroSecAliasNameTable croSecAliasNameTable = new CroSecAliasNameTable();
            // Any exception while reading or applying the table becomes a Remark, and the export
            // goes on without aliases.
            try
            {
                // An empty alias path skips the table entirely.
                if (aliasFile != String.Empty)
                {
                    croSecAliasNameTable.read(aliasFile);
                    exportBuilder.setCroSecAliasNames(croSecAliasNameTable.alias_names);
                }
            }
            catch
            {
                string message = "Could not read table with cross section name aliases from " + aliasFile + "\n" +
                                 " All cross sections will therefore be exported as non-standard cross sections.";
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, message);
            }

            ExportDirector exporter = new ExportDirector();
            // ConstructExport fills the builder; getProduct and getLog are read afterwards for the
            // file and the outputs.
            exporter.ConstructExport(myModel, exportBuilder);

            //Write the data in a file
            if (_exportPath != String.Empty)
            {
                // StreamWriter(path) creates the file or overwrites an existing one.
                StreamWriter w_file = new StreamWriter(_exportPath);
                w_file.Write(exportBuilder.getProduct().ToString());
                w_file.Close();
            }

            // Output
            DA.SetData(0, new GH_String(exportBuilder.getProduct().ToString()));
            // Info output carries the builder's log.
            DA.SetData(1, new GH_String(exportBuilder.getLog().ToString()));
        }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown iMenu)
        {
            // The menu item opens selectFilePath_Click's save dialog.
            Menu_AppendItem(
                iMenu,
                "Select file path to file for export",
                selectFilePath_Click,
                Resources.Quadaria_RSTAB,
                true,
                false);
        }

        /// <summary>
        /// Radio group handler; re-solving rebuilds the export for the new target.
        /// </summary>
        private void _export_changed(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }

        private void selectFilePath_Click(object sender, EventArgs e)
        {
            // The dialog filters for .stp files; InitialDirectory receives the current export path
            // as it is.
            SaveFileDialog fd = new SaveFileDialog
            {
                Filter = @"step files (*.stp)|*.stp|All files (*.*)|*.*",
                InitialDirectory = _exportPath,
                Title = @"Select a stp(DStV) file for export"
            };

            if (fd.ShowDialog() == DialogResult.OK)
            {
                // Puts the chosen file into the path input's persistent data for branch {0}, so it
                // becomes the input value on the next solve.
                var selection = new GH_Path(0);
                // The cast works because input 1 was registered with AddTextParameter, a
                // persistent string parameter.
                var pathParam = (GH_PersistentParam<GH_String>)this.Params.Input[1];
                // Clearing first leaves the chosen file as the only persistent value.
                pathParam.PersistentData.Clear();
                pathParam.PersistentData.Append(new GH_String(fd.FileName), selection);
                this.ExpirePreview(true);
                this.ExpireSolution(true);
            }
        }
    } 
}
