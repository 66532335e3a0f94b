/*
 * Provides the truss variant of the line-to-beam sub-component, reusing its inputs and solving
 * while changing only the name, the display name and the Bending default, which becomes false.
 */
namespace Quadaria.GHopper.Elements
{
  using Grasshopper.Kernel;

  public class SubComponent_LineToTruss : SubComponent_LineToBeam
  {
    private static readonly bool default_bending = false;

    public SubComponent_LineToTruss(IGH_Component component) : base(component)
    {
    }

    /// <summary>
    /// Returns false so the component is in truss mode
    /// </summary>
    protected override bool DefaultBending()
    {
      // Feeds both the registered Bending default and the fallback in the base SolveInstance.
      return default_bending;
    }

    public override string name()
    {
      return "LineToTruss";
    }

    public override string display_name()
    {
      return Properties.Resources._LnToTruss;
    }
  }
}
