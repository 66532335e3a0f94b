/*
 * Exports a model to an ETABS .e2k file. It adds optional story-name and elevation list inputs,
 * and its SolveExportInstance builds an EtabsFileWriter, fixes the file extension, turns the model
 * into text and writes that text to the resolved path. The base class calls it only when the write
 * flag is true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Quadaria.Exporters;
using Quadaria.Properties;

namespace Quadaria.GHopper.Exporters
{
    public sealed class Component_ExportE2K : Component_Export
    {
        private const GH_Exposure DefaultExposure = GH_Exposure.secondary;

        public Component_ExportE2K() 
            : base(
                  "Export Model to ETABS' e2k file (Quadaria3D)",
                  "ExtToETABS (Quadaria3D)",
                  "Export Model to .e2k-file format (ETABS).")
        {
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("211B9173-D479-4300-A8D8-57EDED31073E"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }

        protected override Bitmap Icon
        {
            get { return Resources.Export_E2K; }
        }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            string e2kFilter = "ETABS (*.e2k)|*.e2k";
            AppendExporterComponentMenuItems(menu, e2kFilter);
        }

        protected override void RegisterAdditionalInputParams(GH_InputParamManager pManager)
        {
            // ParamCount - 1 is the write flag's index (2), so the two pre-increments below reach
            // indices 3 and 4.
            int paramIdx = pManager.ParamCount - 1;

            pManager.AddTextParameter(
                "Names",
                "N",
                "Names for stories in the exported file. One per elevation.",
                GH_ParamAccess.list);
            pManager[++paramIdx].Optional = true;

            pManager.AddNumberParameter(
                "Elevations",
                "E",
                "Height on which a stories should be created.",
                GH_ParamAccess.list);
            pManager[++paramIdx].Optional = true;
        }

        protected override bool SolveExportInstance(IGH_DataAccess da, Quadaria.Models.Model model, Quadaria.Utilities.MessageLogger logger, int inputIndex)
        {
            EtabsFileWriter w = new EtabsFileWriter();

            // Must run before CurrentFilepath is read below, because it may append the writer's
            // extension.
            EnsureExtension(w.FileExtension);

            var storyNames = new List<string>();
            // Names are read in any case, but predefined stories are added only when elevations
            // were supplied; the names list may then be empty.
            da.GetDataList(++inputIndex, storyNames);
            var elevations = new List<double>();
            if (da.GetDataList(++inputIndex, elevations))
            {
                w.AddPredefinedStories(storyNames, elevations);
            }

            string exportData = w.Write(model, logger);
            // A null result returns false without touching the file.
            if (exportData == null)
            {
                return false;
            }
            // Writes to the path already fixed by EnsureExtension; messages go to the same logger
            // the base class reports.
            w.WriteToFile(exportData, this.CurrentFilepath, logger);

            return true;
        }
    }
}
