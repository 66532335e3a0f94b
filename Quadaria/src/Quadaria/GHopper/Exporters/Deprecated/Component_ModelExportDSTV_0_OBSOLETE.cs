/*
 * Hidden, deprecated Grasshopper component that writes a model as DStV text for one of five FE
 * programs chosen by radio buttons. Setup builds the button group; changing the choice expires the
 * solution. SolveInstance runs fe2model on the input model, picks a builder from the active button
 * index and loads a cross-section alias table for it. It then lets ExportDirector fill the
 * builder, optionally writes the product to the path and outputs product and log. The path is
 * saved under "ExportPath" by Write and restored by Read, and a context-menu file dialog feeds it
 * into the Path input; SetNewGuid swaps the component id for that of Component_ModelExportDSTV.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Exporters;
using Quadaria.Exporters.DSTV;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Exporters.Deprecated
{
    /// <summary>
    /// This class can be kicked out / made obsolete at some point.
    /// </summary>
    public class Component_ModelExportDSTV_0_OBSOLETE : GH_ExtendableComponent, IObsoleteComponent
    {
        /// <summary>
        /// Default export is to directory. Hence <see cref="DefaultExportPath"/> will be used as default.
        /// </summary>
        private static readonly string DefaultExportPath = string.Empty;

        /// <summary>
        /// Radio buttons for selecting the program the DSTV-data is exported to.
        /// </summary>
        private MenuRadioButton _rstab5Check, _rstab6Check, _rstab7Check, _rstab8Check, _robotCheck;


        /// <summary>
        /// Group of the mutually exclusive human readable radio-buttons
        /// </summary>
        private MenuRadioButtonGroup _programGrp;


        /// <summary>
        /// Holds the export path information.
        /// </summary>
        private string _exportPath = string.Empty;

        /// <summary>
        /// ComponentGuid returns this field, so replacing it in SetNewGuid changes the id the
        /// component reports.
        /// </summary>
        private Guid _guid = new Guid("{F2FA5D8A-8060-4622-8D37-CD936937AF1C}");

        public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent)
        {
        }

        public void SetNewGuid()
        {
            // An instance of the successor is created only to read its GUID.
            _guid = new Component_ModelExportDSTV().ComponentGuid;
        }

        public override Guid ComponentGuid => _guid;

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// The Icon for the component in the toolbar.
        /// </summary>
        protected override Bitmap Icon => Resources.Quadaria_RSTAB;

        /// <summary>
        /// Initializes a new instance of the Quadaria_Export_Component class. This is the main entry point
        /// for the Grasshopper component.
        /// </summary>
        public Component_ModelExportDSTV_0_OBSOLETE() : 
            base
            (
                Resources._ExportModelToDStV_Quadaria3D_,
                Resources._ExToDStV,
                Resources._ExportsModelToDStVFileADStV_minus_FileIsASTEP_minus_DerivativeIssuedByTheDeutscherStahlbau_minus_Ver,
                CategoryName.name(), 
                SubCategoryName.export()
            )
        {
            Hidden = true; // sets the initial state of the component to hidden
        }

        /// <summary>
        /// The path is set only when the key exists; files saved without it keep the empty default.
        /// </summary>
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            if (reader.ItemExists("ExportPath"))
            {
                _exportPath = reader.GetString("ExportPath");
            }
            return base.Read(reader);
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            // The base data is written first, and its success flag is returned unchanged after the
            // path is added.
            bool b = base.Write(writer);

            writer.SetString("ExportPath", _exportPath);

            return b;
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(
                new Models.Param_Model(),
                Resources._Model, 
                Resources._Model,
                Resources._ModelToBeExported, 
                GH_ParamAccess.item);

            // Field initializers run before the base constructor, so at registration _exportPath
            // is still empty and the default path is empty.
            pManager.AddTextParameter(
                Resources._Path, 
                Resources._Path, 
                Resources._PathToFileForExportInCaseNoFilepathIsGivenNoFileWillBeExported,
                GH_ParamAccess.item, 
                _exportPath);

            // Optional so the export still produces strings without a path; an empty path only
            // skips the file write.
            this.Params.Input[1].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Output 0 gets the DStV text, output 1 below gets the builder log, matching the
            // SetData indices in SolveInstance.
            pManager.Register_StringParam(
                Resources._DStV, 
                Resources._DStV,
                Resources._ResultingDStVString);

            pManager.Register_StringParam(
                Resources._Info, 
                Resources._Info,
                Resources._InformationRegardingTheData_minus_Export);

        }

        /// <summary>
        /// Here the initial GUI is handed over to the component. 
        /// </summary>
        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            MenuPanel panel = new MenuPanel(0, "panel_export");
            GH_ExtendableMenu menuFE = new GH_ExtendableMenu(0, "menu_export") { Name = "FEProgram", Header = "Select the program you want to export DSTV-data to." };

            // MaxActive and MinActive of 1 set the group to hold exactly one active button, so
            // SolveInstance can read active[0].
            _programGrp = new MenuRadioButtonGroup(1, "radiogrp_export");
            // Any change of program reruns the export through _export_changed.
            _programGrp.ValueChanged += this._export_changed;
            _programGrp.Direction = MenuRadioButtonGroup.LayoutDirection.Vertical;
            _programGrp.MaxActive = 1;
            _programGrp.MinActive = 1;

            // The indices 0 to 4 match the order the buttons are added and the index checks in
            // SolveInstance.
            _rstab5Check = new MenuRadioButton(0, "radio_rs5", "RStab5 (engl.)", MenuRadioButton.Alignment.Horizontal);
            _rstab6Check = new MenuRadioButton(1, "radio_rs6", "RStab6 (engl.)", MenuRadioButton.Alignment.Horizontal);
            _rstab7Check = new MenuRadioButton(2, "radio_rs7", "RStab7 (engl.)", MenuRadioButton.Alignment.Horizontal);
            _rstab8Check = new MenuRadioButton(3, "radio_rs8", "RStab8/RFEM (engl.)", MenuRadioButton.Alignment.Horizontal);
            _robotCheck = new MenuRadioButton(4, "radio_robot", "Robot", MenuRadioButton.Alignment.Horizontal);

            _programGrp.AddButton(_rstab5Check);
            _programGrp.AddButton(_rstab6Check);
            _programGrp.AddButton(_rstab7Check);
            _programGrp.AddButton(_rstab8Check);
            _programGrp.AddButton(_robotCheck);
            // Index 3, RStab8/RFEM, is the initial choice.
            _programGrp.SetActive(3);

            panel.AddControl(_programGrp);
            menuFE.AddControl(panel);

            attr.AddMenu(menuFE);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Model gh_model = new GH_Model();
            GH_String path = new GH_String();

            // the export-path can be optionally provided
            _exportPath = DA.GetData(1, ref path) ? path.Value : DefaultExportPath;

            // Without a model nothing is exported and neither output is set.
            if (DA.GetData(0, ref gh_model))
            {
                Model model = gh_model.Value;
                // fe2model is run on the same model object that ConstructExport reads afterwards.
                model.fe2model();

                List<int> active = _programGrp.GetActiveInt();

                // Default alias file; the Robot branch below replaces it with the "Robot" variant.
                String alias_file = PathUtil.CrossSectionAliasFile();
                BuilderDSTV builder;
                // Index 0 to 3 give the RStab builder with "RSTAB5" to "RSTAB8", index 4 gives the
                // Robot builder, and any other index falls back to "RSTAB"; every builder gets
                // model.lcActivation.
                if (active[0] == 0)
                    builder = new BuilderDSTV_EnglishRStab("RSTAB5", model.lcActivation);
                else if (active[0] == 1)
                    builder = new BuilderDSTV_EnglishRStab("RSTAB6", model.lcActivation);
                else if (active[0] == 2)
                    builder = new BuilderDSTV_EnglishRStab("RSTAB7", model.lcActivation);
                else if (active[0] == 3)
                    builder = new BuilderDSTV_EnglishRStab("RSTAB8", model.lcActivation);
                else if (active[0]  == 4)
                {
                    builder = new BuilderDSTV_EnglishRobot("ROBOT", model.lcActivation);
                    alias_file = PathUtil.CrossSectionAliasFile("Robot");
                }
                else
                    builder = new BuilderDSTV_EnglishRStab("RSTAB", model.lcActivation);

                
                // reading the cross section alias names:
                var alias_table = new CroSecAliasNameTable();
                // Any failure while reading the table or handing its names to the builder turns
                // into a warning, and the export goes on without aliases.
                try
                {
                    // An empty alias path skips the table entirely and raises no warning.
                    if (alias_file != string.Empty)
                    {
                        alias_table.read(alias_file);
                        builder.setCroSecAliasNames(alias_table.alias_names);
                    }
                }
                catch
                {
                    string msg = "Could not read table with cross section name aliases from " + alias_file +
                                 "\n All cross sections will therefore be exported as non-standard cross sections.";
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msg);
                }
                
                // After the director has driven the builder over the model, getProduct and getLog
                // hold the text used below.
                new ExportDirector().ConstructExport(model, builder);

                // A file is written only for a non-empty path; the DStV output is set either way.
                if (_exportPath != string.Empty)
                {
                    // StreamWriter with a path creates the file or overwrites an existing one.
                    StreamWriter tw = new StreamWriter(_exportPath);
                    tw.Write(builder.getProduct().ToString());
                    tw.Close();
                }

                DA.SetData(0, new GH_String(builder.getProduct().ToString()));
                DA.SetData(1, new GH_String(builder.getLog().ToString()));
            }
        }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown iMenu)
        {
            // Adds the context-menu entry that opens the save dialog in selectFilePath_Click.
            Menu_AppendItem
            (
                iMenu, 
                "Select file path to file for export", 
                selectFilePath_Click, 
                Resources.Quadaria_RSTAB, 
                true, 
                false
            );
        }

        //---------------------------------------------------
        //----------- EVENTS
        //---------------------------------------------------
        #region EVENTS

        private void _export_changed(object sender, EventArgs e)
        {
            // Expiring reruns SolveInstance, which reads the new active button.
            ExpireSolution(true);
        }

        private void selectFilePath_Click(object sender, EventArgs e)
        {
            // show the selectFile dialog
            SaveFileDialog selectFile = new SaveFileDialog()
            {
                Filter = "csv files (*.stp)|*.stp|All files (*.*)|*.*",
                InitialDirectory = _exportPath,
                Title = "Select a stp(DStV) file for export"
            };

            if (selectFile.ShowDialog() == DialogResult.OK)
            {
                GH_Path p = new GH_Path(0);
                // The cast relies on input 1 being the text parameter added in
                // RegisterInputParams.
                var pathParam = (GH_PersistentParam<GH_String>)Params.Input[1];
                // Clearing first leaves the chosen file as the only persistent value at path {0}.
                pathParam.PersistentData.Clear();
                pathParam.PersistentData.Append(new GH_String(selectFile.FileName), p);
                ExpirePreview(true);
                // The rerun reads the new path into _exportPath, which Write then saves with the
                // document.
                ExpireSolution(true);
            }
        }
        #endregion
    }
}
