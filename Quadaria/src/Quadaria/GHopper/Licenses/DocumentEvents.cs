/*
 * Registers a handler during Grasshopper's priority loading so each document later added to the
 * document server gets its component texts refreshed.
 */
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities;

namespace Quadaria.GHopper.Licenses
{
public class DocumentEvents : GH_AssemblyPriority
{
  public override GH_LoadingInstruction PriorityLoad()
  {
    Grasshopper.Instances.DocumentServer.DocumentAdded += OnDocumentAdded;
    return GH_LoadingInstruction.Proceed;
  }

  private void OnDocumentAdded(GH_DocumentServer sender, GH_Document doc)
  {
    UpdateComponentTexts.OfDocument(doc);
  }
}

}
