/*
 * A Grasshopper component that serializes a model to JSON or BSON and returns it as text, also
 * writing it to a file when a path is given. The path read in each solve is kept in _exportPath
 * and stored in the document under "ExportPath". A context menu file dialog writes the chosen path
 * into the path input's persistent data and reruns the solution.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Exporters;

public class Component_ExportJSON : GH_Component
{
    private static readonly string DefaultExportPath = string.Empty;
    private const bool DefaultToBSON = false;

    /// <summary>
    /// Holds the path from the latest solve, or the value loaded by Read. Write stores it in the
    /// document.
    /// </summary>
    private string _exportPath = string.Empty;

    public Component_ExportJSON() : base(Properties.Resources._ExportModelToJSON_or_BSON_Quadaria3D_,
        Properties.Resources._ExTo_J_or_B_SON, Properties.Resources._ExportModelToJSONOrBSON_minus_File,
        CategoryName.name(), SubCategoryName.export()) { }

    /// <summary>
    ///   each COMPONENT needs a different GUID
    /// </summary>
    public override Guid ComponentGuid => new Guid("0E1130CC-C477-4106-BF00-C018D83794A9");

    protected override Bitmap Icon => Properties.Resources.JSON_Export;

    /// <summary>
    ///   Read the stored export path
    /// </summary>
    public override bool Read(GH_IO.Serialization.GH_IReader reader)
    {
        // Documents without the key leave the path empty.
        if (reader.ItemExists("ExportPath"))
        {
            _exportPath = reader.GetString("ExportPath");
        }

        return base.Read(reader);
    }

    /// <summary>
    ///   Write the export path
    /// </summary>
    public override bool Write(GH_IO.Serialization.GH_IWriter writer)
    {
        // The base data is written first and its result returned; the path is stored whatever that
        // result is.
        var written = base.Write(writer);
        writer.SetString("ExportPath", _exportPath);
        return written;
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
        pManager.AddParameter(new Param_Model(), Properties.Resources._Model, Properties.Resources._Model,
            Properties.Resources._ModelToBeSerialized, GH_ParamAccess.item);
        pManager.AddTextParameter(Properties.Resources._Path, Properties.Resources._Path, Properties.Resources
            ._PathToFileForExportUseBsonForExportingBSON_minus_FilesAnyOtherExtensionForExportingJSON_minus_Files,
            GH_ParamAccess.item, _exportPath);
        // Indices 1 and 2 rely on the registration order above: model, then path, then the BSON
        // toggle.
        Params.Input[1].Optional = true;
        pManager.AddBooleanParameter(Properties.Resources._ExportToBSON_questionmark_,
            Properties.Resources._BSON_questionmark_,
            Properties.Resources._TrueIfExportShouldBeToBSON, GH_ParamAccess.item, DefaultToBSON);
        Params.Input[2].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
        pManager.AddTextParameter(Properties.Resources.__J_or_B_SON, Properties.Resources.__J_or_B_SON,
            Properties.Resources._JSON_minus_OrBSON_minus_SerializedModel, GH_ParamAccess.item);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
        GHUtils.TestSupportExpiration(Name);
        GH_Model ghModel = null;

        DA.GetData(0, ref ghModel);
        // Without a model the component returns before setting any output.
        if (ghModel is null)
        {
            return;
        }

        var model = ghModel.Value;

        // With the default empty path, the model is serialized and output but no file is written.
        var pathref = new GH_String(DefaultExportPath);
        DA.GetData(1, ref pathref);
        _exportPath = pathref.Value;

        var toBSONref = new GH_Boolean(DefaultToBSON);
        DA.GetData(2, ref toBSONref);
        var toBSON = toBSONref.Value;

        // The path is trimmed and upper-cased, so "Model.bson " selects BSON. Because `|`
        // evaluates both sides, the path is always tested. The toggle alone also selects BSON, so
        // a ".json" path then receives BSON bytes.
        if (_exportPath.Trim().ToUpper().EndsWith("BSON") | toBSON)
        {
            var bsonBytes = ModelSerializer.ToBson(model);
            if (_exportPath != string.Empty)
            {
                // The StreamWriter serves only for its BaseStream; the raw BSON bytes are copied
                // into it, creating or overwriting the file.
                var sw = new StreamWriter(_exportPath);
                bsonBytes.WriteTo(sw.BaseStream);
                sw.Close();
            }

            // BSON is binary, so the text output carries it as Base64.
            DA.SetData(0, new GH_String(Convert.ToBase64String(bsonBytes.ToArray())));
        }
        else
        {
            var json = ModelSerializer.ToJson(model);
            if (_exportPath != string.Empty)
            {
                var sw = new StreamWriter(_exportPath);
                sw.Write(json);
                sw.Close();
            }

            DA.SetData(0, new GH_String(json));
        }
    }

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown iMenu)
    {
        Menu_AppendItem(iMenu, "Select file path for export", selectFilePath_Click, Properties.Resources.Quadaria_EXCEL);
    }

    private void selectFilePath_Click(object sender, EventArgs e)
    {
        var saveFileDialog = new SaveFileDialog();
        // BSON is listed first, so it is the dialog's initial filter.
        saveFileDialog.Filter = @"bson files (*.bson)|*.bson|json files (*.json)|*.json|All files (*.*)|*.*";
        saveFileDialog.InitialDirectory = _exportPath;
        saveFileDialog.Title = @"Select a bson/json file for export";

        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
            // The chosen path replaces whatever the path input held, as persistent data, then the
            // solution is recomputed.
            var pathParam = (Grasshopper.Kernel.Parameters.Param_String)Params.Input[1];
            pathParam.PersistentData.Clear();
            pathParam.SetPersistentData(new GH_String(saveFileDialog.FileName));
            ExpirePreview(true);
            ExpireSolution(true);
        }
    }
}
