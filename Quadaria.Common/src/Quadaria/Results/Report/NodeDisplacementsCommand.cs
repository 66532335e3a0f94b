using Quadaria.Models;
using Quadaria.Utilities;

using CommandLine;

using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Quadaria.Results.Report
{
  /// <summary>
  /// Writes the nodal translations and rotations of a load case or combination, as the nodal
  /// displacements component reads them through <see cref="NodeDisplacements"/>.
  /// </summary>
  [Verb("node-displacements", HelpText = "Nodal translations and rotations in global X-, Y- and Z-direction.")]
  public class NodeDisplacementsCommand : ReportCommand
  {
    [Option('l', "loadcase", HelpText = "Load-case or combination, e.g. 'LC0' or 'Combi/max'. Default: the model's current load-case.")]
    public string LoadCase { get; set; }

    [Option('n', "nodes", HelpText = "Indexes of the nodes. Default: all nodes.")]
    public IEnumerable<int> Nodes { get; set; }

    public override void Execute(Model model, ReportBuilder builder, MessageLogger logger)
    {
      var nodeInds = Nodes.ToList();
      NodeDisplacements.solve(model, LoadCase, nodeInds, out var trans, out var rot, out _, out var lcInds, out var pos);
      // An empty selection gives all nodes in model order.
      if (nodeInds.Count == 0)
        nodeInds = Enumerable.Range(0, pos.Count).ToList();

      var lenConv = UnitsConversionFactory.Conv().m();
      string len = lenConv.unitB;
      var table = new DataTable("Nodal displacements");
      table.Columns.Add("Node", typeof(int));
      table.Columns.Add("Load-Case-Index", typeof(int));
      foreach (var name in new[] { "X", "Y", "Z", "Tx", "Ty", "Tz" })
        table.Columns.Add($"{name} {len}", typeof(double));
      foreach (var name in new[] { "Rx", "Ry", "Rz" })
        table.Columns.Add($"{name} [rad]", typeof(double));

      for (int i = 0; i < pos.Count; i++)
        // One row per selector of the load-case selection (e.g. min and max of an envelope).
        for (int j = 0; j < trans[i].Count; j++)
          table.Rows.Add(nodeInds[i], lcInds[i][j],
            lenConv.toUnit(pos[i].X), lenConv.toUnit(pos[i].Y), lenConv.toUnit(pos[i].Z),
            lenConv.toUnit(trans[i][j].X), lenConv.toUnit(trans[i][j].Y), lenConv.toUnit(trans[i][j].Z),
            rot[i][j].X, rot[i][j].Y, rot[i][j].Z);

      builder.Add(table);
    }
  }
}
