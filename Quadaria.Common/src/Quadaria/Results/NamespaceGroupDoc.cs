using System.Runtime.CompilerServices;

namespace Quadaria.Results
{
  #region Namespace Documentation


  /*
   * Data for the Documentation, that will show up in Rider, an probably most other tools.
   */

  /// <summary>
  /// Quadaria.Results is a namespace group containing calculation wrapper classes 
  /// for all utilization calculations provided by Quadaria.
  /// </summary>
  /// <remarks>Although the utilization related calculations are placed in different 
  /// namespaces, they all share some common logic.</remarks>
  [CompilerGenerated]
  class NamespaceGroupDoc
  {
  }

  #endregion Namespace Documentation
}
