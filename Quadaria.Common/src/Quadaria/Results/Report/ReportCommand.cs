using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Results.Report
{
  /// <summary>
  /// A command of the calculation report: a CommandLineParser verb (a concrete class with a
  /// [Verb] attribute, found by CommandParser in this assembly) that writes its tables of the
  /// model's results through a report builder.
  /// </summary>
  public abstract class ReportCommand
  {
    /// <summary>
    /// Writes this command's part of the report.
    /// </summary>
    /// <param name="model">The calculated model.</param>
    /// <param name="builder">The builder that receives the tables.</param>
    /// <param name="logger">Receives the messages of the command; may be null.</param>
    public abstract void Execute(Model model, ReportBuilder builder, MessageLogger logger);
  }
}
