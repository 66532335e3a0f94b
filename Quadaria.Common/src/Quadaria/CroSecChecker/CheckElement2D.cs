using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Loads.Combination;
using Quadaria.Results;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Quadaria.CroSecChecker {
  /// <summary>
  /// A checker for element2ds
  /// </summary>
  [DataContract, Serializable]
  public abstract class CheckElement2D {

    /// <summary>
    /// Checker builder for this checker
    /// </summary>
    [DataMember]
    protected CheckerBuilderElement2D aiq;

    /// <summary>
    /// The cross section this was set up for
    /// </summary>
    [DataMember]
    protected virtual CroSec_Shell CroSec => null;

    /// <summary>
    /// Method for checking 2D elements
    /// </summary>
    public abstract UtilizationResults_Item 
      Check(CroSec_Shell croSec, IEnumerable<(Force2D, LoadCase)> forceLoadCases, bool withDetails, int faceIdx = 0);

    /// <summary>
    /// Gives read access to the builder that created this checker.
    /// </summary>
    public CheckerBuilderElement2D Builder => aiq;

    // Protocols
    public List<UtilizationResults_Item> Utilization = new List<UtilizationResults_Item>();

    protected CheckElement2D(CheckerBuilderElement2D builder) {
      aiq = builder;
    }
    /// <summary>
    /// Optimize the cross section for this checker.
    /// </summary>
    /// <param name="targetUtilization">Utilization to target</param>
    /// <param name="initialCroSec">Cross section to modify</param>
    /// <param name="forces">The forces to consider</param>
    /// <returns></returns>
    public virtual CroSec_Shell Optimize(double targetUtilization, CroSec_Shell initialCroSec, IEnumerable<(Force2D, LoadCase)> forces) {
      // By default the cross section comes back unchanged.
      return initialCroSec;
    }
  }
}
