/*
 * Holds a result-selector component's settings and turns them into a slash-separated selection
 * string for a given model. The fixed option lists name the selectable beam, shell, displacement
 * and support results. The four bool group lists flag which of those are enabled, matched to the
 * options by position. The load-case combination index, load-case index and min/max flags set
 * which parts ResultSelection emits. ResultSelection reads only the model's load-case
 * combinations.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using Quadaria.Models;

namespace Quadaria.GHopper.Models
{
  public class Component_ResultSelectorPreferences
  {
    /// <summary>
    /// An index of -1 means no combination is chosen, so by default ResultSelection returns an
    /// empty string.
    /// </summary>
    public const int DefaultDisplayLoadCaseCombinationInd = -1;
    public const int DefaultDisplayLoadCaseInd = 0;
    public const bool DefaultDisplayLoadCaseCombinationMin = true;
    public const bool DefaultDisplayLoadCaseCombinationMax = true;

    /// <summary>
    /// Each option list lines up by position with its Help list and with the matching bool group
    /// below. Reordering one without the others shifts which result a flag enables.
    /// </summary>
    public readonly IReadOnlyList<string> BeamOptions = new List<string>()
      {
        "Nx",
        "Vy",
        "Vz",
        "Mt",
        "My",
        "Mz",
        "Util",
      };

    public readonly IReadOnlyList<string> BeamOptionsHelp = new List<string>()
      {
        "Set min/max Nx as leading results",
        "Set min/max Vy as leading results",
        "Set min/max Vzx as leading results",
        "Set min/max Mt as leading results",
        "Set min/max My as leading results",
        "Set min/max Mz as leading results",
        "Set min/max Utilization - normal stress based utilization in axial direction - as leading results",
      };

    public readonly IReadOnlyList<string> ShellOptions = new List<string>()
      {
        "Sig1",
        "Sig2",
        "Util",
        "M1",
        "M2",
        "VRes",
      };

    public readonly IReadOnlyList<string> ShellOptionsHelp = new List<string>()
      {
        "Set min/max first principal stresses on upper or lower boundary of layer 0 leading results",
        "Set min/max second principal stresses on upper or lower boundary of layer 0 leading results",
        "Set min/max signed utilization on upper or lower boundary of layer 0 leading results",
        "Set min/max first principal moments as leading results",
        "Set min/max second principal moments as leading results",
        "Set min/max resultant transverse shear forces as leading results",
      };

    public readonly IReadOnlyList<string> DisplacementOptions = new List<string>()
      {
        "|Trans|",
        "TransX",
        "TransY",
        "TransZ",
        "|Rot|",
        "RotX",
        "RotY",
        "RotZ",
      };

    public readonly IReadOnlyList<string> DisplacementOptionsHelp = new List<string>()
      {
        "Set min/max magnitude of the translation vector as leading result",
        "Set min/max translation in global X-direction as leading result",
        "Set min/max translation in global Y-direction as leading result",
        "Set min/max translation in global Z-direction as leading result",
        "Set min/max magnitude of the rotation vector as leading result",
        "Set min/max rotation about the global X-axis as leading result",
        "Set min/max rotation about the global Y-axis as leading result",
        "Set min/max rotation about the global Z-axis as leading result",
      };

    public readonly IReadOnlyList<string> SupportOptions = new List<string>()
      {
        "S-Fx",
        "S-Fy",
        "S-Fz",
        "|S-F|",
        "S-Mx",
        "S-My",
        "S-Mz",
        "|S-M|",
      };

    public readonly IReadOnlyList<string> SupportOptionsHelp = new List<string>()
      {
        "Set min/max support force S-Fx as leading result for supports",
        "Set min/max support force S-Fy as leading result for supports",
        "Set min/max support force S-Fz as leading result for supports",
        "Set min/max resultant support force S-F as leading result for supports",
        "Set min/max support moment S-Mx as leading result for supports",
        "Set min/max support moment S-My as leading result for supports",
        "Set min/max support moment S-Mz as leading result for supports",
        "Set min/max resultant support moment S-M as leading result for supports",
      };

    public int DisplayLoadCaseCombinationInd { get; set; } = DefaultDisplayLoadCaseCombinationInd;

    public bool DisplayLoadCaseCombinationMin { get; set; } = DefaultDisplayLoadCaseCombinationMin;

    public bool DisplayLoadCaseCombinationMax { get; set; } = DefaultDisplayLoadCaseCombinationMax;

    public Component_ResultSelectorPreferences() { }

    public bool MinMaxSelected => true;

    public bool BeamResultsSelected => BeamResultsGroup.Contains(true);

    public bool ShellResultsSelected => ShellResultsGroup.Contains(true);

    public bool DisplacementResultsSelected => DisplacementResultsGroup.Contains(true);

    public bool SuppResultsSelected => SupportResultsGroup.Contains(true);

    /// <summary>
    /// These four lists have no initializer. They must be assigned before the *Selected properties
    /// or ResultSelection read them.
    /// </summary>
    public List<bool> BeamResultsGroup { get; set; }

    public List<bool> ShellResultsGroup { get; set; }

    public List<bool> DisplacementResultsGroup { get; set; }

    public List<bool> SupportResultsGroup { get; set; }

    /// <summary>
    /// Any negative index counts as "no combination", not only the -1 default.
    /// </summary>
    public bool DisplayLoadCaseCombinationSelected => DisplayLoadCaseCombinationInd >= 0;

    public int DisplayLoadCaseInd { get; set; } = DefaultDisplayLoadCaseInd;

    /// <summary>
    /// A negative load-case index turns this off. ResultSelection then appends the enabled result
    /// options instead of a load-case number.
    /// </summary>
    public bool DisplayLoadCaseSelected => DisplayLoadCaseInd >= 0;

    /// <summary>
    /// Parts are appended in a fixed order: combination name, load-case index, min, max, then
    /// enabled options, joined with "/". For example, a combination named "C1" with 3 load cases,
    /// index 0, and min and max on gives "C1/0/min/max".
    /// </summary>
    public string ResultSelection(Model model)
    {
      var resultsSelection = new List<string>();

      // This check runs before the combination index is looked at. A model with no combinations
      // throws even when no combination is selected.
      if (!model.lcActivation.LoadCaseCombinations.Any())
      {
        throw new ArgumentException(
          "Results can not be selected: There are no load-cases defined. Add loads to define some.");
      }

      int loadCasesCount = 0;
      if (DisplayLoadCaseCombinationSelected)
      {
        // The index is used directly on the model's combination list. It must be within that
        // list's range.
        var lcCombination = model.lcActivation.LoadCaseCombinations[DisplayLoadCaseCombinationInd];
        loadCasesCount = lcCombination.LoadCases.Count;
        resultsSelection.Add(lcCombination.Name);
      }
      else
      {
        return string.Empty;
      }

      // A single-case combination never gets a load-case index, even when one is set.
      if (DisplayLoadCaseSelected && loadCasesCount > 1)
      {
        resultsSelection.Add(DisplayLoadCaseInd.ToString());
      }

      // Min/max envelopes are added only when the combination has more than one load case. With
      // one case the string is just the name plus any options.
      if (loadCasesCount > 1)
      {
        if (DisplayLoadCaseCombinationMin)
        {
          resultsSelection.Add("min");
        }

        if (DisplayLoadCaseCombinationMax)
        {
          resultsSelection.Add("max");
        }
      }

      // Result options are listed only when no single load case is selected. With index -1, 3
      // cases, min and max on, and only the first beam flag set, the result is "C1/min/max/Nx".
      if (!DisplayLoadCaseSelected)
      {
        // Zip pairs each option name with its flag by position and stops at the shorter sequence.
        // Extra flags or names are dropped silently. The four groups are chained in beam, shell,
        // displacement, support order before filtering to enabled entries.
        var concatenatedOptions = BeamOptions.Zip(BeamResultsGroup, (n, w) => new {option = n, enabled = w})
          .Concat(ShellOptions.Zip(ShellResultsGroup, (n, w) => new {option = n, enabled = w}))
          .Concat(DisplacementOptions.Zip(DisplacementResultsGroup, (n, w) => new {option = n, enabled = w}))
          .Concat(SupportOptions.Zip(SupportResultsGroup, (n, w) => new {option = n, enabled = w}))
          .Where(i => i.enabled);
        resultsSelection.AddRange(concatenatedOptions.Select(item => item.option));
      }
      
      return (string.Join("/", resultsSelection));
    }
  }
}
