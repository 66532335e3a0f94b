/*
 * Plain holder for the settings every checker builder shares: the load case combination name,
 * element ids and guids, and an optional color.
 */
namespace Quadaria.CroSecChecker {

  using System;
  using System.Collections.Generic;
  using System.Drawing;

  public class CheckerBuilder_Params {
    public string LoadCaseCombinationName;
    public List<string> ElemIds;
    public List<Guid> ElemGuids;
    public Color? Color;

    public CheckerBuilder_Params() { }

    public CheckerBuilder_Params(string loadCaseCombinationName,
        List<string> elemIds = null, List<Guid> elemGuids = null,
        Color? color = null) {
      LoadCaseCombinationName = loadCaseCombinationName;
      // A null id list becomes a list holding one empty string, not an empty list, while null
      // guids become an empty list. The parameterless constructor leaves every field null.
      ElemIds = elemIds ?? new List<string>(1) { "" };
      ElemGuids = elemGuids ?? new List<Guid>();
      Color = color;
    }
  }
}
