/*
 * Hidden Grasshopper component that selects materials from a connected list, or from the material
 * properties file when none is connected, and outputs copies tagged with element ids and an
 * optional colour. SolveInstance resolves Name|Ind as an integer index, a case-insensitive exact
 * name, or a regular expression after a leading '&'; an empty string selects everything. The
 * family dropdown and then the name dropdown narrow the selection through PreselectMaterial, which
 * refills both lists from the current matches on every solve, and changing either dropdown expires
 * the solution so it runs again. The remaining materials are cloned, given the ids (all on one
 * material, or one per material) and all given the same colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Materials;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Materials.Deprecated
{
  /// <summary>
  /// Component MaterialSelect
  /// </summary>
  public class Component_MaterialSelect_5_OBSOLETE : GH_ExtendableComponent
  {
    /// <summary>
    /// Created in Setup and refilled by PreselectMaterial on each solve; the selected position of
    /// each dropdown is what keeps the user's filter between runs.
    /// </summary>
    private MenuDropDown _familyDrop;
    private MenuDropDown _nameDrop;

    /// <summary>
    /// Used as the single id when no element input converts, which keeps selIds non-empty for the
    /// pairing at the end of SolveInstance.
    /// </summary>
    private static readonly string DefaultID = string.Empty;

    public Component_MaterialSelect_5_OBSOLETE() : base(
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
      // Grasshopper identifies saved instances by this GUID, so it must stay fixed for existing
      // definitions to keep loading.
      get { return new Guid("{3E34DC4C-D070-4A32-A9B9-A62C93377696}"); }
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
      // AddParameter returns the new input's index, which is used to mark it optional;
      // SolveInstance reads by position: 0 materials, 1 name or index, 2 ids, 3 colour.
      int i = pManager.AddParameter(new Param_FemMaterial(), "Materials", "Mat", "Input list of materials to select from", GH_ParamAccess.list);
      Params.Input[i].Optional = true;

      i = pManager.AddGenericParameter("Name or list index of material", "Name|Ind", "Name of material to select (e.g. 'S235 # Steel') or index of cross section in list. Material names are converted to lower case. Everything that comes after '#' is a comment", GH_ParamAccess.item);
      Params.Input[i].Optional = true;
                  
      i = pManager.AddGenericParameter("Elements|Identifiers", "Elems|Ids", "Identifiers of beams of beams with identifiers to attach a material to.", GH_ParamAccess.list);
      Params.Input[i].Optional = true;

      i = pManager.AddColourParameter("Color", "Color", "Colour of the material.", GH_ParamAccess.item);
      Params.Input[i].Optional = true;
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
      // Either dropdown changing expires the solution, so the filters are reapplied at once.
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
      // list of materials to choose from

      var materials = new List<FemMaterial>();
      var ghMaterials = new List<GH_FemMaterial>();
      // With no materials connected, the material properties file is read instead; if that throws,
      // the method returns with no output set.
      if (!da.GetDataList(0, ghMaterials))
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

      // get input list of ids (elements/nodes), this is not mandatory, if the
      // list is missing, the material will be the default value for the model

      var ghIds = new List<IGH_Goo>();
      // Ids come from input 2 here; each item is passed through TryConvertElementIDOld, and its
      // success flag is paired with the id for SelectWhere.
      var hasSelection = da.GetDataList(2, ghIds);

      var selIds = new List<string>();
      if (hasSelection)
      {
        selIds = ghIds.SelectWhere(i => (i.TryConvertElementIDOld(out var id), id)).ToList();
      }

      if (!selIds.Any())
      {
        // Without any converted id, one default id is added so both pairing branches below have an
        // entry to use.
        selIds.Add(DefaultID);
      }

      // get optional color

      var ghColor = new GH_Colour();
      // Stays null unless a colour is connected, and that null is still written to every output
      // material below.
      Color? color = null;
      if (da.GetData(3, ref ghColor))
      {
        color = ghColor.Value;
      }

      // selection container

      var matList = new List<FemMaterial>();

      // Starts as an empty string, so if GetData leaves it unchanged the string branch selects
      // every material.
      IGH_Goo ghSelectMat = new GH_String(string.Empty);
      da.GetData(1, ref ghSelectMat);

      var nameOrRegexStr = string.Empty;
      var idx = 0;

      // Integer conversion comes first, so an integer input such as 0 takes materials[0] directly
      // without any name matching.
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
              // Both names are lowered before comparing: input 's355' matches 'S355', and every
              // material with that name is kept.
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
            // Removes the '&' prefix: '&S3' becomes the pattern 'S3', which matches
            // case-sensitively anywhere in the name, so 'S355' matches but 's355' does not.
            var regex = nameOrRegexStr.Substring(1, nameOrRegexStr.Length - 1);
            try
            {
              regexSelector = new Regex(regex);
            }
            catch (Exception e)
            {
              // A pattern that fails to parse is rethrown with its text and the parser message, so
              // the component error names the bad expression.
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
          // Only non-empty selection strings are checked; the select-all branch lets an empty
          // material list through without an error.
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
      // Filtering by name after family means the name dropdown shows only names present in the
      // chosen family.
      matList = PreselectMaterial(matList, 1, _nameDrop);

      // apply [ids] and [color] and wrap material into Goo wrapper

      if (matList.Count == 1)
      {
        // Cloning here also covers the index branch, which added the input object itself rather
        // than a copy.
        matList[0] = (FemMaterial)matList[0].Clone();
        matList[0].cloneBeamIDs();
        // A single match takes every id: ids a, b, c give one material carrying all three.
        foreach (var id in selIds)
          matList[0].AddBeamId(id);
        matList[0].color = color;
      }
      else
      {
        // The loop below reads selIds[i] for each material, so blowUp must leave at least
        // matList.Count ids; with three matches and ids a, b, c, each material gets one id.
        Utils.blowUp(selIds, matList.Count);
        for (int i = 0; i < matList.Count; ++i)
        {
          matList[i] = (FemMaterial)matList[i].Clone();
          matList[i].cloneBeamIDs();
          matList[i].AddBeamId(selIds[i]);
          // Every material gets the same colour value, including null when no colour was
          // connected.
          matList[i].color = color;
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
      // Keeps the selected position, not the text, so after the traits change the same position
      // may select a different entry.
      int selectedIdx = ddList.Value;
      ddList.Clear();

      if (mats.Count > 0)
      {
        // After the refill, position 0 is '---all---' and trait k sits at position k+1, matching
        // the Value - 1 lookup in PreselectMaterial.
        ddList.AddItem("---all---", "---all---", false);

        for (int i = 0; i < mats.Count; ++i)
        {
          ddList.AddItem(mats[i], mats[i], false);
        }

        // The earlier position is reapplied only if the refilled list is long enough to contain
        // it.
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
      // The dictionary only removes duplicates, while traitList keeps first-seen order: names
      // S235, S235, S355 give the list S235, S355.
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

      // Value 0 means '---all---' and returns the list unchanged; with the list above, Value 2
      // reads traitList[1] = S355 and keeps only materials with that trait.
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
