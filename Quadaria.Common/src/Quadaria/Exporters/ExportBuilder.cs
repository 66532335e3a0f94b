/*
 * Defines the builder side of an export. A director calls the Build methods in a fixed order, a
 * subclass overrides the ones it needs, and GetProduct returns the result. Every hook is an empty
 * virtual, so a builder quietly skips whatever it does not override. The generic builder reports
 * through an optional MessageLogger, while the non-generic builder, marked obsolete by attribute,
 * keeps its own numbered text log.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Supports;
using Quadaria.Utilities;
using System;
using System.Text;

namespace Quadaria.Exporters
{
  [Obsolete("Use ExportBuilder<TProduct> instead. Obsolete components will be deleted at the next major release.")]
  public abstract class ExportBuilder
  {
    [Obsolete("Use ExportBuilder<TProduct>.NewProduct() instead.")]
    public virtual void newProduct() { }

    [Obsolete("Use ExportBuilder<TProduct> and its logging facilities instead.")]
    public void logErrorMsg(string msg)
    {
      // The post-increment numbers messages from 1 upward, so the first call appends "[1]: msg"
      // and the second appends "[2]: msg".
      _logger.AppendLine("[" + _error_count++ + "]: " + msg);
    }

    [Obsolete("Use ExportBuilder<TProduct>.BuildMaterial(...) instead.")]
    public virtual void buildMaterial(FemMaterial m, int ind) { }

    [Obsolete("Use ExportBuilder<TProduct> and its logger property instead.")]
    public StringBuilder getLog() { return _logger; }

    [Obsolete("Use ExportBuilder<TProduct>.FinishProduct() instead.")]
    public virtual void finishProduct() { }

    [Obsolete("Use ExportBuilder<TProduct>.BuildVertex(...) instead.")]
    public virtual void buildVertex(Node v) { }

    [Obsolete("Use ExportBuilder<TProduct>.BuildElement(...) instead.")]
    public virtual void buildElement(ModelElement e, Model m) { }

    [Obsolete("Use ExportBuilder<TProduct>.BuildSupport(...) instead.")]
    public virtual void buildSupport(Support s) { }

    [Obsolete("Use ExportBuilder<TProduct>.BuildCroSec(...) instead.")]
    public virtual void buildCroSec(CroSec c) { }

    [Obsolete("Use ExportBuilder<TProduct>.BuildLoadCase(...) instead.")]
    public virtual void buildLoadCase(int lc_ind, Model model) { }

    [Obsolete("Use ExportBuilder<TProduct>.BuildPointLoad(...) instead.")]
    public virtual void buildPointLoad(PointLoad p) { }

    [Obsolete("Use ExportBuilder<TProduct>.BuildPointDisplacement(...) instead.")]
    public virtual void buildPointDisplacement(PointDisplacement p) { }

    [Obsolete("Use ExportBuilder<TProduct>.BuildElementLoad(...) instead.")]
    public virtual void buildElementLoad(ModelElement elem, Model model) { }

    [Obsolete("Use ExportBuilder<TProduct>.BuildMeshLoad(...) instead.")]
    public virtual void buildMeshLoad(MeshLoad m) { }

    /// <summary>
    /// The buffer and the counter belong to one builder instance and nothing resets them, so
    /// numbering continues across every call on that instance.
    /// </summary>
    [Obsolete]
    private readonly StringBuilder _logger = new StringBuilder();

    [Obsolete]
    private int _error_count = 1;
  }

  public abstract class ExportBuilder<TProduct>
  {
    /// <summary>
    /// GetProduct is the only abstract member, so a concrete builder must at least return a result.
    /// </summary>
    public abstract TProduct GetProduct();

    /// <summary>
    /// May be null; every logging helper below checks for null and then drops the message.
    /// </summary>
    private MessageLogger logger;

    public MessageLogger Log => logger;

    /// <summary>
    /// Passing no logger gives a builder whose messages are discarded instead of raising an error.
    /// </summary>
    protected ExportBuilder(MessageLogger logger = null)
    {
      this.logger = logger;
    }

    public virtual void BuildCroSec(CroSec croSec) { }

    public virtual void BuildElement(ModelElement element, Model model) { }

    public virtual void BuildElementLoad(ModelElement element, Model model) { }

    public virtual void BuildLoadCase(int loadCaseIndex, Model model) { }

    public virtual void BuildMaterial(FemMaterial material, int index) { }

    public virtual void BuildMeshLoad(MeshLoad meshload) { }

    public virtual void BuildPointLoad(PointLoad pointLoad) { }

    public virtual void BuildPointDisplacement(PointDisplacement pointDisplacement) { }

    public virtual void BuildSupport(Support support) { }

    public virtual void BuildVertex(Node node) { }

    public virtual void FinishProduct() { }

    public virtual void NewProduct() { }

    /// <summary>
    /// The four helpers differ only in the ErrorLevel they attach to the message.
    /// </summary>
    protected virtual void AddError(string message) { logger?.Add(message, ErrorLevel.Error); }

    protected virtual void AddMessage(string message) { logger?.Add(message, ErrorLevel.Message); }

    protected virtual void AddWarning(string message) { logger?.Add(message, ErrorLevel.Warning); }

    protected virtual void AddRemark(string message) { logger?.Add(message, ErrorLevel.Remark); }

    /// <summary>
    /// Clears the logger object passed in, so entries that other code placed in it are removed as
    /// well.
    /// </summary>
    protected void ClearLog() { logger?.Clear(); }
  }
}
