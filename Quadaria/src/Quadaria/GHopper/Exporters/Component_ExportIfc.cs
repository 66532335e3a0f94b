/*
 * A Grasshopper component that exports a model to an IFC file. At registration it builds one
 * evaluation unit with two collapsed menus of optional inputs: six project-info strings, then four
 * export options, all with defaults taken from a fresh IfcExportSettings. At solve time the same
 * ten inputs are read back in registration order into a new settings object, which is handed to
 * IfcFileWriter to write CurrentFilepath. Before every solve the value lists wired to the schema
 * input are refreshed from the IfcSchemaVersion names, and a context menu item can turn that input
 * into a dropdown.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.Exporters.Ifc;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Exporters;

public class Component_ExportIfc : Component_Export
{
    #region members
    /// <summary>
    /// This name is used both to register the schema input and to find it again through
    /// IndexSchemaInput, so the two stay in step only while both go through this constant.
    /// </summary>
    private const string IfcSchemaParamName = "IfcSchema";
    private const string IfcTargetAppParamName = "Target App";
    private const GH_Exposure DefaultExposure = GH_Exposure.hidden;
    public override GH_Exposure Exposure => DefaultExposure;
    public override Guid ComponentGuid => new("77DF64BC-26D6-4813-9EDC-3FCF123A4DBD");
    protected override System.Drawing.Bitmap Icon => Properties.Resources.Export_IFC;
    /// <summary>
    /// FindIndex gives -1 when no input carries the schema name, and that -1 is what the value-list
    /// helpers then receive.
    /// </summary>
    private int IndexSchemaInput => Params.Input.FindIndex(p => p.Name == IfcSchemaParamName);
    #endregion

    #region constructor
    /// <summary>
    ///   Initializes a new instance of the Component_Export_IFC class.
    /// </summary>
    public Component_ExportIfc()
        : base("Export Model to IFC (Quadaria3D)", "ExportIFC (Quadaria3D)",
               "Export Model to the .ifc-file format (IFC4 or IFC2x3) following the structural analysis view.") { }
    #endregion

    #region methods
    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
        const string fileExtension = "ifc (*.ifc)|*.ifc";
        AppendExporterComponentMenuItems(menu, fileExtension);
        GH_DocumentObject.Menu_AppendItem(menu, "Expand ValueLists", this.ExpandValueLists);
    }

    protected override void BeforeSolveInstance()
    {
        base.BeforeSolveInstance();
        // Runs before each solve, so the value lists always offer the enum names in declaration
        // order, even after the enum changes.
        ValueListUtils.updateValueLists(this, IndexSchemaInput, typeof(IfcSchemaVersion).GetEnumNames().ToList());
    }

    protected override void RegisterEvaluationUnits(EvaluationUnitManager unitManager)
    {
        // This instance is only a source of default values for the registered inputs;
        // SolveExportInstance builds its own.
        var settings = new IfcExportSettings();
        var ifcExportUnit = new EvaluationUnit("IFC Export", "IFCExport",
            "IFC exporter for the Quadaria3D statical model.");
        unitManager.RegisterUnit(ifcExportUnit);

        // IFC Export component has dynamically added input params
        var numIn = 0;

        // add project info item to input
        var projectInfoMenu = new GH_ExtendableMenu(0, "menuProjectInfo")
        {
            Name = "Project Info"
        };
        ifcExportUnit.RegisterInputParam(new Param_String(), "Project Name", "Project",
            "Name of the project.",
            GH_ParamAccess.item, new GH_String(settings.ProjectName));
        ifcExportUnit.RegisterInputParam(new Param_String(), "Site Name", "Site",
            "Name of the site.",
            GH_ParamAccess.item, new GH_String(settings.SiteName));
        ifcExportUnit.RegisterInputParam(new Param_String(),
            "Building Name", "Building", "Name of the building.",
            GH_ParamAccess.item, new GH_String(settings.BuildingName));
        ifcExportUnit.RegisterInputParam(new Param_String(),
            "Storey Name", "Storey", "Name of the storey.",
            GH_ParamAccess.item, new GH_String(settings.StoreyName));
        ifcExportUnit.RegisterInputParam(new Param_String(),
            "Author", "Author", "Name of the author of this document.",
            GH_ParamAccess.item, new GH_String(settings.Author));
        ifcExportUnit.RegisterInputParam(new Param_String(), "Organization", "Org",
            "Name of the organization which created this document.",
            GH_ParamAccess.item, new GH_String(settings.Organization));
        projectInfoMenu.Collapse();
        ifcExportUnit.AddMenu(projectInfoMenu);
        // register this menu's items as input params
        registerUnitParams(projectInfoMenu);

        // numIn marks where the project-info inputs end, so the second registerUnitParams call
        // plugs only the export options into their menu; without it the first six inputs would be
        // plugged into both menus.
        numIn = ifcExportUnit.Inputs.Count;

        var exportOptionsMenu = new GH_ExtendableMenu(1, "menuSettings")
        {
            Name = "Export Options"
        };
        // The schema travels as an integer, and the tooltip lists position = name pairs. Those
        // positions match the cast back in SolveExportInstance only while the enum values run 0,
        // 1, 2 in declaration order.
        ifcExportUnit.RegisterInputParam(new Param_Integer(), IfcSchemaParamName, "Schema",
            "Target IFC schema version: " + GetEnumToolTipText(typeof(IfcSchemaVersion)) + ".", GH_ParamAccess.item,
            new GH_Integer((int)settings.Schema));
        ifcExportUnit.RegisterInputParam(new Param_Boolean(),
            "Include Results", "Results",
            "Export support reactions and nodal displacements of a calculated model.", GH_ParamAccess.item,
            new GH_Boolean(settings.IncludeResults));
        ifcExportUnit.RegisterInputParam(new Param_Boolean(), "Physical Elements", "Physical",
            "Export physical twins (IfcBeam, IfcMember, IfcSlab) besides the analytical model so ordinary BIM viewers display the file.",
            GH_ParamAccess.item, new GH_Boolean(settings.PhysicalRepresentation));
        ifcExportUnit.RegisterInputParam(new Param_String(), "Cross Section Name Conversion", "CroSecConv",
            "Name of the cross-section conversion table to be used. The cross-section name alias tables reside in the Quadaria3D installation folder under 'CrossSections'.",
            GH_ParamAccess.item, new GH_String("CrossSectionNameAliases.csv"));
        exportOptionsMenu.Collapse();
        ifcExportUnit.AddMenu(exportOptionsMenu);
        registerUnitParams(exportOptionsMenu);

        // local function
        void registerUnitParams(GH_ExtendableMenu menu)
        {
            // Covers the inputs added since the last numIn. On the first call numIn is 0, so all
            // six project-info inputs are covered.
            for (var i = numIn; i < ifcExportUnit.Inputs.Count; i++)
            {
                // Marking each input optional lets the component solve with any of these menus
                // left unconnected.
                ifcExportUnit.Inputs[i].Parameter.Optional = true;
                menu.RegisterInputPlug(ifcExportUnit.Inputs[i]);
            }
        }
    }

    protected override bool SolveExportInstance(IGH_DataAccess da, Model model, MessageLogger logger, int inputIndex)
    {
        // ind starts at the index before the first unit input because getNextInput pre-increments.
        // For example, with inputIndex 0 the ten reads below use inputs 1 to 10. The read order
        // must match the registration order in RegisterEvaluationUnits.
        var ind = inputIndex;
        var settings = new IfcExportSettings();
        // Each read passes in the current default and returns it unchanged when GetData supplies
        // nothing.
        settings.ProjectName = getNextInput(settings.ProjectName);
        settings.SiteName = getNextInput(settings.SiteName);
        settings.BuildingName = getNextInput(settings.BuildingName);
        settings.StoreyName = getNextInput(settings.StoreyName);
        settings.Author = getNextInput(settings.Author);
        settings.Organization = getNextInput(settings.Organization);
        // A plain enum cast does not check range, so an integer beyond the listed schemas becomes
        // an undefined IfcSchemaVersion value rather than an error here.
        settings.Schema = (IfcSchemaVersion)getNextInput((int)settings.Schema);
        settings.IncludeResults = getNextInput(settings.IncludeResults);
        settings.PhysicalRepresentation = getNextInput(settings.PhysicalRepresentation);
        settings.CroSecNameAliasPath = getNextInput(settings.CroSecNameAliasPath);

        var exporter = new Quadaria.Exporters.IfcFileWriter
        {
            Settings = settings
        };
        // The extension is settled before CurrentFilepath is read below, for the file name and for
        // writing.
        EnsureExtension(exporter.FileExtension);

        if (!string.IsNullOrEmpty(CurrentFilepath))
        {
            // Only the file name part is kept; for example, "out/model.ifc" gives "model.ifc".
            settings.FileName = System.IO.Path.GetFileName(CurrentFilepath);
        }

        // Any exception from writing becomes a warning and a false result. With a null logger, the
        // message is dropped.
        try
        {
            exporter.WriteToFile(model, CurrentFilepath, logger);
        }
        catch (Exception e)
        {
            logger?.Add(e.Message, ErrorLevel.Warning);
            return false;
        }

        return true;

        // local function
        T getNextInput<T>(T current)
        {
            da.GetData(++ind, ref current);
            return current;
        }
    }

    private string GetEnumToolTipText(Type enumType)
    {
        var values = Enum.GetNames(enumType).ToArray();
        for (var i = 0; i < values.Length; i++)
        {
            // For an enum with names X and Y, the result is "0 = X, 1 = Y".
            values[i] = $"{i} = {values[i]}";
        }

        return string.Join(", ", values);
    }

    private void ExpandValueLists(object sender, EventArgs e)
    {
        ValueListUtils.ExpandValueList(this, IndexSchemaInput, GH_ValueListMode.DropDown);
        // Recomputes the solution so the expanded dropdown's value takes effect at once.
        ExpireSolution(true);
    }
    #endregion
}
