/*
 * Provides the membrane variant of SubComponent_MeshToShell, changing only its name and display
 * name and making DefaultBending return false.
 */
namespace Quadaria.GHopper.Elements
{
  using Grasshopper.Kernel;

  public class SubComponent_MeshToMembrane : SubComponent_MeshToShell
  {
    protected override bool DefaultBending()
    {
      return false;
    }

    public SubComponent_MeshToMembrane(IGH_Component component) : base(component)
    {
    }

    public override string name()
    {
      return "MeshToMembrane";
    }

    public override string display_name()
    {
      return Properties.Resources._MToMembrane;
    }
  }
}
