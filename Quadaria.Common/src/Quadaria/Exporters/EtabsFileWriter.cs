/*
 * Writes models as ETABS .e2k text by handing an EtabsBuilder the writer's Settings object.
 * AddPredefinedStories replaces automatic story generation with a fixed story list.
 */
using Quadaria.Exporters.ETABS;
using Quadaria.Models;
using Quadaria.Utilities;
using System.Collections.Generic;

namespace Quadaria.Exporters
{
  public sealed class EtabsFileWriter :
    ModelFileWriter<string>
  {
    public override string FileExtension => ".e2k";

    protected override ExportBuilder<string> CreateBuilder(MessageLogger logger = null)
      => new EtabsBuilder(logger) { Settings = Settings };

    /// <summary>
    /// Builds one story per elevation. Names are optional and matched by index, so a null or
    /// shorter names list leaves the remaining stories unnamed.
    /// </summary>
    public void AddPredefinedStories(IList<string> names, IList<double> elevations)
    {
      var predefinedStories = new List<Story>();
      for (int i = 0; i < elevations.Count; i++)
      {
        var story = new Story { Elevation = elevations[i] };
        if (names != null && names.Count > i)
        {
          story.Name = names[i];
        }
        predefinedStories.Add(story);
      }
      Settings.PredefinedStories = predefinedStories;
      Settings.GenerateStories = false;
    }

    public EtabsSettings Settings { get; set; } = new EtabsSettings();
  }
}
