using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Loads.Combination;
using Quadaria.Materials;
using Quadaria.Results;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Quadaria.CroSecChecker {
  [DataContract, Serializable]
  public class RCMartiElem2DChecker : CheckElement2D {
    private readonly RC_Marti_Elem2D_CheckerBuilder builder_;

    /// <summary>
    /// Cross section this was initialized for
    /// </summary>
    protected CroSec_Shell croSec_;

    protected override CroSec_Shell CroSec => croSec_;

    #region private fields

    private Dictionary<FemMaterial, StrengthCriterion> strengthCriteria
      = new Dictionary<FemMaterial, StrengthCriterion>();

    #endregion

    /// <summary>
    /// Initializes the class.
    /// </summary>
    /// <param name="builder">Builder that holds the parameters of this checker</param>
    /// <param name="croSec">Cross section this checker is set up for</param>
    public RCMartiElem2DChecker(RC_Marti_Elem2D_CheckerBuilder builder, CroSec_Shell croSec)
        : base(builder) {
      builder_ = builder;
      croSec_ = croSec;
    }

    /// <summary>
    /// Method for checking a shell based on the forces of all load cases
    /// </summary>
    public override UtilizationResults_Item 
      Check(CroSec_Shell croSec, IEnumerable<(Force2D, LoadCase)> forceLoadCases, bool withDetails, int faceIdx=0) {
      // Aggregate without a seed throws InvalidOperationException when forceLoadCases is empty.
      return forceLoadCases.Select(forceLoadCase => 
        CheckSection(forceLoadCase.Item1, forceLoadCase.Item2, croSec,
          croSec.material.StrengthCriterion, withDetails, faceIdx))
        .Aggregate((UtilizationResults_Item max, UtilizationResults_Item current) => 
          current.util > max.util ? current : max);
    }

    /// <summary>
    /// Checks the cross section for the given forces.
    /// </summary>
    /// <param name="force">Force at cross section</param>
    /// <param name="croSec">cross section to be checked</param>
    /// <param name="withDetails">Flag if result details shall be provided</param>
    /// <returns>Checker result</returns>
    protected UtilizationResults_Item
   CheckSection(
       Force2D force, LoadCase loadCase, CroSec_Shell croSec, StrengthCriterion strengthCriterion, bool withDetails, int faceIdx) {
      // Always reports a utilization of 1 with index -1, whatever the forces are.
      return new UtilizationResults_Item(-1, withDetails, loadCase) {util = 1};
    }

    public override CroSec_Shell Optimize(double targetUtilization, CroSec_Shell initialCroSec, IEnumerable<(Force2D, LoadCase)> forceLoadCases) {
      CroSec_Shell_ElemData elemdat = initialCroSec.elem_crosecs.DefaultItem;
      // This relies on the five-layer layout that Accept enforces: layer 0 is skipped and layers 1
      // to 4 are the reinforcement layers.
      ShellLayer[] reinf_layers = elemdat.Layers.Skip(1).Take(4).ToArray();
      foreach ((Force2D force, LoadCase loadCase) in forceLoadCases) {
        
        // Marti method for calculation of required reinforcement
        double nxx = force.N.X;
        double nxy = force.N.Y;
        double nyy = force.N.Z;
        double mxx = force.M.X;
        double mxy = force.M.Y;
        double myy = force.M.Z;
        double qxx = force.V.X;
        double qyy = force.V.Y;
        // z1 and z2 are the mean eccentricities of the outer and inner layer pairs. z2 is negated
        // so that the lever arm comes out positive.
        double z1 = (reinf_layers[0].eccent + reinf_layers[1].eccent) * 0.5;
        double z2 = -(reinf_layers[2].eccent + reinf_layers[3].eccent) * 0.5;
        double ztotal = z1 + z2;
        double shearResultant = Math.Sqrt(qxx * qxx + qyy * qyy);
        // Below 1e-6 the shear terms are switched off, which avoids dividing by zero when there is
        // no transverse shear.
        double inverseShearResultant = shearResultant < 1.0E-6 ? 0.0 : 1.0 / shearResultant;
        double asdtu = -mxx / ztotal + nxx / 2.0 + qxx * qxx / 2.0 * inverseShearResultant;
        double asdtv = -mxy / ztotal + nxy / 2.0 + qyy * qyy / 2.0 * inverseShearResultant;
        double asdtuv = myy / ztotal + nyy / 2.0 + qxx * qyy / 2.0 * inverseShearResultant;
        double asdbu = mxx / ztotal + nxx / 2.0 + qxx * qxx / 2.0 * inverseShearResultant;
        double asdbv = mxy / ztotal + nxy / 2.0 + qyy * qyy / 2.0 * inverseShearResultant;
        double asdbuv = -myy / ztotal + nyy / 2.0 + qxx * qyy / 2.0 * inverseShearResultant;

        // we use Abs to handle negative shear forces
        double[] asd_direction = {asdtu + Math.Abs(asdtuv),
                               asdtv + Math.Abs(asdtuv),
                               asdbv + Math.Abs(asdbuv),  
                               asdbu + Math.Abs(asdbuv)};

        // Example: with gammaS 1.15 and a target of 0.5 the scale is 2.3. A target of 0 makes the
        // scale infinite.
        double scale = builder_.GammaS / targetUtilization;

        //and finally adapt the needed reinforcement areas
        for (int i = 0; i < 4; i++) {
          // Compression (a value of 0 or below) needs no steel, so the height is set to 0 for that
          // direction.
          double new_height = asd_direction[i] > 0 ?
            asd_direction[i] * scale / reinf_layers[i].material.ft() : 0;
          // Heights only ever grow, so after the loop each layer holds the envelope over all load
          // cases.
          reinf_layers[i].height = Math.Max(reinf_layers[i].height, new_height);
        }
      }

      // The layers are changed in place, so the object returned is the same instance that was
      // passed in.
      return initialCroSec;
    }
  }
}
