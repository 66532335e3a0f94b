using Quadaria.Models;
using Quadaria.Utilities;

using CommandLine;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Quadaria.Results.Report
{
  /// <summary>
  /// Writes the section forces and moments of beams at evenly spaced points along them, as the
  /// beam forces component reads them through <see cref="BeamForces"/>.
  /// </summary>
  [Verb("beam-forces", HelpText = "Section forces and moments of beams at points along them.")]
  public class BeamForcesCommand : ReportCommand
  {
    [Option('l', "loadcase", HelpText = "Load-case or combination, e.g. 'LC0' or 'Combi/max'. Default: the model's current load-case.")]
    public string LoadCase { get; set; }

    [Option('e', "elements", HelpText = "Identifiers of the beams. Default: all elements.")]
    public IEnumerable<string> Elements { get; set; }

    [Option('p', "points", Default = 2, HelpText = "Number of evenly spaced points per beam, both ends included.")]
    public int Points { get; set; }

    public override void Execute(Model model, ReportBuilder builder, MessageLogger logger)
    {
      // No identifiers selects all elements, as in the component.
      var ids = Elements.Any() ? Elements.ToList() : new List<string> { string.Empty };
      var ts = Enumerable.Range(0, Points).Select(i => (double)i / Math.Max(Points - 1, 1)).ToList();
      BeamForces.solve(model, ids, new List<Guid>(), LoadCase, ts,
        out var forces, out var moments, out _, out var lcInds, out var elemInds);

      UnitsConversionFactory convs = UnitsConversionFactory.Conv();
      UnitConversion forceConv = convs.PointLoad();
      UnitConversion momentConv = convs.PointMoment();
      var table = new DataTable("Beam forces");
      table.Columns.Add("Element", typeof(int));
      table.Columns.Add("Id", typeof(string));
      table.Columns.Add("Position [0-1]", typeof(double));
      table.Columns.Add("Load-Case-Index", typeof(int));
      foreach (var name in new[] { "N", "Vy", "Vz" })
        table.Columns.Add($"{name} {forceConv.unitB}", typeof(double));
      foreach (var name in new[] { "Mt", "My", "Mz" })
        table.Columns.Add($"{name} {momentConv.unitB}", typeof(double));

      // Elements that are inactive or no beams have no index and no results.
      for (int k = 0; k < elemInds.Count; k++)
        for (int i = 0; i < forces[k].Count; i++)
          // One row per selector of the load-case selection (e.g. min and max of an envelope).
          for (int j = 0; j < forces[k][i].Count; j++)
            table.Rows.Add(elemInds[k], model.elems[elemInds[k].Value].id, ts[i], lcInds[k][i][j],
              forceConv.toUnit(forces[k][i][j].X), forceConv.toUnit(forces[k][i][j].Y), forceConv.toUnit(forces[k][i][j].Z),
              momentConv.toUnit(moments[k][i][j].X), momentConv.toUnit(moments[k][i][j].Y), momentConv.toUnit(moments[k][i][j].Z));

      builder.Add(table);
    }
  }
}
