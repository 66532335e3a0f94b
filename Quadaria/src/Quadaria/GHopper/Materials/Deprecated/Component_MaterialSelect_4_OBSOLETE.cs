/*
 * Hidden Grasshopper component that picks materials from a connected list, or from the material
 * properties file when none is connected, and outputs copies tagged with element ids.
 * SolveInstance reads Name|Ind in one of three ways: as an integer list index, as an exact name
 * ignoring case, or, after a leading '&', as a regular expression; an empty string selects every
 * material. The family dropdown and then the name dropdown narrow that result through
 * PreselectMaterial, which refills each dropdown from the current matches on every solve, and
 * changing either dropdown re-runs the solution. Each surviving material is cloned and given the
 * ids: all of them on a single match, otherwise one id per material.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;

using Grasshopper.Kernel;

using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Materials;
using Quadaria.Utilities;
using Grasshopper;
using Grasshopper.Kernel.Types;

namespace Quadaria.GHopper.Materials.Deprecated
{
  /// <summary>
  /// Has a fixed GUID and hidden exposure, so saved definitions that use it can still load while it
  /// stays off the component tab.
  /// </summary>
  public class Component_MaterialSelect_4_OBSOLETE : GH_ExtendableComponent
  {
    /// <summary>
    /// Created once in Setup and then refilled and read on each solve; their selected position is
    /// what carries the user's filter between runs.
    /// </summary>
    private MenuDropDown _familyDrop;
    private MenuDropDown _nameDrop;

    /// <summary>
    /// Used as the only id when no element input converts, so selIds is never empty when ids are
    /// paired with materials.
    /// </summary>
    private static readonly string DefaultID = string.Empty;

    public Component_MaterialSelect_4_OBSOLETE() : base(
      "Material Selection (Quadaria3D)",
      "MatSelect",
      "Lets you select a materials by name or regular expression from a list of materials.",
      CategoryName.name(),
      SubCategoryName.material())
    {
      Hidden = true;
    }

    public override Guid ComponentGuid
    {
      // Grasshopper matches saved components by this GUID, so changing it would stop existing
      // definitions from finding this component.
      get { return new Guid("{F44A3275-3C70-43DE-AD89-591BF9DAA9F6}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }

    protected override Bitmap Icon
    {
      get
      {
        return Properties.Resources.MaterialSelection;
      }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {      
      // SolveInstance reads inputs by position (0 ids, 1 name or index, 2 materials), so
      // reordering these registrations changes which data each index receives.
      pManager.AddGenericParameter("Elements|Identifiers", "Elems|Ids", "Identifiers of beams of beams with identifiers to attach a material to.", GH_ParamAccess.list);
      Params.Input[0].Optional = true;
      pManager.AddGenericParameter("Name or list index of material", "Name|Ind", "Name of material to select (e.g. 'S235 # Steel') or index of cross section in list. Material names are converted to lower case. Everything that comes after '#' is a comment", GH_ParamAccess.item);
      Params.Input[1].Optional = true;
      pManager.AddParameter(new Param_FemMaterial(), "Materials", "Mat", "Input list of materials to select from", GH_ParamAccess.list);
      Params.Input[2].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_FemMaterial(), "Material", "Mat", "Material properties");
    }

    protected override void Setup(GH_ExtendableComponentAttributes attr)
    {
      var panelSelect = new MenuPanel(0, "panel_select")
      {
        Name = "Controls the range of selected materials.",
        Header = "Controls the range of selected materials."
      };

      var menuSelection = new GH_ExtendableMenu(0, "menu_select")
      {
        Name = "Select",
        Header = "Widgets to control the range of selected materials."
      };

      var lblType = new MenuStaticText()
      {
        Text = "Family",
        Header = "Select the family of materials."
      };
      _familyDrop = new MenuDropDown(2, "dropdown_family", "family")
      {
        VisibleItemCount = 5
      };
      // A dropdown change expires the solution so the family or name filter is applied straight
      // away.
      _familyDrop.ValueChanged += _typeDrop__valueChanged;
      _familyDrop.Header = $"Set here the family of materials.\n";

      var lblGrade = new MenuStaticText()
      {
        Text = "Name",
        Header = "Select the name of the material.",
      };
      _nameDrop = new MenuDropDown(4, "dropdown_grades", "grades")
      {
        VisibleItemCount = 5
      };
      _nameDrop.ValueChanged += _gradeDrop__valueChanged;
      _nameDrop.Header = $"Set here the grade of material.\n";

      panelSelect.AddControl(lblType);
      panelSelect.AddControl(_familyDrop);
      panelSelect.AddControl(lblGrade);
      panelSelect.AddControl(_nameDrop);

      menuSelection.AddControl(panelSelect);

      attr.AddMenu(menuSelection);
    }

    protected override void SolveInstance(IGH_DataAccess da)
    {
      // get input list of ids (elements/nodes), this is not mandatory, if the
      // list is missing, the material will be the default value for the model

      var ghIds = new List<IGH_Goo>();
      // Each item goes through TryConvertElementIDOld, and its success flag is paired with the
      // converted id for SelectWhere.
      var hasSelection = da.GetDataList(0, ghIds);

      var selIds = new List<string> ();
      if (hasSelection)
      {
        selIds = ghIds.SelectWhere(i => (i.TryConvertElementIDOld(out var id), id)).ToList();
      }

      // Adds the default id when no id remains, so the pairing loops at the end always have at
      // least one entry.
      if (!selIds.Any())
      {
        selIds.Add(DefaultID);
      }

      // list of materials to choose from

      var materials = new List<FemMaterial>();
      var ghMaterials = new List<GH_FemMaterial>();
      // With no materials connected, the table from the material properties file is used; if
      // reading it throws, the method returns without setting any output.
      if (!da.GetDataList(2, ghMaterials))
      {
        // if materialIn was not set, we take the default input

        try
        {
          materials = FemMaterial_TableReader.readMaterialTable(PathUtil.MaterialPropertiesFile());
        }
        catch (Exception)
        {
          return;
        }
      }
      else
      {
        materials = FromGH.Values(ghMaterials);
      }

      // selection container

      var matList = new List<FemMaterial>();

      // Starts as an empty string so that, if GetData leaves it unchanged, the string branch runs
      // and selects every material.
      IGH_Goo ghSelectMat = new GH_String(string.Empty);
      da.GetData(1, ref ghSelectMat);
      
      var nameOrRegexStr = string.Empty;
      var idx = 0;

      // Integer conversion is tried before string conversion, so an integer input such as 2 picks
      // materials[2] directly and skips name matching.
      if (GHUtils.convert(ghSelectMat, ref idx))
      {
        // convert to materials to int selector if possible
        matList.Add(materials[idx]);
      }
      else if (GHUtils.convert(ghSelectMat, ref nameOrRegexStr))
      {
        // remove comments and whitespaces
        nameOrRegexStr = StringUtil.LineTrim(StringUtil.RemoveComments(nameOrRegexStr));

        // empty selection string selects all materials

        if (string.IsNullOrEmpty(nameOrRegexStr))
        {
          foreach (var mat in materials)
          {
            matList.Add((FemMaterial)mat.Clone());
          }
        }
        else
        {
          // discern if a simple string or 
          // a regular expression is sent as an input

          if (!nameOrRegexStr.StartsWith("&"))
          {
            // try a simple match

            foreach (var mat in materials)
            {
              // Both sides are lowered before comparing, so 's235' matches a material named
              // 'S235', and several equal names all match.
              if (mat.name.ToLower() == nameOrRegexStr.ToLower())
              {
                matList.Add((FemMaterial)mat.Clone());
              }
            }
          }
          else
          {
            // try as a regular expression

            Regex regexSelector;
            // Drops the leading '&': '&^S2' becomes the pattern '^S2', which is matched
            // case-sensitively and, because of the anchor, only at the start, picking both 'S235'
            // and 'S275'.
            var regex = nameOrRegexStr.Substring(1, nameOrRegexStr.Length - 1);
            try
            {
              regexSelector = new Regex(regex);
            }
            catch (Exception e)
            {
              // A pattern that fails to parse is rethrown with the pattern text, so the component
              // error shows which expression failed.
              throw new Exception("Error in regular expression '" + regex + "':\n" +
                e.Message + "\n");
            }
            foreach (var mat in materials)
            {
              if (regexSelector.IsMatch(mat.name))
              {
                matList.Add((FemMaterial)mat.Clone());
              }
            }
          }
          // Only the name and regex branches reach this check; the select-all branch passes an
          // empty material list on without an error.
          if (matList.Count == 0)
          {
            throw new Exception("Could not find material that matches '" +
              nameOrRegexStr + "'");
          }
        }
      }
      else
      {
        throw new Exception("Wrong type in input-plug 'Name|Ind'");
      }

      // apply optional preselection filtering
      matList = PreselectMaterial(matList, 0, _familyDrop);
      // Runs on what the family filter kept, so the name dropdown lists only names within the
      // chosen family.
      matList = PreselectMaterial(matList, 1, _nameDrop);

      // apply [ids] and wrap material into Goo wrapper

      if (matList.Count == 1)
      {
        // Cloned again even when the selection step already cloned it, so the index branch, which
        // added the input object itself, also outputs a copy.
        matList[0] = (FemMaterial)matList[0].Clone();
        matList[0].cloneBeamIDs();
        // Every id goes onto the single material: with ids a and b and one match, the output is
        // one material carrying both ids.
        foreach (var id in selIds)
          matList[0].AddBeamId(id);
      }
      else
      {
        // The loop reads selIds[i] for each material, so blowUp must leave at least matList.Count
        // ids; material i then gets id i, e.g. three matches and ids a, b, c give one id each.
        Utils.blowUp(selIds, matList.Count);
        for (int i = 0; i < matList.Count; ++i)
        {
          matList[i] = (FemMaterial)matList[i].Clone();
          matList[i].cloneBeamIDs();
          matList[i].AddBeamId(selIds[i]);
        }
      }

      // result

      da.SetDataList(0, ToGH.Values(matList));
    }

    private void _typeDrop__valueChanged(object sender, EventArgs e)
    {
      ExpireSolution(true);
    }

    private void _gradeDrop__valueChanged(object sender, EventArgs e)
    {
      ExpireSolution(true);
    }

    private void UpdateDropDownMenu(MenuDropDown ddList, List<string> mats)
    {
      // The selection is kept by position, not by text, so if the traits change between solves the
      // same position can point to a different entry.
      int selectedIdx = ddList.Value;
      ddList.Clear();

      if (mats.Count > 0)
      {
        // Once refilled, position 0 is '---all---', which puts trait k at position k+1;
        // PreselectMaterial undoes this offset with Value - 1.
        ddList.AddItem("---all---", "---all---", false);

        for (int i = 0; i < mats.Count; ++i)
        {
          ddList.AddItem(mats[i], mats[i], false);
        }

        // The old position is restored only when it still exists in the refilled list.
        if (ddList.Items.Count > selectedIdx)
        {
          ddList.Value = selectedIdx;
        }
      }
    }

    private List<FemMaterial> PreselectMaterial(
      List<FemMaterial> mats,
      int traitInd,
      MenuDropDown ddList)
    {
      // The dictionary only removes duplicates, while traitList keeps first-seen order: families
      // steel, steel, timber give the list steel, timber.
      var matsDict = new Dictionary<string, bool>();
      var traitList = new List<string>();

      foreach (var mat in mats)
      {
        var trait = mat.trait(traitInd);
        if (!matsDict.TryGetValue(trait, out bool exists))
        {
          matsDict[trait] = true;
          traitList.Add(trait);
        }
      }

      UpdateDropDownMenu(ddList, traitList);

      // Value 0 is '---all---' and returns the input unchanged; with the list above, Value 2 reads
      // traitList[1] = timber and keeps only timber materials.
      if (ddList.Value != 0)
      {
        var matListOut = new List<FemMaterial>(mats.Count);
        var trait = traitList[ddList.Value - 1];
        foreach (var mat in mats)
        {
          if (trait == mat.trait(traitInd))
            matListOut.Add(mat);
        }
        return matListOut;
      }

      return mats;
    }
  }
}
