using Quadaria.Models;
using Quadaria.Utilities;

using CommandLine;

using System.Collections.Generic;
using System.Data;

namespace Quadaria.Results.Report
{
  /// <summary>
  /// Writes the reaction forces and moments at the supports of a load case or combination, as the
  /// reactions component reads them through <see cref="Reaction"/>.
  /// </summary>
  [Verb("reactions", HelpText = "Reaction forces and moments at supports, in the supports' coordinate systems.")]
  public class SupportReactionsCommand : ReportCommand
  {
    [Option('l', "loadcase", HelpText = "Load-case or combination, e.g. 'LC0' or 'Combi/max'. Default: the model's current load-case.")]
    public string LoadCase { get; set; }

    [Option('n', "nodes", HelpText = "Indexes of supported nodes. Default: all supports.")]
    public IEnumerable<int> Nodes { get; set; }

    public override void Execute(Model model, ReportBuilder builder, MessageLogger logger)
    {
      // Requested nodes without support are skipped with a warning to the logger.
      Reaction.solve(model, LoadCase, Nodes, out _, out _, out var reactions, logger ?? new MessageLogger());

      UnitsConversionFactory convs = UnitsConversionFactory.Conv();
      UnitConversion lenConv = convs.m();
      UnitConversion forceConv = convs.ReactionForce();
      UnitConversion momentConv = convs.ReactionMoment();
      var table = new DataTable("Support reactions");
      table.Columns.Add("Node", typeof(int));
      table.Columns.Add("Load-Case-Index", typeof(int));
      foreach (var name in new[] { "X", "Y", "Z" })
        table.Columns.Add($"{name} {lenConv.unitB}", typeof(double));
      foreach (var name in new[] { "Rx", "Ry", "Rz" })
        table.Columns.Add($"{name} {forceConv.unitB}", typeof(double));
      foreach (var name in new[] { "RMx", "RMy", "RMz" })
        table.Columns.Add($"{name} {momentConv.unitB}", typeof(double));

      foreach (var r in reactions)
        // One row per selector of the load-case selection (e.g. min and max of an envelope).
        for (int j = 0; j < r.Forces.Count; j++)
          table.Rows.Add(r.NodeIndex, r.GoverningLoadCaseInds[j],
            lenConv.toUnit(r.Orientation.Origin.X), lenConv.toUnit(r.Orientation.Origin.Y), lenConv.toUnit(r.Orientation.Origin.Z),
            forceConv.toUnit(r.Forces[j].X), forceConv.toUnit(r.Forces[j].Y), forceConv.toUnit(r.Forces[j].Z),
            momentConv.toUnit(r.Moments[j].X), momentConv.toUnit(r.Moments[j].Y), momentConv.toUnit(r.Moments[j].Z));

      builder.Add(table);
    }
  }
}
