using System.Data;

namespace Quadaria.Results.Report
{
  /// <summary>
  /// Builders are driven in the order New, then Add for each table, then Finish, and Save
  /// afterwards.
  /// </summary>
  public abstract class ReportBuilder
  {
    /// <summary>
    /// Adds the specified <paramref name="table"/> to the report.
    /// </summary>
    /// <param name="table">The table to add.</param>
    public abstract void Add(DataTable table);
    /// <summary>
    /// Finishes the report and prepares it for saving.
    /// </summary>
    public abstract void Finish();
    /// <summary>
    /// Starts a new report.
    /// </summary>
    public abstract void New();
    /// <summary>
    /// Saves the report to the specified <paramref name="filepath"/>.
    /// </summary>
    /// <param name="filepath">The filepath.</param>
    public abstract void Save(string filepath);
  }
}
