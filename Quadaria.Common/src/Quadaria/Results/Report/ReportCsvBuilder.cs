/*
 * Rejects CSV output: every builder operation throws NotSupportedException, so a report run with
 * this builder fails at its first New call.
 */
using System;
using System.Data;

namespace Quadaria.Results.Report
{
  public class ReportCsvBuilder : ReportBuilder
  {
    public override void Add(DataTable table)
    {
      throw new NotSupportedException("CSV reports are not supported.");
    }

    public override void New()
    {
      throw new NotSupportedException("CSV reports are not supported.");
    }

    public override void Finish()
    {
      throw new NotSupportedException("CSV reports are not supported.");
    }

    public override void Save(string filepath)
    {
      throw new NotSupportedException("CSV reports are not supported.");
    }
  }
}
