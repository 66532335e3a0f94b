/*
 * Base Grasshopper component for file exporters. It fixes the shared inputs (model, optional path,
 * write flag) and outputs (info, success), works out the target path, and passes a clone of the
 * model to the subclass's SolveExportInstance only when the write flag is true. The path comes
 * from the wired Path input first, then from the path chosen in the context menu (saved in the
 * document under "ExportFilePath"), then from a default export location. Subclasses call
 * EnsureExtension inside SolveExportInstance before they read CurrentFilepath.
 */
using Grasshopper.Kernel;
using GH_IO.Serialization;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Utilities;
using System;
using System.IO;
using System.Windows.Forms;

namespace Quadaria.GHopper.Exporters
{
    public abstract class Component_Export : GH_SwitcherComponent
    {
        /// <summary>
        /// Path picked through the "Set filepath" menu item; Read and Write persist it, and
        /// SolveInstance uses it only when the Path input supplies nothing.
        /// </summary>
        private string _menuFilepath;
        /// <summary>
        /// Path resolved by the latest SolveInstance; subclasses read it through CurrentFilepath,
        /// and the "Open file location" menu item uses it.
        /// </summary>
        private string _currentFilePath;

        protected Component_Export(string name, string nickname, string description) 
            : base(name, nickname, description, CategoryName.name(), SubCategoryName.export())
        {
            this.Hidden = true;
        }

        protected string CurrentFilepath => _currentFilePath;

        public sealed override bool Read(GH_IReader reader)
        {
            if (reader.ItemExists("ExportFilePath"))
            {
                _menuFilepath = reader.GetString("ExportFilePath");
            }

            return base.Read(reader);
        }

        public sealed override bool Write(GH_IWriter writer)
        {
            bool retval = base.Write(writer);
            writer.SetString("ExportFilePath", _menuFilepath);
            return retval;
        }

        protected void AppendExporterComponentMenuItems(ToolStripDropDown menu, string filter)
        {
            Menu_AppendItem(
                menu,
                "Set filepath",
                (o, args) =>
                {
                    ComponentUtilities.DialogSetFilepath(ref this._menuFilepath, filter);
                    // Re-solving at once makes the newly chosen menu path show up in Message and
                    // take effect on the next write.
                    ExpireSolution(true);
                },
                true,
                false);

            Menu_AppendItem(
                menu,
                "Open file location",
                (o, args) =>
                {
                    if (!PathUtil.OpenFileLocation(_currentFilePath))
                    {
                        Rhino.RhinoApp.WriteLine(PathUtil.FileLocationNotFoundMessage(_currentFilePath));
                    }
                },
                true,
                false);
        }

        protected void EnsureExtension(string extension)
        {
            // Appends the extension only when the path has none at all, so "out" becomes "out.e2k"
            // while "out.txt" is left as it is; HasCorrectExtension is false for files not yet on
            // disk, so for new files the empty-extension test decides.
            if (!this.HasCorrectExtension(_currentFilePath, extension) && string.IsNullOrEmpty(Path.GetExtension(_currentFilePath)))
            {
                _currentFilePath = _currentFilePath + extension;
            }
            // Refreshing Message here also covers wired paths, whose message SolveInstance
            // cleared.
            this.Message = GetDisplayPath(_currentFilePath, folderDepth: 3);
        }

        protected bool HasCorrectExtension(string filePath, string extension)
        {
            // Returns true only for an existing file; the extension may be given with or without
            // its leading dot and is compared case-insensitively.
            return File.Exists(filePath)
                && string.Equals(Path.GetExtension(filePath), extension.StartsWith(".") ? extension : ("." + extension), StringComparison.OrdinalIgnoreCase);
        }

        protected sealed override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(),
                Resources._Model,
                Resources._Model,
                Resources._ModelWithCalculatedDisplacements,
                GH_ParamAccess.item);

            pManager.AddTextParameter("Filepath",
                "Path",
                "Path to the file where the result data shall be stored",
                GH_ParamAccess.item);
            // Optional so that the menu path or the default location can stand in when nothing is
            // wired.
            pManager[1].Optional = true;

            pManager.AddBooleanParameter("Write Now?",
                "Write?",
                "Set this to 'True' to write the model to file. " +
                "Set this to 'False' to prohibit unnecessary write operations.", GH_ParamAccess.item, false);

            // Subclass inputs are appended after the write flag, so the first extra input has
            // index 3.
            this.RegisterAdditionalInputParams(pManager);
        }

        protected sealed override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Info",
                "Info",
                string.Empty,
                GH_ParamAccess.item);

            pManager.AddBooleanParameter("Success",
                "S",
                string.Empty,
                GH_ParamAccess.item);

            this.RegisterAdditionalOutputParams(pManager);
        }

        protected virtual void RegisterAdditionalInputParams(GH_InputParamManager pManager) { }

        protected virtual void RegisterAdditionalOutputParams(GH_OutputParamManager pManager) { }

        protected override void RegisterEvaluationUnits(EvaluationUnitManager unitManager)
        {
            // A single unnamed unit, so the switcher component has only one mode.
            var unit = new EvaluationUnit(
                string.Empty,
                string.Empty,
                string.Empty);
            unitManager.RegisterUnit(unit);
        }

        protected override void SolveInstance(IGH_DataAccess da, EvaluationUnit unit)
        {
            // Success starts as false, so the early returns below (flag not set, no model) report
            // failure.
            da.SetData(1, false);

            // Get file path
            if (!da.GetData(1, ref _currentFilePath))
            {
                // Path input not wired or empty: fall back to the menu path, then to the default
                // location.
                if (!string.IsNullOrEmpty(_menuFilepath))
                {
                    _currentFilePath = _menuFilepath;
                }
                else
                {
                    // Default name is the component's default export location with "_Quadaria3D"
                    // appended.
                    _currentFilePath = ComponentUtilities.GetDefaultExportLocation(this) + "_Quadaria3D";
                }

                this.Message = GetDisplayPath(_currentFilePath, folderDepth: 3);
            }
            else
            {
                // A wired path shows no message until EnsureExtension sets one during a write.
                this.Message = null;
            }

            // Only write out the model when the write flag has been set to 'true'
            bool write = false;
            da.GetData(2, ref write);
            if (!write)
            {
                return;
            }

            // Get model
            GH_Model inputGoo = null;
            // A missing model or a model with a null value ends the solve without writing.
            if (!da.GetData(0, ref inputGoo) || inputGoo.Value == null) { return; }

            // Clone the input model
            Model myModel = inputGoo.Value.Clone();
            // fe2model runs on the clone rather than on the input model's value.
            myModel.fe2model();

            MessageLogger logger = new MessageLogger();

            // 2 is the write flag's input index; subclasses pre-increment it to reach their own
            // inputs at 3, 4 and so on.
            bool success = SolveExportInstance(da, myModel, logger, 2);

            // The logger's messages are posted on the component and also returned through the Info
            // output.
            logger.AddRuntimeMessage(this);

            // Set outputs
            da.SetData(0, logger.message());
            da.SetData(1, success);
        }

        private static string GetDisplayPath(string path, int folderDepth)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return string.Empty;
            }

            // Depth is clamped to 3..5; suffixCount keeps that many folders plus the file name.
            // Example: "C:\a\b\c\d\e\f.e2k" with depth 3 gives 7 segments, suffixCount 4, result
            // ".../c/d/e/f.e2k".
            folderDepth = Math.Max(3, Math.Min(5, folderDepth));
            string normalized = path.Replace('\\', '/');
            string[] segments = normalized.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            int suffixCount = folderDepth + 1;

            if (segments.Length <= suffixCount)
            {
                // Short paths come back whole, only with forward slashes.
                return normalized;
            }

            return ".../" + string.Join("/", segments, segments.Length - suffixCount, suffixCount);
        }

        /// <summary>
        /// Writes the model to CurrentFilepath and returns the Success value; inputIndex is the
        /// index of the last base input.
        /// </summary>
        protected abstract bool SolveExportInstance(IGH_DataAccess da, Model model, MessageLogger logger, int inputIndex);
    }
}
