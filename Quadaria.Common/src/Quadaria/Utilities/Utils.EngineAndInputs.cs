using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Models;

namespace Quadaria.Utilities
{
  public static partial class Utils
  {
    /// <summary>
    /// Stops the job named <paramref name="componentName"/> unless the licence is valid and its
    /// support covers the current major version (3), as the components that check it inline do.
    /// </summary>
    public static void TestSupportExpiration(string componentName)
    {
      var lic = Licenses.License.getLicense();
      if (lic.error_flg())
        throw new Exception(lic.error_msg());
      if (lic.supportHasExpired(3))
        LicenseUtil.ThrowLicenseNeedsUpgradeFor(componentName);
    }

    /// <summary>
    /// Turns the error code of a solution of the finite element engine into an exception; 0 (no
    /// error) returns.
    /// </summary>
    public static void handleError(int error_flg, feb.Deform analysis = null)
    {
      string message;
      switch (error_flg)
      {
        case 0: // no error
          return;

        case (int)feb.ERROR_CODE.SINGULAR_STIFF_MAT:
          message =
            "Singular Stiffness-matrix: Can not solve static system.\n" +
            "Make sure that boundary conditions are set so that the structure can not move in rigid body modes.\n" +
            "When you analyze a flat shell structure lock the rotation perpendicular to the plate in at least one node.\n" +
            "Use the 'Eigen Modes'-component and activate the display of local coordinate axes: The first eigenmode will be the rigid body motion.";
          throw new Exception(message);

        case (int)feb.ERROR_CODE.MEM_ALLOC:
          message = "Memory allocation error. The equations for solving the static system do not fit into your computer. " +
            (analysis != null ? "The system has " + analysis.stiffness_numequ() + " equations." : string.Empty);
          throw new Exception(message);

        case (int)feb.ERROR_CODE.NO_ACTIVE_ELEMS:
          throw new Exception("There are no active elements in the system.");

        case (int)feb.ERROR_CODE.BUCKLING:
          throw new Exception("The structural system buckles under the given loads.");
      }

      throw new Exception("Unknown error occurred while solving for the structural response of the system.");
    }

    /// <summary>
    /// Turns the codes a calculation step of the engine reports into an exception; a step that
    /// reports none gives the unknown error.
    /// </summary>
    public static void handleError(feb.CalculationStep step)
    {
      foreach (int code in step.message_info())
        handleError(code);
      handleError(-1);
    }

    /// <summary>
    /// True if the id is part of one of the ids in the list (an empty id is part of every id).
    /// </summary>
    public static bool Match(string id, IEnumerable<string> ids)
    {
      return id != null && ids != null && ids.Any(i => i != null && i.Contains(id));
    }

    /// <summary>
    /// True if one of the given ids matches the list.
    /// </summary>
    public static bool Match(this IEnumerable<string> ids, IEnumerable<string> otherIds)
    {
      return otherIds != null && otherIds.Any(id => Match(id, ids));
    }

    /// <summary>
    /// Checks that all parameters lie within [min, max]; a parameter outside throws if asked,
    /// else gives false.
    /// </summary>
    public static bool CheckTRange(IEnumerable<double> ts, double min, double max, bool throwIfOutside)
    {
      foreach (double t in ts)
      {
        if (t >= min && t <= max) continue;
        if (throwIfOutside)
          throw new ArgumentOutOfRangeException(nameof(ts), t,
            "Parameters have to lie within [" + min + ", " + max + "].");
        return false;
      }
      return true;
    }

    /// <summary>
    /// The way nodal values are obtained from the values of the adjacent elements, by its name in
    /// the configuration (averaged if the name is unknown).
    /// </summary>
    public static feb.ValueDistributionType valueDistributionType(string name)
    {
      return Enum.TryParse(name?.Trim(), true, out feb.ValueDistributionType type)
        ? type
        : feb.ValueDistributionType.average;
    }

    /// <summary>
    /// A combination of the finite element model of all load cases of the named load-case
    /// combinations (a name the model's activation does not know throws).
    /// </summary>
    public static feb.LoadCaseCombination GetFebLoadCaseCombination(IEnumerable<string> lCaseCombiNames, Model model)
    {
      var inds = new List<int>();
      foreach (string name in lCaseCombiNames ?? Enumerable.Empty<string>())
        inds.AddRange(model.lcActivation.febLoadCaseInds(name).Where(i => !inds.Contains(i)));
      return new feb.LoadCaseCombination(new feb.VectIndexes(inds)) { swigCMemOwn = false };
    }

    /// <summary>
    /// Pads l up to the number of branches of the data tree.
    /// </summary>
    public static void blowUp<T>(List<T> l, DataTreeStructure dt)
    {
      blowUp(l, dt.Count());
    }

    /// <summary>
    /// One item a leaf of the nested structure: items given for every leaf are kept, else the
    /// item of a branch (the last one for branches beyond the items) is repeated for its leaves.
    /// </summary>
    public static List<T> blowUp<T, S>(this List<T> items, IEnumerable<IEnumerable<S>> structure)
    {
      var branches = structure.Select(b => b.Count()).ToList();
      if (items == null || items.Count == 0 || items.Count == branches.Sum())
        return items == null ? new List<T>() : new List<T>(items);
      var result = new List<T>();
      for (int b = 0; b < branches.Count; b++)
        result.AddRange(Enumerable.Repeat(items[Math.Min(b, items.Count - 1)], branches[b]));
      return result;
    }

    /// <summary>
    /// The load-case name a component reads, checked: an empty name is an error; "-1" no longer
    /// stands for all load cases, and a bare number n is read as "LCn" (warnings).
    /// </summary>
    public static string CheckedLCInput(this string lc, out string msg, out MessageLevel level)
    {
      msg = string.Empty;
      level = MessageLevel.Blank;
      var name = lc?.Trim();
      if (string.IsNullOrEmpty(name))
      {
        msg = "No load case name is given.";
        level = MessageLevel.Error;
        return lc;
      }
      if (name == "-1")
      {
        msg = "BEWARE: The load case name '-1' does not stand for all load cases anymore!";
        level = MessageLevel.Warning;
        return name;
      }
      if (name.All(char.IsDigit))
      {
        msg = $"The load case name '{name}' is read as 'LC{name}'.";
        level = MessageLevel.Warning;
        return "LC" + name;
      }
      return name;
    }

    /// <summary>
    /// Pads a list of per-branch lists: up to the branches of the data tree (a copy of the last
    /// branch, or an empty branch when there is none), then each branch up to its item count with
    /// fill.
    /// </summary>
    public static void blowUp<T>(List<List<T>> l, T fill, DataTreeStructure dt)
    {
      for (int i = l.Count; i < dt.Count(); i++)
        l.Add(i == 0 ? new List<T>() : new List<T>(l[i - 1]));
      for (int i = 0; i < l.Count; i++)
        while (l[i].Count < dt.Count(i))
          l[i].Add(fill);
    }

    /// <summary>
    /// Adds element ids to cross sections, pairing by index: with more sections than ids the last
    /// id is repeated; with more ids than sections the extra ids go to the last section.
    /// </summary>
    public static void addElemIDsToCroSecs(List<CrossSections.CroSec> crosecs, List<string> ids)
    {
      if (crosecs.Count == 0 || ids.Count == 0)
        return;
      for (int i = 0; i < Math.Max(crosecs.Count, ids.Count); i++)
        crosecs[Math.Min(i, crosecs.Count - 1)].AddElemId(ids[Math.Min(i, ids.Count - 1)]);
    }

    /// <summary>
    /// Replaces the element ids of the cross sections by the given ones, paired as in
    /// addElemIDsToCroSecs.
    /// </summary>
    public static void setElemIDsAtCroSecs(this List<CrossSections.CroSec> crosecs, List<string> ids)
    {
      foreach (var crosec in crosecs)
        crosec.clearElemIds();
      addElemIDsToCroSecs(crosecs, ids);
    }
  }
}
