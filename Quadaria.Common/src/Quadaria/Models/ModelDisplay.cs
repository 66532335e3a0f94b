using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Materials;
using Quadaria.Nodes;
using Quadaria.Utilities;
using Newtonsoft.Json;
using Point3 = Quadaria.Geometry.Point3;


namespace Quadaria.Models
{
  [DataContract]
  [Serializable]
  public class ModelDisplay: ICloneable, ISerializable
  {
    #region fields and data members

    [DataMember]
    public string StateSelection = null;

    [DataMember]
    public BasicDisplay basic = new BasicDisplay();

    [DataMember]
    public BeamDisplay beam = new BeamDisplay();

    [DataMember]
    public ShellDisplay shell = new ShellDisplay();

    [DataMember]
    public ReactionDisplay reaction = new ReactionDisplay();

    [NonSerialized] [JsonIgnore] private object _lock = new object();

    [NonSerialized] [JsonIgnore]
    private StateSelectorSet _stateSelectorSet = new StateSelectorSet();

    #endregion fileds and data members

    #region constructors and (de)serialization

    /// <summary>
    /// Counterpart of GetObjectData: the keys read here must match the keys written there exactly.
    /// The lock and the state selector set are not stored, so after loading the selector set is
    /// left unset until SetDisplayLoadCase runs again.
    /// </summary>
    protected ModelDisplay(SerializationInfo info, StreamingContext context)
    {
      this.basic = ((BasicDisplay) info.GetValue("BasicDisplay", typeof(BasicDisplay)));
      this.beam = ((BeamDisplay) info.GetValue("BeamDisplay", typeof(BeamDisplay)));
      this.shell = ((ShellDisplay) info.GetValue("ShellDisplay", typeof(ShellDisplay)));
      this.reaction = ((ReactionDisplay) info.GetValue("ReactionDisplay", typeof(ReactionDisplay)));
      this.StateSelection = ((string) info.GetValue("StateSelection", typeof(string)));
    }

    public ModelDisplay() { }

    #endregion constructors and (de)serialization

    #region properties
    public StateSelectorSet StateSelectorSet => _stateSelectorSet;
    #endregion properties

    #region methods

    /// <summary>
    /// make a copy of this ModelDisplay
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
      // The shallow copy still shares StateSelection and the state selector set with the source.
      // Only the four display parts are cloned, so changing them on the copy leaves the source
      // unchanged.
      ModelDisplay newModelDisplay = (ModelDisplay) MemberwiseClone();
      newModelDisplay.reaction = (ReactionDisplay)reaction.Clone();
      newModelDisplay.shell = (ShellDisplay)shell.Clone();
      newModelDisplay.beam = (BeamDisplay)beam.Clone();
      newModelDisplay.basic = (BasicDisplay)basic.Clone();
      return newModelDisplay;
    }

    public ModelDisplay PreviewDisabled()
    {
      // Each sub-display's PreviewDisabled clones again, so the first clone only matters for the
      // fields that are not display parts.
      var newModelDisplay = (ModelDisplay) this.Clone();
      newModelDisplay.shell = shell.PreviewDisabled();
      newModelDisplay.beam = beam.PreviewDisabled();
      newModelDisplay.basic = basic.PreviewDisabled();
      newModelDisplay.reaction = reaction.PreviewDisabled();
      return newModelDisplay;
    }

    /// <param name="model"></param>
    public void setVisibility(Model model)
    {
      // make a hard copy of the model to be displayed
      // in order to keep the sacred flow unchanged
      model.cloneElements();
      // Nodes and elements are cloned before visibility flags are written, so the flags land on
      // copies held by this model and not on instances it shares.
      model.cloneNodes();

      /* Quadaria3D's algorithm for determining what FE-elements of a model are drawn:
      *  Initially all nodes shall be invisible.
      *  Nodes whose corresponding FE-element are visible shall be made visible.
      *  Initially all FE-elements are made visible. 
      *  Then those which are specified in basic.visible_elem_ids shall stay visible, but all others become invisible.
      *  Finally those FE-elements which are completely outside of the geometrical selection
      *  are made invisible.
      *  
      *  Coder's Note:
      *  A FE-element 'e' is inside a selection 's'
      *  if all nodes of 'e' are within 's'.
      *  If any node of 'e' lies outside of 's', than 'e' shall not be 
      *  considered as being inside 's'.
       * */

      // Make all nodes invisible
      foreach (Node node in model.nodes)
          node.is_visible = false;

      // Make all FE-elements visible.
      if (basic.visible_elem_ids.Count == 0)
      {
        // With no ids listed, every active element starts visible, and inactive ones stay hidden.
        foreach ( var elem in model.elems)
          elem.is_visible = elem.IsActive;
      }

      // Make all FE-elements invisible.
      else
      {
        foreach ( var elem in model.elems)
          elem.is_visible = false;
        {
          // The display setting may specify FE elements
          // by single indices or by ranges.
          // Example:
          // '2-5','31','GE13/3-13','[bB][12]'
          //
          // The '-' (1-based) indicates element ranges.
          // The range start and end are included in the range.
          // The '/' is the separator needed for subelement
          // ranges. Here ranges refer to 1-D (line) elements only,
          // such as GE...
          

          // the following code first filters out
          // all overlapping id-matches
          var visible_ranges = new Dictionary<string,List<int>>(basic.visible_elem_ids.Count);
          // Entries are grouped by the part before '/'. For example '3/1/4' and '3/7' give key '3'
          // with sub-element ids [1, 4, 7]. A repeated plain id or pattern is kept only once.
          foreach (var ss in basic.visible_elem_ids)
          {
            // A regular expression is passed through whole as a key, and no sub-element ids are
            // taken from it, even if it contains '/'.
            if (UtilsRegularExpression.IsRegularExpression(ss))
            {
              if (!visible_ranges.ContainsKey(ss))
              {
                visible_ranges[ss] = new List<int>();
              }

              continue;
            }
            else if (ss.Contains('/'))
            {
              string[] elem_info = ss.Split('/');
              if (!visible_ranges.ContainsKey(elem_info[0]))
              {
                visible_ranges[elem_info[0]] = new List<int>();
              }

              // Each part after '/' is a single integer or an inclusive range such as '3-13'.
              visible_ranges[elem_info[0]].AddRange(
                elem_info.Skip(1).SelectMany(s =>
                {
                  var bounds = s.Split('-');
                  int lo = Int32.Parse(bounds[0]);
                  int hi = Int32.Parse(bounds[bounds.Length - 1]);
                  return Enumerable.Range(lo, hi - lo + 1);
                }));
              continue;
            }
            else
            {
              if (!visible_ranges.ContainsKey(ss))
              {
                visible_ranges[ss] = new List<int>();
              }
            }                               
          }
          // elementsByID is capable to process multiple ids at once
          foreach (var kvp in visible_ranges)
          {
            // Keys are looked up one at a time, so an element matched by two keys ends up with the
            // sub-element ids of whichever key comes last.
            foreach (var elem in model.elementsByID(new List<string>()
                     {
                       kvp.Key
                     }))
            {
              elem.is_visible = elem.IsActive;
              elem.visibleSubelementIds = kvp.Value;
            }
          }
        }
      }

      // In a second step all FE-elements (chosen for displaying)
      // which lie completely outside of the geometrical selections
      // are being made invisible.
      // A FE-element is considered inside a geo-selection
      // if all its element nodes are within the geo-selection.
      {
        // With no geometry selections nothing is filtered. Otherwise an element stays visible only
        // if it is inside at least one selection.
        if (basic.GeometrySelections.Any())
        {
          // iterate over elements
          foreach (var elem in model.elems)
          {
            // test if elem is completely outside of the selection
            if (!basic.GeometrySelections
                  .Any(selection => elem.is_inside(selection)))
            {
              // if impossible then switch visibility off
              elem.is_visible = false;
            }
          }
        }

        // Make visible all nodes
        // which belong to visible elements
        foreach (var elem in model.elems)
        {
          // Node visibility is worked out last, so it reflects both the id filter and the geometry
          // filter.
          if (!elem.is_visible)
            continue;
          foreach (var ni in elem.node_inds)
            model.nodes[ni].is_visible = true;
        }

      } // end of filering visible elements geometrically
    } // end of function

    [Obsolete]
    public void SetDisplayLoadCase(Model model, int loadCaseCombiInd, string resultSelection)
    {
      // An index outside the list of combinations leaves resultSelection unchanged, and it is then
      // treated as a full selection string.
      if (loadCaseCombiInd >= 0 && loadCaseCombiInd < model.lcActivation.LoadCaseCombinations.Count)
      {
        var name = model.lcActivation.LoadCaseCombinations[loadCaseCombiInd].Name;

        if (Double.TryParse(resultSelection, out double resultSelectionIndex))
        {
          // A numeric selection is rounded to a whole index. For example "2.6" becomes "3", and
          // "Combi" with "3" gives "Combi/3".
          resultSelection = ((int)Math.Round(resultSelectionIndex, 0)).ToString();
        }

        resultSelection = name + '/' + resultSelection;
      }

      SetDisplayLoadCase(model, resultSelection);
    }

    public bool SetDisplayLoadCase(Model model, IEnumerable<string> resultSelections)
    {
      // Stops at the first selection that is accepted. It returns false only if none is accepted,
      // and also when the sequence is empty.
      return resultSelections.Any(
        resultSelection => SetDisplayLoadCase(model, resultSelection));
    }

    public bool SetDisplayLoadCase(Model model, string resultSelection = null)
    {
      // With no combinations, the selection is cleared and the call reports failure.
      if (model.lcActivation.LoadCaseCombinations.Count == 0)
      {
        _stateSelectorSet = new StateSelectorSet();

        StateSelection = null;

        return false;
      }

      // The first combination is the default only when there is no previous selection. Otherwise a
      // null argument reuses StateSelection.
      if (resultSelection == null && StateSelection == null)
      {
        resultSelection = model.lcActivation.LoadCaseCombinations[0].Name;
      }

      if (resultSelection != null)
      {
        // An unknown selection returns false and leaves both StateSelection and the selector set
        // as they were.
        if (model.lcCombinationCollection.ContainsLoadCase(resultSelection))
        {
          StateSelection = resultSelection;
        }
        else
        {
          return false;
        }
      }

      // When resultSelection is null, the previous value held in StateSelection is passed to the
      // factory.
      var stateSelectorSet = StateSelectorFactory.Instance().Selectors(StateSelection, model);
      // The selector set is replaced before the check below, so even when the exception is thrown
      // the empty set stays in place.
      _stateSelectorSet = stateSelectorSet;
      
      if (stateSelectorSet.NumberOfSelectors == 0)
      {
        throw new System.Exception("Could not set up result selection from '" +  StateSelection + "'");
      }
      return true;
    }

    public void SetDisplayLoadCase(Model model, int loadCaseInd1, int loadCaseInd2 = 0)
    {
      if (model.lcActivation.NumberOfLoadCases == 0)
      {
        _stateSelectorSet = new StateSelectorSet();

        StateSelection = null;

        return;
      }

      // The two indices are summed and clamped at 0. The result wraps modulo the total number of
      // load cases. For example, 7 with 5 load cases gives 2.
      var loadCaseInd = loadCaseInd1 + loadCaseInd2;
      loadCaseInd = loadCaseInd < 0 ? 0 : loadCaseInd;
      loadCaseInd %= model.lcActivation.NumberOfLoadCases;

      // This walks the combinations, subtracting each one's count, to find the combination that
      // holds the flat index. For example, counts 3 and 4 with index 5 give the second combination
      // at local index 2.
      foreach (var lcc in model.lcActivation.LoadCaseCombinations)
      {
        if (loadCaseInd < lcc.LoadCases.Count)
        {
          StateSelection = lcc.Name + '/' + loadCaseInd;
          _stateSelectorSet = new StateSelectorSet(
            new StateElement1DSelectorIndex(model, lcc, loadCaseInd),
            new StateElement2DSelectorIndex(model, lcc, loadCaseInd),
            new StateLoadCaseSelector(model, lcc, loadCaseInd),
            new StateSupport0DSelectorIndex(model, lcc, loadCaseInd),
            new StateNodeSelectorIndex(model, lcc, loadCaseInd),
            new StateSection2DSelectorIndex(model, lcc, loadCaseInd));
          break;
        }

        loadCaseInd -= lcc.LoadCases.Count;
      }
    }


    [System.Security.Permissions.SecurityPermission(
      System.Security.Permissions.SecurityAction.LinkDemand,
      Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // These keys are read back by the protected constructor, so renaming one breaks loading of
      // data already saved.
      info.AddValue("BasicDisplay", basic);
      info.AddValue("BeamDisplay", beam);
      info.AddValue("ShellDisplay", shell);
      info.AddValue("ReactionDisplay", reaction);
      info.AddValue("StateSelection", StateSelection);
    }
    #endregion methods
  }
}
