/*
 * Replaces obsolete Quadaria components on a canvas with their successors while keeping their
 * stored state and wiring. OfDocument takes each component in category 'Quadaria3D' and swaps it
 * for the result of UpdateGHComponent for as long as the current one implements
 * IObsoleteComponent. This steps through chains of several obsolete versions one by one.
 * UpdateGHComponent builds the successor, copies the old component's serialized state into it and
 * moves input sources and output recipients over. It then lets the obsolete component make final
 * adjustments, and the document is re-solved once at the end.
 */
using System.Linq;
using GH_IO.Serialization;
using Grasshopper;
using Grasshopper.Kernel;

namespace Quadaria.GHopper.Utilities
{
  public class UpdateObsoleteComponents
  {
    /// <summary>
    /// Updates Quadaria components in the document.
    /// </summary>
    public static void OfDocument(GH_Document doc = null)
    {
      if (doc == null)
      {
        doc = Instances.ActiveCanvas.Document;
      }
      if (doc == null)
      {
        return;
      }

      foreach (GH_Component comp in
        doc.Objects.Where(obj => obj.Category == "Quadaria3D")
        .Select(i => i as GH_Component).ToList())
      {
        if (comp != null)
        {
          GH_Component old = comp;
          IObsoleteComponent obsoleteComponent = old as IObsoleteComponent;
          // Loops because a successor may itself be obsolete.
          while (obsoleteComponent != null)
          {
            GH_Component newComp = UpdateGHComponent(old);
            doc.RemoveObject(old, false);
            doc.AddObject(newComp, false);
            obsoleteComponent = newComp as IObsoleteComponent;
            old = newComp;
          }
        }
      }
      doc.NewSolution(true);
    }

    /// <summary>
    /// Updates a normal component to a new one.
    /// </summary>
    public static GH_Component UpdateGHComponent(GH_Component oldComp)
    {
      if (!(oldComp is IObsoleteComponent oldObsoleteComp))
        return oldComp;

      GH_Archive tempA = new GH_Archive();

      // Runs before ComponentGuid is read below, so EmitObject uses whatever guid SetNewGuid
      // leaves.
      oldObsoleteComp.SetNewGuid();

      GH_Component newComp = Instances.ComponentServer.EmitObject(
        oldComp.ComponentGuid) as GH_Component;

      // Round-trips the old component through an archive chunk named 'Copy' to carry its stored
      // settings into the new one.
      tempA.AppendObject(oldComp, "Copy");
      tempA.ExtractObject(newComp, "Copy");

      foreach (var (from, to) in
               oldComp.Params.Input.Zip(newComp.Params.Input, (first, second) => (first, second)))
      {
        // Inputs are rewired by position: each new input gets exactly the sources of the old input
        // at the same index.
        to.RemoveAllSources();
        foreach (var someSource in from.Sources)
        {
          to.AddSource(someSource);
        }
      }
      foreach (var (from, to) in
               oldComp.Params.Output.Zip(newComp.Params.Output, (first, second) => (first, second)))
      {
        to.RemoveAllSources();
        // Each downstream parameter is repointed from the old output to the new one. Iterating
        // backwards keeps the index valid if ReplaceSource removes the entry from from.Recipients.
        for (int i = from.Recipients.Count - 1; i >= 0; i --)
        {
          from.Recipients[i].ReplaceSource(from, to);
        }
      }
      oldObsoleteComp.AdjustNewComponent(oldComp, newComp);
      return newComp;
    }
  }
}
