// Stand-in of the visual-scripting host: the help-page formatter (writes plain HTML).
using System.Drawing;
using System.Text;
using Grasshopper.Kernel;

namespace Grasshopper.GUI.HTML
{
  public enum GH_HtmlFormatterPalette { Normal, Dark, Light, Gray, Black, White, Red, Green, Neutral, HighAlert, Document, Info, pastel_blue_plus, letter_a }

  public class GH_HtmlFormatter
  {
    readonly StringBuilder remarks = new StringBuilder();
    public GH_HtmlFormatter() { }
    public GH_HtmlFormatter(IGH_InstanceDescription obj) { Title = obj?.Name; Description = obj?.Description; }
    public GH_HtmlFormatter(IGH_InstanceDescription obj, string title, string description) { Title = title; Description = description; }
    public string Title { get; set; }
    public string Description { get; set; }
    public string ContactURI { get; set; }
    public void AddRemark(string remark) => remarks.Append("<p>").Append(remark).Append("</p>");
    /// <summary>
    /// Both palette arguments are ignored in this stub; the host colours the remark with them.
    /// </summary>
    public void AddRemark(string remark, GH_HtmlFormatterPalette background, GH_HtmlFormatterPalette foreground) => AddRemark(remark);
    public string HtmlFormat() => $"<html><head><title>{Title}</title></head><body><h1>{Title}</h1><p>{Description}</p>{remarks}<p>{ContactURI}</p></body></html>";
  }
}
