using System.Drawing;

namespace Quadaria.Results.ShellSection
{
  public abstract partial class ShellSectionRendererInfo
  {
    /// <summary>
    /// Results are drawn filled (as the component's "Filled" menu starts checked), without
    /// numbers or local axes; numbers in black, 20 pixels high with two decimals; axes at scale 1.
    /// </summary>
    protected ShellSectionRendererInfo(ShellSectionBaseObject baseMeshObject)
    {
      BaseMeshObject = baseMeshObject;
      DisplayMesh = true;
      DisplayText = false;
      DisplayAxes = false;
      ScaleAxes = 1.0;
      TextColor = Color.Black;
      TextFormat = "{0:0.00}";
      TextHeight = 20;
    }
  }
}
