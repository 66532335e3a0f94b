/*
 * Exports models as IFC through an IfcExportBuilder that shares the writer's Settings. GetString
 * saves the finished store to memory and decodes the bytes as UTF-8 text.
 */
using Quadaria.Exporters.Ifc;
using Quadaria.Utilities;
using System.IO;
using System.Text;
using Xbim.Ifc;

namespace Quadaria.Exporters
{
  public sealed class IfcFileWriter :
    ModelFileWriter<IfcStore>
  {
    public override string FileExtension => ".ifc";

    protected override ExportBuilder<IfcStore> CreateBuilder(MessageLogger logger = null)
      => new IfcExportBuilder(logger) { Settings = Settings };

    public override string GetString(IfcStore content, MessageLogger logger = null)
    {
      using (var stream = new MemoryStream())
      {
        content.SaveAsIfc(stream);
        return Encoding.UTF8.GetString(stream.ToArray());
      }
    }

    public IfcExportSettings Settings { get; set; } = new IfcExportSettings();
  }
}
