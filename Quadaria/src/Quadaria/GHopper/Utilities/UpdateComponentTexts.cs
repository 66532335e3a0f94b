/*
 * Refreshes the names, nicknames and descriptions of Quadaria components on a canvas from freshly
 * created instances of the same component type. OfDocument picks the objects in category
 * 'Quadaria3D' and emits a new instance of each from the component server by its ComponentGuid. It
 * then copies the texts across, routing switcher components through UpdateGHSwitcherComponent,
 * which itself ends by calling UpdateGHComponent. Parameters and evaluation units are matched by
 * position, not by name. Afterwards each component's parameter layout is refreshed and its display
 * expired so the new texts are drawn.
 */
using System.Linq;
using GH_IO.Serialization;
using Grasshopper;
using Grasshopper.Kernel;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Utilities
{
  /// <summary>
  /// For updating component names, nicknames and descriptions 
  /// by newly deserialized components.
  /// </summary>
  internal class UpdateComponentTexts
  {
    /// <summary>
    /// Updates Quadaria components in the document.
    /// </summary>
    public static void OfDocument(GH_Document doc = null)
    {
      // Without an argument the active canvas's document is used; if there is no canvas or no
      // document, nothing happens.
      if (doc == null)
      {
        if (Instances.ActiveCanvas == null)
        {
          return;
        }
        doc = Instances.ActiveCanvas.Document;
      }
      if (doc == null)
      {
        return;
      }

      // ToList snapshots the matches before the loop. Objects that are not a GH_Component become
      // null and are skipped.
      foreach (var comp in
        doc.Objects.Where(obj => obj.Category == "Quadaria3D")
        .Select(i => i as GH_Component).ToList())
      {
        if (comp != null)
        {
          // The fresh instance is the source of the texts copied below. If the guid does not emit
          // a GH_Component, the existing component is left unchanged.
          if (Instances.ComponentServer.EmitObject(comp.ComponentGuid) is GH_Component newComp)
          {
            if (comp is GH_SwitcherComponent oldGh_SwitcherComp)
            {
              UpdateGHSwitcherComponent(
                oldGh_SwitcherComp,
                newComp as GH_SwitcherComponent);
            }
            else
            {
              UpdateGHComponent(comp, newComp);
            }
            comp.Description = newComp.Description;
            comp.Name = newComp.Name;
            comp.NickName = newComp.NickName;

            // Tells the parameter server that the parameters changed, then expires the display so
            // the new names are redrawn.
            comp.Params.OnParametersChanged();
            comp.OnDisplayExpired(true);
          }
        }
      }
    }

    /// <summary>
    /// Updates texts of a normal component with those of a new one.
    /// </summary>
    public static void UpdateGHComponent(GH_Component oldComp, GH_Component newComp)
    {
      // Zip pairs parameters by position and stops at the shorter list, so extra parameters on
      // either side keep their old texts.
      foreach (var (o, n) in oldComp.Params.Zip(newComp.Params, (o, n) => (oldComp: o, newComp: n)))
      {
        o.Description = n.Description;
        o.Name = n.Name;
        o.NickName = n.NickName;

        // With full names shown on the canvas, the copied values end up exchanged. For example, a
        // new Name 'Force' and NickName 'F' leave the old parameter with Name 'F' and NickName
        // 'Force'.
        if (Grasshopper.CentralSettings.CanvasFullNames)
        {
          (o.Name, o.NickName) = (o.NickName, o.Name);
        }
      }
    }

    /// <summary>
    /// Updates texts of a Switcher component with those of a newly deseriallized one.
    /// </summary>
    public static void UpdateGHSwitcherComponent(GH_SwitcherComponent oldComp, GH_SwitcherComponent newComp)
    {
      // Evaluation units are matched by position. Each unit's input and output parameters are
      // copied the same way, including the full-name swap.
      foreach (var (oldUnit, newUnit) in oldComp.EvalUnits.Zip(newComp.EvalUnits, (o, n) => (oldUnit: o, newUnit: n)))
      {
        oldUnit.Name = newUnit.Name;
        oldUnit.DisplayName = newUnit.DisplayName;
        oldUnit.Description = newUnit.Description;

        foreach (var (oldInPlug, newInPlug) in oldUnit.Inputs.Zip(newUnit.Inputs, (o, n) => (oldInPlug: o, newInPlug: n)))
        {
          oldInPlug.Parameter.Name = newInPlug.Parameter.Name;
          oldInPlug.Parameter.NickName = newInPlug.Parameter.NickName;
          oldInPlug.Parameter.Description = newInPlug.Parameter.Description;

          if (Grasshopper.CentralSettings.CanvasFullNames)
          {
            (oldInPlug.Parameter.Name, oldInPlug.Parameter.NickName) =
              (oldInPlug.Parameter.NickName, oldInPlug.Parameter.Name);
          }
        }
        foreach (var (oldOutPlug, newOutPlug) in oldUnit.Outputs.Zip(newUnit.Outputs, (o, n) => (oldOutPlug: o, newOutPlug: n)))
        {
          oldOutPlug.Parameter.Name = newOutPlug.Parameter.Name;
          oldOutPlug.Parameter.NickName = newOutPlug.Parameter.NickName;
          oldOutPlug.Parameter.Description = newOutPlug.Parameter.Description;

          if (Grasshopper.CentralSettings.CanvasFullNames)
          {
            (oldOutPlug.Parameter.Name, oldOutPlug.Parameter.NickName) =
              (oldOutPlug.Parameter.NickName, oldOutPlug.Parameter.Name);
          }
        }
      }
      // Puts the fresh component on the old one's active unit, so that its Params line up with the
      // old Params before UpdateGHComponent pairs them by position.
      newComp.SwitchUnit(oldComp.ActiveUnit.Name, false, false);
      UpdateGHComponent(oldComp, newComp);

      // Layout data is copied only when both components use switcher attributes. The drop-down
      // items are replaced only if the old component has a drop-down.
      if (oldComp.Attributes is GH_SwitcherComponentAttributes oldCompAttr &&
        newComp.Attributes is GH_SwitcherComponentAttributes newCompAttr)
      {
        oldCompAttr.MinWidth = newCompAttr.MinWidth;
        if (oldCompAttr.UnitDrop != null)
        {
          oldCompAttr.UnitDrop.Items = newCompAttr.UnitDrop.Items;
        }
      }
    }
  }
}
