using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Properties;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;


namespace Quadaria.GHopper.CrossSections.Deprecated
{
  /// <summary>
  /// Grasshopper.Kernel.GH_Component method SubComponent_ModifyCroSecShell_0_Deprecated.
  /// Enthält die Methoden zum Einfügen der Komponente ins Grasshopper-Canvas und aller Ein- und Ausgabemöglichkeiten.
  /// Dafür sind das Überschreiben von 'name()' und 'registerEvaluationUnits()' nötig.
  /// Optional ist das Überschreiben von 'display_name()', wenn der Anzeigename der GH-Komponente
  /// vom Komponenten-Name (= Klassen-Name) soll.
  /// Die einzelnen Ein- bzw. Ausgabemöglichkeiten - genannt 'Plugs' (Steckplätze) - werden
  /// auch hier definiert.
  /// Desweitere sind hier die Berechnung der Elemente und Abgabe der Werte.
  /// </summary>
  public class SubComponent_ModifyCroSecShell_0_Deprecated : SubComponent
  {
    /// <summary>
    /// The wrapped component is handed to the base class; this type adds only its shell plugs and
    /// evaluation.
    /// </summary>
    public SubComponent_ModifyCroSecShell_0_Deprecated(IGH_Component component) : base(component)
    {
    }

    /// <summary>
    /// 'name()' ist der interne Name der Komponente, z.B. für den 'downstream_connection_name'.
    /// Er kommt daher ohne Leerzeichen, Sonderzeichen und 'Geschütztes' aus und sollte nur 2-Zeichen-ID-tags (Vorsilben: Bestimmer_ oder Param_) bekommen.
    /// </summary>
    public override string name()
    {
      return "Shell";
    }

    public override string display_name()
    {
      return "Shell";
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      // Only the centimetre conversion is needed here, because the sole numeric input is a height.
      UnitConversion u = UnitsConversionFactory.Conv().cm();

      EvaluationUnit evalUnit = new EvaluationUnit(
        name(),
        display_name(),
        "Modifies the properties of a given shell cross section on the fly. If no cross section is given it modifies cross sections defined via cross section name when the model is assembled. Regular expressions (they start with '&') can be used to specify more than one cross section to be modified.", /* description */
        null /* no custom component class */ )
      {
        Icon = Properties.Resources.ModifyShellCrossSection,
      };

      mngr.RegisterUnit(evalUnit);

      // Plugs

      // cross section
      evalUnit.RegisterInputParam(
        new Param_CrossSection(),
        "CroSec",
        "CroSec",
        "Cross section to modify on the fly or no input if modification shall take place in the model based on the name of the cross section.",
        GH_ParamAccess.item
      );
      // With no cross section connected, the description says the change is applied in the model
      // through the section name, which may be a regular expression starting with '&'.
      evalUnit.Inputs[0].Parameter.Optional = true;

      // name
      evalUnit.RegisterInputParam(
        new Param_String(),
        "Type name of cross section",
        "Name",
        "The Type name serves to identify a cross section uniquely upon selection from a cross section table.",
        GH_ParamAccess.item
      );
      evalUnit.Inputs[1].Parameter.Optional = true;

      // family
      evalUnit.RegisterInputParam(
        new Param_String(),
        "Family name of cross section",
        "Family",
        "Family name of cross section: defines a group of cross sections for cross section optimization.",
        GH_ParamAccess.item
      );
      evalUnit.Inputs[2].Parameter.Optional = true;

      // ids of elements
      evalUnit.RegisterInputParam(
        new Param_String(),
        "Elem Ids",
        "Elem Ids",
        "List of identifier of elements to attach cross section to.",
        GH_ParamAccess.list
      );
      // Elem Ids is a list plug, so several elements can be given the section in one go.
      evalUnit.Inputs[3].Parameter.Optional = true;

      // heights
      evalUnit.RegisterInputParam(
        new Param_Number(),
        "Heights " + u.unitB,
        "Heights",
        "List of heights " + u.unitB + " of the cross-section given in centimeter if >0. The items in the list act on the corresponding faces of the mesh. The last height is used as the default in case that there are less list entries than mesh faces.",
        GH_ParamAccess.list
      );
      evalUnit.Inputs[4].Parameter.Optional = true;

      // menu for geometry inputs
      GH_ExtendableMenu menu_geometry = new GH_ExtendableMenu(0/*index*/, "menu_geometry")
      {
        Name = "Geometry",
      };
      menu_geometry.Collapse();

      evalUnit.AddMenu(menu_geometry);
      // Only the heights plug goes into the geometry group. Inputs 0 to 3 stay visible at all
      // times.
      menu_geometry.RegisterInputPlug(evalUnit.Inputs[4]);
    }

    /// <summary>
    /// Hier wird das Berechnen der Elemente vorgenommen und alle Rückgaben gemacht.
    /// </summary>
    public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;

      UnitConversion u = UnitsConversionFactory.Conv().cm();

      GH_CrossSection gh_cs = null;
      // With no section connected, a CroSec_ShellModifier placeholder is wrapped and then edited.
      if (!DA.GetData(0, ref gh_cs))
      {
        gh_cs = new GH_CrossSection(new CroSec_ShellModifier());
      }
      // The section is handled as a CroSec, so shells and their modifiers are edited too. If the
      // cast gives null, the method returns without setting any output.
      CroSec cs = gh_cs.Value;
      if (cs == null) return;
      // The clone is edited, so the object coming from upstream stays unchanged.
      cs = cs.Clone();

      // read inputs
      {
        GH_String s = null;
        if (DA.GetData(1, ref s))
        {
          cs.name = s.Value;
        }
        if (DA.GetData(2, ref s))
        {
          cs.family = s.Value;
        }
      }
      {
        List<GH_String> elem_ids = new List<GH_String>();
        // As with beams, the element ids are replaced rather than extended: clone, then clear,
        // then add the connected ids.
        if (DA.GetDataList(3, elem_ids))
        {
          cs.cloneElemIds();
          cs.clearElemIds();

          foreach (GH_String id in elem_ids)
          {
            cs.AddElemId(id.Value);
          }
        }
      }
      {
        List<double> heights = new List<double>();
        // The plug is a list: each height acts on the corresponding face. They are converted
        // from centimetres, so 20 cm becomes 0.2 when the base unit is the metre.
        if (DA.GetDataList(4, heights))
        {
          cs.modifyHeights(u.toBase(heights));
        }
      }

      DA.SetData(0, new GH_CrossSection(cs));
    }
  }
}
