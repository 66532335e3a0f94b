/*
 * `ImportExport` fixes the order of a conversion: `Process` calls `Clear`, then `BuildModel`, then
 * `Finish`. Subclasses expose the result through `Model` and their messages through `logger`.
 * `ModelExchangeHelper` runs an importer or exporter, keeps its logger and returns its `Model`.
 */
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Exporters
{
  public
  abstract
  class ImportExport<Target>
  {
    public abstract Target Model { get; }
    public MessageLogger logger { get { return logger_; } }
    protected MessageLogger logger_;

    /// <summary>
    /// Clearing first lets the same instance be processed again without leftovers from an earlier
    /// run.
    /// </summary>
    public virtual void Process()
    {
      Clear();
      BuildModel();
      Finish();
    }

    public abstract void Finish();
    public abstract void Clear();
    protected abstract void BuildModel();

  } // class ImportExport<Target>

  public
  class ModelExchangeHelper<Target>
  {
    public MessageLogger Logger
    {
      get { return logger; }
    }

    public ModelExchangeHelper()
    {
    }



    public
    Target Export(ImportExport<Target> exporter)
    {
      exporter.Process();
      // The logger is taken only after `Process`, so `Logger` stays null until `Export` or
      // `Import` has run. Each call replaces it.
      logger = exporter.logger;
      return exporter.Model;
    }

    public
    Model Import(ImportExport<Model> importer)
    {
      importer.Process();
      logger = importer.logger;
      return importer.Model;
    }

    MessageLogger logger;

  } // class ModelExchangeHelper
} // namespace Quadaria.Exporters
