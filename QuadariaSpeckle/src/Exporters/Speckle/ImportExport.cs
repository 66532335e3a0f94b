/*
 * Base class whose Process runs subclass-defined clear, build and finish steps in that fixed
 * order.
 */
namespace Quadaria.Exporters.Speckle
{
  public abstract class ImportExport<Target>
  {
    /// <summary>
    /// Not assigned here, so logger returns null unless a subclass sets it.
    /// </summary>
    protected Quadaria.Utilities.MessageLogger logger_;
    public abstract Target Model { get; }
    public abstract void Finish();
    public abstract void Clear();
    protected abstract void BuildModel();
    public Quadaria.Utilities.MessageLogger logger => this.logger_;
    public virtual void Process()
    {
      this.Clear();
      this.BuildModel();
      this.Finish();
    }
  }
}
