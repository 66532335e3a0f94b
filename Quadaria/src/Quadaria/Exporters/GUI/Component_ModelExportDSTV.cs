/*
 * Turns a model into DStV text, returns that text along with a log, and can also write it to a
 * file. Setup builds a radio-button menu that picks one of four target program variants, and any
 * change to it expires the solution so SolveInstance runs again. SolveInstance assembles the model
 * and picks a builder and a cross-section alias table that match the active button. It loads the
 * aliases and lets ExportDirector drive the builder, then sends the product text to the DStV
 * output and the builder's log to Info. A context-menu item lets the user choose a file path,
 * which is placed as volatile data on the Path input.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;

using Quadaria.Models;
using Quadaria.CrossSections;
using Quadaria.Utilities;
using Quadaria.Utilities.UIWidgets;
using System.Windows.Forms;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;

namespace Quadaria.Exporters.GUI
{
    /// <summary>
    /// This class provides an Grasshopper component that
    /// exports a DSTV file.
    /// </summary>
    public class Component_ModelExportDSTV : GH_ExtendableComponent
    {
        /// <summary>
        /// Static, so it is shared by all instances; used whenever the Path input supplies no
        /// value.
        /// </summary>
        private static string default_export_path = "";
        /// <summary>
        /// Path resolved in the latest solve; it also sets the save dialog's starting directory.
        /// </summary>
        private string export_path;


        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public Component_ModelExportDSTV()
            : base("Export Model to DStV (quadaria)", "ExToDStV",
            "Exports model to DStV file. A DStV-file is a STEP-derivative issued by the 'Deutscher Stahlbau-Verband'. Can be imported by e.g. RStab.",
            "Quadaria", "Export")
        {
            Hidden = true;
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), "Model", "Model", "Model to be exported", GH_ParamAccess.item);
            pManager.AddTextParameter("Path", "Path", "Path to file for export. In case no filepath is given no file will be exported.", GH_ParamAccess.item);
            // Optional so the component can still solve without a path, falling back to
            // default_export_path.
            Params.Input[1].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.Register_StringParam("DStV", "DStV", "resulting DStV string");
            pManager.Register_StringParam("Info", "Info", "information regarding the data-export.");
        }

        private MenuRadioButton _rstab5Check;
        private MenuRadioButton _rstab6Check;
        private MenuRadioButton _rstab7Check;
        private MenuRadioButton _robotCheck;
        /// <summary>
        /// This group is the only menu control SolveInstance reads; its first active index picks
        /// the builder and the alias file.
        /// </summary>
        private MenuRadioButtonGroup _renderGrp;

        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            /// Geometry parameters
            int h1_y = 13;
            int h2_x = 15;
            int sp_x = 3;

            GH_MenuPanel _exportOptionMenu = new GH_MenuPanel();
            // Pivot works out to (3, 16): sp_x in from the left, below the header height h1_y plus
            // one spacing.
            _exportOptionMenu.Pivot = new System.Drawing.PointF(
                (float)(sp_x), (float)(h1_y + sp_x));
            // 4 * 15 + 2 * 3 - 4 = 62 px, enough for four rows spaced h2_x apart; the outer menu
            // adds sp_x, giving 65.
            _exportOptionMenu.Height = 4 * h2_x + 2 * sp_x - 4;
            _exportOptionMenu.AdjustWidth = true;

            /// Parameters for windows layout

            GH_ExtendableMenu _exportOption = new GH_ExtendableMenu();
			_exportOption.Name = "FEProgram";
			_exportOption.Height = _exportOptionMenu.Height + sp_x;
			_exportOption.Header = "Select the program you want to export DSTV-data to.";
			
            // Shared x offset that places the radio buttons in a column to the right of their
            // labels.
            int row0x = 85;
			
			/// Initialize display selection mode radio button group.

            _renderGrp = new MenuRadioButtonGroup();
            _renderGrp._valueChanged += new ValueChangeEventHandler(_export_changed);
            // Both limits set to 1 keep exactly one program chosen at a time.
            _renderGrp.MaxActive = 1;
            _renderGrp.MinActive = 1;


			/// Add display radio boxes to various program options.
			int ySpacing = 15;
			MenuStaticText exportrstab5 = new MenuStaticText();
			// Labels sit at x 2 and y 1, 16, 31, 46; each button is placed 2 px lower, at y 3, 18,
			// 33, 48, so it lines up with its label.
			exportrstab5.Pivot = new System.Drawing.PointF(2f, 1f);
			exportrstab5.Text = "RStab5 (engl.)";
			_rstab5Check = new MenuRadioButton(10, 10);
			_rstab5Check.Pivot = new System.Drawing.PointF(row0x, 3f);

			MenuStaticText exportrstab6 = new MenuStaticText();
			exportrstab6.Pivot = new System.Drawing.PointF(2f, exportrstab5.Pivot.Y + ySpacing);
			exportrstab6.Text = "RStab6 (engl.)";
			_rstab6Check = new MenuRadioButton(10, 10);
			_rstab6Check.Pivot = new System.Drawing.PointF(row0x, _rstab5Check.Pivot.Y + ySpacing);
			
			MenuStaticText exportrstab7 = new MenuStaticText();
			exportrstab7.Pivot = new System.Drawing.PointF(2f, exportrstab6.Pivot.Y + ySpacing);
			exportrstab7.Text = "RStab7 (engl.)";
			_rstab7Check = new MenuRadioButton(10, 10);
			_rstab7Check.Pivot = new System.Drawing.PointF(row0x, _rstab6Check.Pivot.Y + ySpacing);

			MenuStaticText exportrobot = new MenuStaticText();
			exportrobot.Pivot = new System.Drawing.PointF(2f, exportrstab7.Pivot.Y + ySpacing);
			exportrobot.Text = "Robot";
			_robotCheck = new MenuRadioButton(10, 10);
			_robotCheck.Pivot = new System.Drawing.PointF(row0x, _rstab7Check.Pivot.Y + ySpacing);


			// The order of AddButton sets the indices 0 to 3 that SolveInstance matches, so
			// reordering these calls changes which builder each button selects.
			_renderGrp.AddButton(_rstab5Check);
			_renderGrp.AddButton(_rstab6Check);
			_renderGrp.AddButton(_rstab7Check);
			_renderGrp.AddButton(_robotCheck);

			_exportOptionMenu.AddControl(_renderGrp);		
			
			_exportOptionMenu.AddControl(exportrstab5);
			_exportOptionMenu.AddControl(exportrstab6);
			_exportOptionMenu.AddControl(exportrstab7);
			_exportOptionMenu.AddControl(exportrobot);
			
			_exportOption.AddControl(_exportOptionMenu);
			
			// Make RStab5 the default program to export to.
			_renderGrp.SetActive( 0 );
			// Attaches the finished menu to the component's attributes so it is drawn below the
			// component.
			attr.AddMenu(_exportOption);
		}

        private void _export_changed(object sender, EventArgs e)
        {
            // Reruns the solve so the outputs reflect the newly chosen program.
            this.ExpireSolution(true);
        }


        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Model gh_model = new GH_Model();

            GH_String path_in = new GH_String();
			// A connected or injected path replaces the static default on every solve.
			if (DA.GetData(1, ref path_in))
			{
				export_path = path_in.Value;
			}
			else
			{
				export_path = default_export_path;
			}

            // Without a model, nothing is exported and no outputs are set.
            if (DA.GetData(0, ref gh_model))
            {
                /// Assemble fe_mesh
                Model m = gh_model.Value;
                // Assembles the model before export so the director works on a complete model.
                m.fe2model();

                // Assemble output strings
                // select export option according to toggle. 
                List<int> igm_active = _renderGrp.GetActiveInt();					
                // Alias tables are looked up in a Quadaria folder under the plugin directory; each
                // branch below appends its own file name.
                string aliasfilepath = Utils.GrassshopperPluginPath();
				BuilderDSTV builder_dstv;
				// Index 0, 1 and 2 share one builder class and alias file and differ only in the
				// program label; index 3 uses a separate builder and its own alias table.
				if (igm_active[0] == 0) // RStab5
				{
                    builder_dstv = new BuilderDSTV_EnglishRStab("RSTAB5");
                    aliasfilepath += "Quadaria\\CrossSectionNameAliases_RStab.csv";
                }
                else if (igm_active[0] == 1) // RStab6
				{
                    builder_dstv = new BuilderDSTV_EnglishRStab("RSTAB6");
                    aliasfilepath += "Quadaria\\CrossSectionNameAliases_RStab.csv";
				}
				else if (igm_active[0] == 2) // RStab7
				{
                    builder_dstv = new BuilderDSTV_EnglishRStab("RSTAB7");
                    aliasfilepath += "Quadaria\\CrossSectionNameAliases_RStab.csv";
				}
				else if (igm_active[0] == 3) // Robot
				{
                    builder_dstv = new BuilderDSTV_EnglishRobot("ROBOT");
                    aliasfilepath += "Quadaria\\CrossSectionNameAliases_Robot.csv";
                }
                else
                {
                    // Any other index falls back to the shared builder with a generic label.
                    builder_dstv = new BuilderDSTV_EnglishRStab("RSTAB");
                    aliasfilepath += "Quadaria\\CrossSectionNameAliases_RStab.csv";
                }

                
                // Store aliases in builder_dstv .
                var cro_sec_alias_name_table = new CroSecAliasNameTable();
                string msg;

                // A missing or unreadable alias table only raises a warning; the export continues
                // without aliases, so cross sections go out as non-standard ones.
                try
                {                                      
                    if (aliasfilepath != "")
                    {
                        cro_sec_alias_name_table.read(aliasfilepath);
                        builder_dstv.setCroSecAliasNames(cro_sec_alias_name_table.alias_names);
                    }
                }
                catch
                {
                    msg = "Could not read table with cross section name aliases from " + aliasfilepath + "\n All cross sections will therefore be exported as non-standard cross sections.";
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, msg);
                }

             
                // The director walks the model and feeds the builder; the product and log are read
                // from the builder afterwards.
                ExportDirector dirctor = new ExportDirector();
                dirctor.ConstructExport(m, builder_dstv);

                // Write DSTV-data to file if it is valid and it requested.
                if (export_path != "")
                {
                    // StreamWriter creates the file or overwrites an existing one with the same
                    // text that goes to the DStV output.
                    var writer = new System.IO.StreamWriter(path_in.Value);
                    writer.Write(builder_dstv.getProduct().ToString());
					writer.Close();
				}
                // Both outputs are set whether or not a file was written.
                DA.SetData(0, new GH_String(builder_dstv.getProduct().ToString()));
                DA.SetData(1, new GH_String(builder_dstv.getLog().ToString()));
            }
        }

		/// <summary>
		/// Add a menu item to select the file path for export.
		/// </summary>
		protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown iMenu)
		{
            // Adds a context-menu entry, with the component icon, that opens the save dialog.
            var mni = GH_Component.Menu_AppendItem(iMenu, "Select file path to file for export", selectFilePath_Click, Quadaria.Properties.Resources.QuadariaIcon_Quadaria_RSTAB, true, false);
		}

		private void selectFilePath_Click(object sender, EventArgs e)
		{
			SaveFileDialog sfdlg = new SaveFileDialog();
			sfdlg.Filter = "csv files (*.stp)|*.stp|All files (*.*)|*.*";
            // The dialog opens at the path used in the last solve.
            sfdlg.InitialDirectory = export_path;
            sfdlg.Title = "Select a stp(DStV) file for export";

			if (sfdlg.ShowDialog() == DialogResult.OK)
			{
				GH_Path p = new GH_Path(0);
				// Replaces whatever the Path input held with the chosen file name at path {0};
				// ExpireSolution then reruns SolveInstance, which reads it as input 1.
				Params.Input[1].ClearData();
				Params.Input[1].AddVolatileData(p, 0, new GH_String(sfdlg.FileName));

				ExpirePreview(true);
				ExpireSolution(true);
			}
		}


		/// <summary>
		/// Provides an Icon for every component
		/// </summary>
		protected override System.Drawing.Bitmap Icon
		{
			get
			{
				return Properties.Resources.QuadariaIcon_Quadaria_RSTAB;
			}
		}

		/// <summary>
		/// Gets the unique ID for this component.
		/// </summary>
		public override Guid ComponentGuid
		{
			get { return new Guid("{F2FA5D8A-8060-4622-8D37-CD936937AF1C}"); }
		}

		public override GH_Exposure Exposure
		{
			get { return GH_Exposure.primary; }
		}

    }
}
