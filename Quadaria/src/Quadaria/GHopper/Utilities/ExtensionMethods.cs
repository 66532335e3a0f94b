using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.GUI;
using Grasshopper.GUI.Ribbon;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Utilities;
using static Quadaria.Utilities.IniConfigData;

namespace Quadaria.GHopper.Utilities
{

  /// <summary>
  /// Extension helpers for Grasshopper data trees, tree-size bookkeeping and unit conversion.
  /// </summary>
  public static class ExtensionsUtilities
  {
    /// <summary>
    /// Appends a item to the specified path, if the item contains valid data.
    /// Ensures the path otherwise.
    /// </summary>
    /// <typeparam name="T">Goo type</typeparam>
    /// <param name="tree">Tree</param>
    /// <param name="path">Branch to add the data to</param>
    /// <param name="item">Single item, can be of type Goo.</param>
    public static void AppendPathEnsured<T>(
      this GH_Structure<T> tree,
      GH_Path path,
      T item)
      where T : class, IGH_Goo
    {
      // Invalid or null items still create the branch so that branch indices stay aligned with
      // other outputs.
      if (item == null || !item.IsValid)
      {
        tree.EnsurePath(path);
        return;
      }

      tree.Append(item, path);
    }

    /// <summary>
    /// Appends a range of items to the specified path, if the items are not empty.
    /// Ensures the path otherwise.
    /// </summary>
    /// <typeparam name="T">Goo type</typeparam>
    /// <param name="tree">Tree</param>
    /// <param name="path">Branch to add the data to</param>
    /// <param name="collection">Collection of items to add, of type Goo.</param>
    public static void AppendPathEnsured<T>(
      this GH_Structure<T> tree,
      GH_Path path,
      IEnumerable<T> collection)
      where T : IGH_Goo
    {
      // An empty or null collection still creates the branch, keeping the tree structure parallel
      // to its inputs.
      if (collection == null || !collection.Any())
      {
        tree.EnsurePath(path);
        return;
      }

      tree.AppendRange(collection, path);
    }

    /// <summary>
    /// Updates the specified load orientation with the last selected entry of the button group.
    /// </summary>
    /// <param name="buttonGroup">Button group</param>
    public static void GetValueFrom(ref this LoadOrientation loadOrientation, MenuRadioButtonGroup buttonGroup)
    {
      // If several entries are set, the last set index wins; if none is set the orientation is
      // left unchanged. The pattern index is cast directly to the enum, so button order must match
      // enum values.
      List<bool> pattern = buttonGroup.GetPattern();
      for (int i = 0; i < pattern.Count; i++)
      {
        if (pattern[i])
        {
          loadOrientation = (LoadOrientation)i;
        }
      }
    }

    /// <summary>
    /// Updates the DataTreeStructure of the given additional Grasshopper trees.
    /// The highest known item count for that site is kept if the new tree doesn't exceed it.
    /// </summary>
    /// <typeparam name="T">Goo type</typeparam>
    /// <param name="tree_struct">Old DataTreeStructure which gets updated</param>
    /// <param name="trees">Additional trees for updating</param>
    public static void Update<T>(this DataTreeStructure tree_struct, params GH_Structure<T>[] trees)
      where T : IGH_Goo
    {
      // Keeps, per branch index, the maximum item count seen across all given trees.
      if (trees == null || !trees.Any())
      {
        return;
      }

      foreach (var tree in trees)
      {
        // If tree is null, just skip it
        if (tree is null)
        {
          continue;
        }

        // Ensure sufficient capacity
        tree_struct.setBranchCount(tree.Branches.Count);

        // Update all branches that will be replaced by new tree data
        for (int i = 0; i < tree.Branches.Count; i++)
        {
          tree_struct.item_count[i] = tree_struct.item_count[i] > tree.Branches[i].Count ? tree_struct.item_count[i] : tree.Branches[i].Count;
        }

        // Update remaining bounds by last known count
        if (tree.Branches.Count > 0)
        {
          // Branches past this tree's end are padded with its last branch's count, e.g. a tree
          // with counts 2,5 and a structure of 4 branches raises branches 2 and 3 to at least 5.
          int lastBranchCount = tree.Branches[tree.Branches.Count - 1].Count;
          for (int i = tree.Branches.Count; i < tree_struct.Count(); i++)
          {
            tree_struct.item_count[i] = tree_struct.item_count[i] > lastBranchCount ? tree_struct.item_count[i] : lastBranchCount;
          }
        }
      }
    }

    /// <summary>
    /// Duplicates the given tree of numbers and converts them to base units.
    /// </summary>
    /// <param name="numbers">List of numbers</param>
    public static GH_Structure<GH_Number> ToBase(this UnitConversion unitConversion, GH_Structure<GH_Number> numbers)
    {
      // Works on a duplicate so the caller's tree is left unchanged.
      GH_Structure<GH_Number> duplicate = numbers.Duplicate();
      for (int i = 0; i < duplicate.DataCount; i++)
      {
        duplicate.ElementAt(i).Value = unitConversion.toBase(duplicate.ElementAt(i).Value);
      }

      return duplicate;
    }
  }

  /// <summary>
  /// Conversions from Grasshopper goo to element IDs, GUIDs, load cases and node indices.
  /// </summary>
  public static class IGHGooExtensions
  {
    /// <summary>
    /// Accepts only strings (with invisible characters removed) and integers; any other goo type
    /// fails with a null ID.
    /// </summary>
    public static bool TryConvertToElementId(this IGH_Goo inputData, out string elementId)
      {
      if (inputData is null || !inputData.IsValid)
      {
        elementId = null;
        return false;
      }
      
      switch (inputData)
      {
        case GH_String gh_string:
          elementId = StringUtil.RemoveInvisibleChars(gh_string.Value);
          return true;
        case GH_Integer gh_integer:
          elementId = gh_integer.Value.ToString();
          return true;
        default:
          elementId = null;
          return false;
      }
    }

/// <summary>
    /// Tries to convert the given element ID to a string representation.
    /// </summary>
    /// <param name="inputData">The GH_Goo input data.</param>
    /// <param name="elementId">If successful, the element ID as string. Otherwise null.</param>
    /// <returns>
    /// <c>true</c> if the conversion is successful, otherwise <c>false</c>.
    /// </returns>
    [Obsolete]
    public static bool TryConvertElementIDOld(this IGH_Goo inputData, out string elementId)
    {
      if (inputData is null || !inputData.IsValid)
      {
        elementId = null;
        return false;
      }
      
      switch (inputData)
      {
        case GH_String gh_string:
          // The conversion from string to string is not straightforward.
          // It must be checked, if the string contains some invisible chars,
          // which are sometimes too hard to remove...
          elementId = StringUtil.RemoveInvisibleChars(gh_string.Value);
          return true;
        case GH_Integer gh_integer:
          // Simple conversion from GH_Integer to string...
          elementId = gh_integer.Value.ToString();
          return true;
        case GH_Element ghElement:
          // GH_Elements are not obsolete - they are only a special form of string.
          elementId = ghElement.Value.id;
          return true;
        default:
          elementId = null;
          return false;
      }
    }

    /// <summary>
    /// Tries to convert the ID from a goo type into a GUID value.
    /// </summary>
    /// <param name="inputData">The GH_Goo input data.</param>
    /// <param name="elementGuid">If succesful, the elements GUID. Otherwise an empty Guid.</param>
    /// <returns>
    /// <c>true</c> if the conversion is succesful, otherwise <c>false</c>
    /// </returns>
    public static bool TryConvertToGuid(this IGH_Goo inputData, out Guid elementGuid)
    {
      // Only element goo carries a GUID; strings and integers always fail here.
      if (inputData is null || !inputData.IsValid)
      {
        elementGuid = Guid.Empty;
        return false;
      }
      
      switch (inputData)
      {
        case GH_Element ghElement:
          // GH_Elements are not obsolete - they are only a special form of string...
          elementGuid = ghElement.Value.guid;
          return true;
        default:
          elementGuid = Guid.Empty;
          return false;
      }
    }

    /// <summary>
    /// Tries to convert the give input data into a string representing a
    /// load case out of the given load case IDs. If the input data
    /// is a string, it is simply returned along with the info whether it is a
    /// valid ID. If the input is an integer or a number, it is used as
    /// the index of the load case.
    /// </summary>
    /// <param name="inputData">The GH_Goo input data.</param>
    /// <param name="loadCasesIds">IDs of the available load cases.</param>
    /// <param name="loadCase">If succesful, the name of the load case. Otherwise null.</param>
    /// <returns>
    /// <c>true</c> if the conversion is successful, otherwise <c>false</c>
    /// </returns>
    public static bool TryConvertToLoadCase(
      this IGH_Goo inputData,
      IEnumerable<string> loadCasesIds,
      out string loadCase)
    {
      if (loadCasesIds is null)
      {
        loadCase = null;
        return false;
      }

      // Helper function that tries to get the specified index
      bool getCase(int index, out string localLoadCase)
      {
        // The ID sequence is materialised on every lookup, so one-shot enumerables are enumerated
        // once per call.
        List<string> loadCasesList = loadCasesIds.ToList();
        if (index < 0 || loadCasesList.Count <= index)
        {
          localLoadCase = null;
          return false;
        }
        else
        {
          localLoadCase = loadCasesList[index];
          return true;
        }
      }
      
      switch (inputData)
      {
        case GH_Number gh_number:
          // Numbers are truncated toward zero, so 1.9 selects index 1 and -0.5 selects index 0.
          return getCase((int)gh_number.Value, out loadCase);
        case GH_Integer gh_integer:
          return getCase(gh_integer.Value, out loadCase);
        case GH_String gh_string:
          // A string is returned even when it is not a known ID; only the return value tells
          // whether it matched.
          loadCase = gh_string.Value;
          return loadCasesIds.Contains(gh_string.Value);
        default:
          loadCase = null;
          return false;
      }
    }
    
    /// <summary>
    /// Resolves an integer index or a point to a node; the result is true only when no message was
    /// set.
    /// </summary>
    public static bool TryGetNodeIndex(this IGH_Goo inputData, Model model, out int nodeIndex, out string message)
    {
      message = null;
      nodeIndex = -1;

      var gh_point = new Point3();
      // Integers are tried before points, so goo convertible to both is read as an index.
      if (GHUtils.convert(inputData, ref nodeIndex))
      {
        // An out-of-range index is still written to nodeIndex; callers must check the return
        // value.
        if (nodeIndex < 0 || nodeIndex >= model.nodes.Count)
        {
          message = string.Format("Node-index {0} is out of bounds.", nodeIndex);
        }
      }
      else if (GHUtils.convert(inputData, ref gh_point))
      {
        // Point lookup uses the configured LimitDist tolerance; a negative result means no node in
        // range.
        nodeIndex = model.NodeInd(gh_point, IniConfig.LimitDist);
        if (nodeIndex < 0)
        {
          message = string.Format("Could not find node at {0}.", gh_point);
        }
      }
      else
      {
        message = "Could not convert values to an integer or point.";
      }
      return (message == null);
    }
  }

  public class CategoryName
  {
    public static string name() => "Quadaria3D";
  }


  public static class ComponentUtilities
  {
    public static void DialogSetFilepath(ref string filepath, string filter)
    {
      using (SaveFileDialog filepathDialog = new SaveFileDialog
      {
        Title = "Select location",
        InitialDirectory = string.Empty,
        Filter = filter
      })
      {
        // Cancelling or choosing a blank name sets filepath to null, not to its previous value.
        if (filepathDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(filepathDialog.FileName))
        {
          filepath = filepathDialog.FileName;
        }
        else
        {
          filepath = null;
        }
      }
    }

    /// <summary>
    /// Visible restores each component's given exposure; hidden overrides it. Components without a
    /// registered proxy are skipped.
    /// </summary>
    public static void SetToolbarVisibility(
      List<(GH_Component, GH_Exposure)> componentExposures,
      bool visible)
    {
      // Set new exposures
      if (visible)
      {
        foreach ((GH_Component component, GH_Exposure exposure) in componentExposures)
        {
          // Update proxy
          IGH_ObjectProxy proxy = (Instances.ComponentServer.ObjectProxies
            .FirstOrDefault(p => p.Guid == component.ComponentGuid));

          if (proxy != null)
          {
            proxy.Exposure = exposure;
          }
        }
      }
      else
      {
        foreach ((GH_Component component, GH_Exposure exposure) in componentExposures)
        {
          // Update proxy
          IGH_ObjectProxy proxy = (Instances.ComponentServer.ObjectProxies
            .FirstOrDefault(p => p.Guid == component.ComponentGuid));

          if (proxy != null)
          {
            proxy.Exposure = GH_Exposure.hidden;
          }
        }
      }

      // Reload toolbars
      var prop = typeof(GH_DocumentEditor).GetProperty("Ribbon",
        System.Reflection.BindingFlags.Instance |
        System.Reflection.BindingFlags.Public |
        System.Reflection.BindingFlags.NonPublic);
      var ribbon = prop?.GetValue(Instances.DocumentEditor) as GH_Ribbon;
      ribbon?.PopulateRibbon();
    }

    /// <summary>
    /// Converts one GH ID parameter into a list of strings that represent the IDs.
    /// In case of not convertible input, an appropriate error message is returned.
    /// </summary>
    /// <param name="in_gh_generic"> The parameter </param>
    /// <param name="values"> Output string list </param>
    /// <param name="msg"> Error output msg, in a case of failure</param>
    public static void GetElementIds(List<IGH_Goo> in_gh_generic, out List<string> values, out string msg)
    {
      msg = string.Empty;
      values = new List<string>();
      // Strings may hold several IDs separated by '|'; null items are skipped and the first
      // unsupported item stops processing with a message, keeping IDs collected so far.
      if (in_gh_generic.Count == 0)
      {
        return;
      }

      for (int i = 0; i < in_gh_generic.Count; i++)
      {
        if (in_gh_generic[i] != null)
        {
          switch (in_gh_generic[i])
          {
            case GH_String gh_string:
              values.AddRange(gh_string.Value.Split('|'));
              break;

            case GH_Integer gh_integer:
              values.Add(string.Empty + gh_integer.Value.ToString());
              break;

            default:
              msg = "Input item number " + i.ToString() + ": " + (in_gh_generic[i]).ToString() + " is no string or integer number.";
              return;
          }
        }
      }
    }

    /// <summary>
    /// Converts one GH ID parameter into a list of strings that represent the IDs.
    /// In case of not convertible input, an appropriate error message is returned.
    /// </summary>
    /// <param name="inGHGeneric"> The parameter </param>
    /// <param name="msg"> Error output msg, in a case of failure</param>
    /// <returns>Output string list</returns>
    public static IEnumerable<string> GetElementIds(
      List<IGH_Goo> inGHGeneric,
      out string msg)
    {
      msg = string.Empty;
      var values = new List<string>();
      if (inGHGeneric.Count == 0)
      {
        return values;
      }

      for (int i = 0; i < inGHGeneric.Count; i++)
      {
        if (inGHGeneric[i] != null)
        {
          switch (inGHGeneric[i])
          {
            case GH_String gh_string:
              values.AddRange(gh_string.Value.Split('|'));
              break;

            case GH_Integer gh_integer:
              values.Add(string.Empty + gh_integer.Value.ToString());
              break;

            default:
              msg = "Input item number " + i.ToString() + ": " + inGHGeneric[i].ToString() + " is no string or integer number.";
              return values;
          }
        }
      }

      return values;
    }

    /// <summary>
    /// Converts one GH ID parameter into lists of string and Guid that represent the IDs.
    /// If no IDs are found, the default ID is used.
    /// </summary>
    /// <param name="areElementsOrIdsGiven">Whether elements or IDs were supplied</param>
    /// <param name="defaultID">ID used if nothing could be converted</param>
    /// <param name="inGHElementsOrIds">Elements or IDs to convert</param>
    /// <returns>
    /// Tuple with input ids: The first item is the list of string ids, the second the list of guids
    /// </returns>
    public static Tuple<List<string>, List<Guid>> GetElementIds(
      bool areElementsOrIdsGiven,
      string defaultID,
      List<IGH_Goo> inGHElementsOrIds)
    {
      var values = new List<string>();
      var guids = new List<Guid>();

      // An item may add both string IDs and a GUID; the default ID is used only when both lists
      // end up empty, including when no elements were given.
      if (areElementsOrIdsGiven)
      {
        foreach (var inGhElem in inGHElementsOrIds)
        {
          if (inGhElem != null)
          {
            if (inGhElem.TryConvertToElementId(out string idString))
            {
              values.AddRange(idString.Split('|'));
            }

            if (inGhElem.TryConvertToGuid(out Guid guid))
            {
              guids.Add(guid);
            }
          }
        }
      }
      
      if (!values.Any() && !guids.Any())
      {
        values.Add(defaultID);
      }

      return new Tuple<List<string>, List<Guid>>(values, guids);
    }

    /// <summary>
    /// Gets the path to the grasshopper IO file based on the location of this script
    /// </summary>
    /// <exception cref="Exception"></exception>
    public static string GetFileLocation(this GH_Component component)
    {
      var doc = component.OnPingDocument();
      // Unsaved documents have no file path, so both location helpers throw.
      if (doc is null) throw new Exception("Evaluating filepath failed.\nThe script needs to be saved first.");
      // Removes the project file name from the full path, leaving its folder; every occurrence of
      // that name in the path is removed.
      return doc.FilePath.Replace(doc.Properties.ProjectFileName, string.Empty).Trim();
    }

    public static string GetDefaultExportLocation(this GH_Component component)
    {
      GH_Document doc = component.OnPingDocument();
      if (doc is null)
      {
        throw new Exception("Evaluating filepath failed.\nThe script needs to be saved first.");
      }

      // Gives the document folder joined with the document name without extension, e.g. C:\a\b.gh
      // becomes C:\a\b.
      return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(doc.FilePath) ?? "", System.IO.Path.GetFileNameWithoutExtension(doc.FilePath));
    }
  }
}
