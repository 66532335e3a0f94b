/*
 * Exports a model as s2k text. An ExportDirector drives a Sap2000Builder over the model, and the
 * builder's string product is written to CurrentFilepath, replacing any existing file. An empty
 * product returns false before messages are posted or the file is touched.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Quadaria.Exporters;
using Quadaria.Exporters.SAP2000;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Exporters;

public sealed class Component_ExportS2K : Component_Export
{
    private const GH_Exposure DefaultExposure = GH_Exposure.hidden;
    public override GH_Exposure Exposure => DefaultExposure;

    public Component_ExportS2K()
        : base("Export Model to SAP2000's s2k file (Quadaria3D)", "ExtToSAP2000 (Quadaria3D)",
               "Export Model to .s2k-file format (SAP2000).") { }

    public override Guid ComponentGuid => new("573003BD-6600-43B5-8C73-08783C3100D0");

    protected override Bitmap Icon => Properties.Resources.Export_S2K;

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
        var fileExtension = "SAP2000 (*.s2k)|*.s2k";
        AppendExporterComponentMenuItems(menu, fileExtension);
    }

    protected override bool SolveExportInstance(IGH_DataAccess da, Model model, MessageLogger logger, int inputIndex)
    {
        // The extension is fixed before CurrentFilepath is used for deleting and writing.
        EnsureExtension(".s2k");
        var builder = new Sap2000Builder(logger);
        new ExportDirector().ConstructExport(model, builder);
        var product = builder.GetProduct();
        if (string.IsNullOrEmpty(product))
        {
            return false;
        }

        // Messages the builder logged during construction are shown on this component.
        builder.Log.AddRuntimeMessage(this);
        if (File.Exists(CurrentFilepath))
        {
            File.Delete(CurrentFilepath);
        }

        // The using declaration disposes the writer when the method exits, which flushes the text
        // to the file.
        using var sw = new StreamWriter(CurrentFilepath);
        sw.Write(product);

        return true;
    }
}
