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
  /// A checker for linear elements
  /// </summary>
  [DataContract, Serializable]
  public abstract class CheckElement1D {
    /// <summary>
    /// Checker builder for this checker
    /// </summary>
    [DataMember]
    protected CheckerBuilderElement1D aip;

    /// <summary>
    /// The cross section this was set up for, if it is stored here and thus can be considered by a material
    /// </summary>
    // Needs to be virtual for inheritance
    [DataMember]
    protected virtual CroSec_Beam CroSec => null;

    /// <summary>
    /// Method for checking a single beam based on the forces of all load cases
    /// </summary>
    /// <param name="structureElement">Element to be checked</param>
    /// <param name="force1DIterator">Forces acting on the element</param>
    /// <param name="withDetails">Flag if result details shall be provided</param>
    public abstract UtilizationResults_Item
      Check(StructureElement1D structureElement, Force1DIterator force1DIterator, bool withDetails);

    /// <summary>
    /// Gives read access to the builder that this checker was created from.
    /// </summary>
    public CheckerBuilderElement1D Builder => aip;

    // Abbreviation
    protected int nSamples => aip.NSamples;

    /// <summary>
    /// Passed straight through from the builder, and it is also stored with the checker when
    /// serialized.
    /// </summary>
    public string LoadCaseCombinationName => aip.LCCombiName;

    // Protocols
    public List<UtilizationResults_Item> Utilization = new List<UtilizationResults_Item>();

    /// <summary>
    /// Initializes the class.
    /// </summary>
    /// <param name="builder">Parameters for this checker</param>
    protected CheckElement1D(CheckerBuilderElement1D builder) {
      // The builder carries the sample count and the load case combination that the derived
      // checkers read.
      this.aip = builder;
    }

    /// <summary>
    /// Optimize the cross section for this checker.
    /// </summary>
    /// <param name="targetUtilization">Utilization to target</param>
    /// <param name="initialCroSec">Cross section to modify</param>
    /// <param name="structureElementForces">The relevant structure elements and the forces applied</param>
    /// <returns></returns>
    public virtual CroSec_Beam Optimize(double targetUtilization, CroSec_Beam initialCroSec,
      IEnumerable<(StructureElement1D, IEnumerable<Force1DIterator>)> structureElementForces) {
      // By default the cross section comes back unchanged, so callers get a valid result even from
      // checkers that do not optimize.
      return initialCroSec;
    }
  }
}
