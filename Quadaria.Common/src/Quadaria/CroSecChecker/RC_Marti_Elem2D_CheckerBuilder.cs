/*
 * Holds the reinforcement safety factor gammaS for the Marti shell checker. It builds
 * RCMartiElem2DChecker instances and carries gammaS through serialization and the display string.
 * Accept admits only shell sections whose default element data has exactly five layers. In those,
 * layers 1 and 4 must lie at 0 rad and layers 2 and 3 at pi/2, each within 1e-6.
 */
using Quadaria.CrossSections;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;

namespace Quadaria.CroSecChecker {
  /// <summary>
  /// Factory for the reinforced concrete checker after Marti
  /// </summary>
  [DataContract, Serializable]
  public class RC_Marti_Elem2D_CheckerBuilder : CheckerBuilderElement2D, ISerializable {
    /// <summary>
    /// Material safety factor for the reinforcement
    /// </summary>
    protected double gammaS_;
    public double GammaS => gammaS_;

    public RC_Marti_Elem2D_CheckerBuilder(CheckerBuilder_Params baseParameters,
                                  PluginParameters pluginParameters,
                                  bool uniformCroSec)
        : base(baseParameters, uniformCroSec) {
      // The second argument, 1.0, is passed as the fallback for gammaS; the plugin's
      // DefaultParameters list it as 1.15.
      this.gammaS_ = pluginParameters.Get("gammaS", 1.0);
    }


    public RC_Marti_Elem2D_CheckerBuilder(string loadCaseCombinationName,
                              List<string> elemIds = null, List<Guid> elemGuids = null,
                              Color? color = null, bool uniformCroSec = false,
                              double gammaS = 1.0)
        : base(new CheckerBuilder_Params(loadCaseCombinationName, elemIds, elemGuids, color),
            uniformCroSec) {
      this.gammaS_ = gammaS;
    }

    protected RC_Marti_Elem2D_CheckerBuilder(SerializationInfo info,
                                            StreamingContext context)
        : base(info, context) {
      // Reads the key that GetObjectData writes as "gammaS". Both names must match, or GetDouble
      // throws a SerializationException.
      this.gammaS_ = info.GetDouble("gammaS");
    }
    

    #region ICheckerAsComponentParameterProvider Members

    public override bool SupportsDirectOptimization => true;

    /// <summary>
    /// The cast throws for any section that is not a CroSec_Shell, and Accept returns false for
    /// exactly those sections.
    /// </summary>
    public override CheckElement2D Build(CroSec crosec) =>
        new RCMartiElem2DChecker(this, (CroSec_Shell)crosec);

    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);
      info.AddValue("gammaS", this.gammaS_);
    }
    public override string ToString() {
      var str = base.ToString();

      // Add plugin-specific information
      string lcc = this.LCCombiName == "" ? "all" : this.LCCombiName;
      // An empty combination name is shown as "all". gammaS is printed with two decimals and a dot
      // in every culture, e.g. 1.15 gives "gammaS:1.15".
      str += "Marti(RC): "
       + "LCC:" + lcc
       + "; gammaS:" + this.GammaS.ToString("F2", CultureInfo.InvariantCulture);

      return str;
    }
    #endregion

    public override bool Accept(CroSec crosec) {
      if (crosec is not CroSec_Shell croSec)
        return false;

      CroSec_Shell_ElemData elemData = croSec.elem_crosecs.DefaultItem;

      // RCMartiElem2DChecker.Optimize skips layer 0 and indexes layers 1 to 4 as its four
      // reinforcement layers. This count and the angles below are therefore the preconditions for
      // that indexing.
      if (elemData.Layers.Count != 5)
        return false;

      // the reinforcement layers need to be oriented 0, 90, 90 and 0deg
      if (Math.Abs(elemData.Layers[1].direct) > 1e-6)
        return false;
      if (Math.Abs(elemData.Layers[4].direct) > 1e-6)
        return false;

      // Angles are compared in radians. A layer stored as pi/2 passes, while one stored as -pi/2
      // or 3*pi/2 is rejected.
      if (Math.Abs(elemData.Layers[2].direct - Math.PI / 2) > 1e-6)
        return false;
      if (Math.Abs(elemData.Layers[3].direct - Math.PI / 2) > 1e-6)
        return false;

      // Finally and everythings ok
      return true;
    }
  }
}
