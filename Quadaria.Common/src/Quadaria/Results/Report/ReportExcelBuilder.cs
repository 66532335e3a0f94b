/*
 * Writes each added DataTable as its own worksheet in an EPPlus package, with column names in a
 * bold, centered header row and the values below it. New must run first, because it creates the
 * package that Add and Save use. New also prints a console notice when the loaded EPPlus version
 * differs from the expected one, but it does not stop. Finish does nothing, and Save replaces any
 * existing file at the path.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;

using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Quadaria.Results.Report
{
  public class ReportExcelBuilder : ReportBuilder
  {
    private const int defaultRowHeight = 12;
    private const int defaultHeaderHeight = 20;
    private ExcelPackage excel;

    public override void Add(DataTable table)
    {
      // add new sheet
      ExcelWorksheet ws = excel.Workbook.Worksheets.Add(table.TableName);
      ws.DefaultRowHeight = defaultRowHeight;

      for (int i = 0; i < table.Columns.Count; i++)
      {
        // EPPlus cells are 1-based, so table column i goes to sheet column i + 1 and row 1 holds
        // the header; a null name becomes an empty string.
        ws.Cells[1, i + 1].Value = table.Columns[i].ColumnName ?? string.Empty;
      }

      ws.Row(1).Height = defaultHeaderHeight;
      ws.Row(1).Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
      ws.Row(1).Style.Font.Bold = true;

      // add table data
      for (int i = 0; i < table.Columns.Count; i++)
      {
        for (int j = 0; j < table.Rows.Count; j++)
        {
          // Data starts on row 2, so table row 0, column 0 lands in cell (2, 1).
          ws.Cells[j + 2, i + 1].Value = table.Rows[j][i];
          var val = table.Rows[j][i];

          // Only double values get the two-decimal display format, and the stored cell value keeps
          // its full precision.
          if (val is double d)
          {
            ws.Cells[j + 2, i + 1].Style.Numberformat.Format = "0.00";
          }
        }
      }

      // autofit columns
      if (ws.Dimension != null)
      {
        // Dimension is null for a sheet with no cells, so autofit runs only when something was
        // written.
        ws.Cells[ws.Dimension.Address]?.AutoFitColumns();
      }
    }

    public override void Finish()
    {
      return;
    }

    public override void New()
    {

      Assembly loadedAssembly = typeof(ExcelPackage).Assembly;

      AssemblyName loadedAssemblyName = loadedAssembly.GetName();
      var requiredVersion = new Version("4.5.3.3");

      if (loadedAssemblyName.Version != requiredVersion)
      {
        Console.WriteLine("\n" + $"EPPlus loaded: Version={loadedAssemblyName.Version}, Location={ loadedAssembly.Location}");
        Console.WriteLine("Quadaria3D requires EPPlus version \"4.5.3.3\".\nIf the assembly was loaded from a different location, please remove the invalid reference and try again.\n");
      }


      // create excel package
      excel = new ExcelPackage();
    }

    public override void Save(string filepath)
    {
      // A null or empty path throws before anything is touched; an existing file is deleted so
      // that SaveAs writes a fresh one.
      if (string.IsNullOrEmpty(filepath))
      {
        throw new ArgumentNullException("Provided path was invalid.");
      }
      if (File.Exists(filepath))
      {
        File.Delete(filepath);
      }

      excel.SaveAs(new FileInfo(filepath));
    }
  }
}
