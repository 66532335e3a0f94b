using System;
using System.IO;

using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Exporters
{
    /// <summary>
    /// A model writer that creates a file (e.g. *.obj, *.ifc etc.) based on model.
    /// </summary>
    public abstract class ModelFileWriter<TResult>
    {
        /// <summary>
        /// File extension (in lowercase), including period (e.g. ".ifc").
        /// </summary>
        public abstract string FileExtension { get; }

        /// <summary>
        /// Subclasses return a fresh builder per call; the logger is passed on so build problems
        /// are reported where write errors go.
        /// </summary>
        protected abstract ExportBuilder<TResult> CreateBuilder(MessageLogger? logger = null);

        public virtual string GetString(TResult content, MessageLogger? logger = null)
        {
            return content.ToString();
        }

        /// <summary>
        /// The director fixes the order of the build steps and the builder only supplies each step,
        /// so a new format needs only a new builder.
        /// </summary>
        public virtual TResult Write(Model model, MessageLogger? logger = null)
        {
            var director = new ExportDirector();
            var builder = CreateBuilder(logger);
            director.ConstructExport(model, builder);
            return builder.GetProduct();
        }

        /// <summary>
        /// Creates a file based on model.
        /// </summary>
        public virtual void WriteToFile(Model model, string filePath, MessageLogger? logger = null)
        {
            // Builds the whole product in memory before any file is touched, so a failing build
            // leaves an existing file in place.
            TResult result = Write(model, logger);
            WriteToFile(result, filePath, logger);
        }

        public void WriteToFile(TResult content, string filePath, MessageLogger? logger = null)
        {
            // Runs before the try block, so a directory path throws ArgumentException to the
            // caller instead of being logged.
            filePath = EnsureFilePath(filePath);
            // GetString is called without the logger, so an override cannot report through it
            // here.
            var file = GetString(content);

            try
            {
                using (var stream = new StreamWriter(filePath))
                {
                    stream.Write(file);
                }
            }
            catch (Exception ex)
            {
                // Write failures are logged when a logger is given; with no logger the exception
                // is passed on to the caller.
                if (logger == null)
                {
                    throw;
                }
                logger.Add("Writing " + FileExtension + " file failed:\n" + ex.Message, ErrorLevel.Error);
            }
        }

        protected string EnsureFilePath(string filePath, bool overwrite = true)
        {
            if (Directory.Exists(filePath))
            {
                throw new ArgumentException("File path expected, but a directory was provided.", nameof(filePath));
            }

            var ext = Path.GetExtension(filePath);
            // A missing or different extension is replaced, e.g. "model.txt" becomes "model.ifc";
            // the comparison ignores case, so ".IFC" is kept as it is.
            if (string.IsNullOrEmpty(ext) || !ext.Equals(FileExtension, StringComparison.OrdinalIgnoreCase))
            {
                filePath = Path.ChangeExtension(filePath, FileExtension);
            }

            // Deletes any existing file before writing; the default overwrite is true, and the
            // StreamWriter would replace the file anyway.
            if (overwrite && File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            return filePath;
        }
    }
}
