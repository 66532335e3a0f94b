using Quadaria.Models;
using Quadaria.Utilities;

using System.Collections.Generic;

namespace Quadaria.Results.Report
{
  /// <summary>
  /// Provides functionality for building analysis data reports.
  /// </summary>
  public class CalculationReportDirector
  {
    private readonly Model model;
    private readonly MessageLogger logger;
    /// <summary>
    /// Commands run in the order they were added.
    /// </summary>
    private List<ReportCommand> commands = new List<ReportCommand>();
    /// <summary>
    /// C'TOR
    /// </summary>
    /// <param name="model">The model.</param>
    /// <param name="logger">The logger.</param>
    public CalculationReportDirector(Model model, MessageLogger logger = null)
    {
      this.model = model;
      this.logger = logger;
    }

    /// <summary>
    /// Adds the specified command.
    /// </summary>
    /// <param name="command">The command to add.</param>
    public void Add(ReportCommand command) => commands.Add(command);
    /// <summary>
    /// Adds the specified commands.
    /// </summary>
    /// <param name="commands">The commands.</param>
    public void Add(IEnumerable<ReportCommand> commands) => this.commands.AddRange(commands);

    /// <summary>
    /// Creates a report using the specified builder.
    /// </summary>
    /// <param name="builder">The builder object.</param>
    public void Create(ReportBuilder builder)
    {
      // initialize builder
      builder.New();

      // execute all commands
      foreach (var command in commands)
        command.Execute(model, builder, logger);

      // finalize report
      builder.Finish();
    }
  }
}
