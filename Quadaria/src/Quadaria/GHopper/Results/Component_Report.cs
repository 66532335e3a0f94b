using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Grasshopper.Kernel.Types;
using Quadaria.Results;
using Quadaria.Results.Report;
using Quadaria.Utilities;
using Rhino;
using System.Windows.Forms;
using static Quadaria.GHopper.Utilities.ComponentUtilities;
using static Quadaria.Utilities.StringUtil;
using Quadaria.Properties;

namespace Quadaria.GHopper.Results
{
	/// <summary>
	///     A Grasshopper component that  represents a calculation report: the results will be written into a spreadsheet.
	/// </summary>
	public class Component_Report : GH_Component
	{
		/// <summary>
		///     Initializes a new instance of the <see cref="Component_Report" /> class.
		/// </summary>
		public Component_Report()
			: base(Quadaria.Properties.Resources.Report,
				Resources.ReportNickname + EnglishNickname("Report"),
				string.Empty,
				CategoryName.name(),
				SubCategoryName.results())
		{
			Hidden = true;
		}

		/// <summary>
		///     Gets the unique ID for this component. Do not change this ID after release.
		/// </summary>
		public override Guid ComponentGuid => new Guid("1B381CAD-5EAD-49F2-A93C-28FCCDAF5BBD");

		/// <summary>
		///     Gets the exposure castle-level in which the component will be shown.
		/// </summary>
		public override GH_Exposure Exposure => GH_Exposure.secondary;

		/// <summary>
		///     Provides an Icon for the component.
		/// </summary>
		protected override Bitmap Icon => Resources.CalculationReport;

		/// <summary>
		/// menuFilepath is the path chosen from the context menu and saved with the document.
		/// currentFilepath is the path actually used in the last solve.
		/// </summary>
		private string menuFilepath;
		private string currentFilepath;

		public override bool Read(GH_IO.Serialization.GH_IReader reader)
		{
			if (reader.ItemExists("ReportFilePath"))
			{
				// Files saved without this key leave the menu path null, so the default location
				// is used.
				this.menuFilepath = reader.GetString("ReportFilePath");
			}

			return base.Read(reader);
		}
		public override bool Write(GH_IO.Serialization.GH_IWriter writer)
		{
			bool result = base.Write(writer);
			// A null path is written when the menu option was never used.
			writer.SetString("ReportFilePath", menuFilepath);
			return result;
		}

		protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
		{
			Menu_AppendItem(menu, "Set filepath", (object sender, EventArgs args) => {
				DialogSetFilepath(ref menuFilepath, "Excel (*.xlsx)|*.xlsx");
			});
			Menu_AppendItem(menu, "Open file location", (object sender, EventArgs args) =>
			{
				// This uses the path from the last solve, so it stays null until the component has
				// run once.
				if(!PathUtil.OpenFileLocation(currentFilepath))
				{
					RhinoApp.WriteLine(PathUtil.FileLocationNotFoundMessage(currentFilepath));
				}
			});

		}

		/// <summary>
		///     Defines the input parameters for the component.
		/// </summary>
		/// <param name="pManager">Input parameter manager.</param>
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddParameter(new Param_Model(), Resources._Model, Resources._Model, Resources._ModelWithCalculatedDisplacements, GH_ParamAccess.item);
			pManager.AddTextParameter("Filepath", "Path", "Path to the file where the result data shall be stored", GH_ParamAccess.item);
			pManager[1].Optional = true;
			pManager.AddTextParameter("Selection", "Select", "Selection of output options. " +
				"\nUse '--help' to display available commands and options." +
				"\nSupported components provide an option to auto-generate the command from provided inputs - you can find it in their context-menu.",
				GH_ParamAccess.list, "--help");
			pManager[2].Optional = true;
			pManager.AddBooleanParameter("Write Now?", "Write?", "Set this to 'True' to write the model to file. Set this to 'False' to prohibit unnecessary write operations.", GH_ParamAccess.item, false);
		}

		/// <summary>
		///     Defines the output parameters for the component.
		/// </summary>
		/// <param name="pManager">Output parameter manager.</param>
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddTextParameter("Info", "Info", string.Empty, GH_ParamAccess.item);
			pManager.AddBooleanParameter("Success", "S", string.Empty, GH_ParamAccess.item);
		}

		/// <summary>
		///     Solution that should be carried out by the component.
		/// </summary>
		/// <param name="DA">Data access.</param>
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			// Success is set to false first, so every early return below reports failure.
			DA.SetData(1, false); // write succesful: False

			// BEGIN Read Inputs

			if (!DA.GetData(1, ref currentFilepath))
			{
				if (!string.IsNullOrEmpty(menuFilepath))
				{
					currentFilepath = menuFilepath;
				}
				else
				{
					currentFilepath = this.GetDefaultExportLocation() + "_CalculationReport.xlsx";
				}
				// The Message shows the fallback path on the component, because no wire shows it.
				Message = currentFilepath;
			}
			else
			{
				Message = null;
			}

			var cmds = new List<string>();
			if (!DA.GetDataList(2, cmds))
			{
				AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "There is no data selected for output.");
				// With no selection, the parser runs "--help", so Info still explains the
				// available options.
				cmds.Add("--help");
			}
			var msgLogger = new MessageLogger();
			// A large limit keeps long help lines intact in the Info output.
			msgLogger.MaxLineLength = 10000; // suppress automatic line-breaks in the Command Parser
			var ccs = CommandParser.Parse(cmds, msgLogger);
			if (msgLogger.HasMessage())
			{
				// Info receives both warnings and errors. Only errors stop the run.
				DA.SetData(0, msgLogger.message());
				if (msgLogger.Error())
				{
					AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msgLogger.Errors());
					AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "More detailed information and '--help' is provided at 'Info'-output.");
					return;
				}
			}

			// END Read Inputs
			bool write = false; // whether to write (or just compute)
			DA.GetData(3, ref write);
			// Nothing is built or written unless Write? is true. This avoids writing the file on
			// every recompute.
			if (!write) return;

			GH_Model gh_hm = null;
			if (!DA.GetData(0, ref gh_hm) || gh_hm.Value == null)
			{
				return;
			}
			// write the specified outputs into the workbook
			Model m = gh_hm.Value.Clone();
			m.fe2model();
			ReportExcelBuilder builder = new ReportExcelBuilder();
			CalculationReportDirector calcReport = new CalculationReportDirector(m, null);
			calcReport.Add(ccs);
			calcReport.Create(builder);
			try
			{
				// Only the save is guarded. An exception from building the report is not caught
				// here.
				builder.Save(currentFilepath);
			}
			catch (Exception e)
			{
				AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
				return;
			}


			// This is reached only after the file was saved without an exception.
			DA.SetData(1, true);
		}
	}
}
