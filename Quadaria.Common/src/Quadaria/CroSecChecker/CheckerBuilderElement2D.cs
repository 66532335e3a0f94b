/*
 * Adds 2D element support to the checker builders. A parameter class carries a UniformCroSec flag
 * on top of the common builder parameters. An abstract builder lets subclasses turn a cross
 * section into a 2D element checker, handing the common parameters and its own uniformCroSec
 * argument to the base constructor.
 */
namespace Quadaria.CroSecChecker {
  using System;
  using System.Runtime.Serialization;

  public class CheckerBuilder_Element2D_Params : CheckerBuilder_Params {
    public bool UniformCroSec;

    public CheckerBuilder_Element2D_Params() { }

    public CheckerBuilder_Element2D_Params(bool uniformCroSec,
        string loadCaseCombinationName,
        System.Collections.Generic.List<string> elemIds = null, System.Collections.Generic.List<Guid> elemGuids = null,
        System.Drawing.Color? color = null) : base(loadCaseCombinationName, elemIds, elemGuids, color) {
      UniformCroSec = uniformCroSec;
    }
  }

  [Serializable()]
  [DataContract]
  public abstract class CheckerBuilderElement2D : CheckerBuilder {

    /// <summary>
    /// Builds an actual checker for the corresponding cross-section.
    /// </summary>
    /// <param name="crosec">The cross-section.</param>
    /// <returns>A cross-section checker.</returns>
    public abstract CheckElement2D Build(CrossSections.CroSec crosec);

    /// <summary>
    /// The flag passed on is this argument; a UniformCroSec field on the parameters object is not
    /// read here.
    /// </summary>
    protected CheckerBuilderElement2D(CheckerBuilder_Params parameters, bool uniformCroSec) :
      base(parameters.LoadCaseCombinationName, parameters.ElemIds, parameters.ElemGuids, parameters.Color, uniformCroSec) { }

    protected CheckerBuilderElement2D(SerializationInfo info, StreamingContext context) : base(info, context) { }

    public override string ToString() => base.ToString() + "Elem2D ";
  }
}
