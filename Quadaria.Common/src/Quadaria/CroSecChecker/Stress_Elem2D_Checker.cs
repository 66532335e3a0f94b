/*
 * Checks 2D shell elements against normal stress limits. The plugin advertises an Elastic
 * parameter defaulting to true and creates a Stress_Elem2D_CheckerBuilder with uniformCroSec
 * false. The builder's Build casts the cross section to CroSec_Shell and wraps it in a
 * StressElem2DChecker that reads the builder's Elastic flag. Check runs CheckSection for each
 * force and load case pair and keeps the result with the largest absolute utilization.
 * CheckSection turns membrane forces and moments into stresses on the two outer faces and asks the
 * material's strength criterion for a signed utilization of each.
 */
namespace Quadaria.CroSecChecker {

  using CrossSections;
  using Results;
  using Elements;
  using Elements.States;
  using Loads.Combination;
  using Materials;
  using Geometry;
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using System.Runtime.Serialization;
  using Utilities;

  [CheckerPlugin("Elem2D Stress", "Elem2D Stress", "1.0.0", "F26CA564-F773-41DD-BCC6-36041FDC62C8",
    Description = "Design checker which limits the tensile and compressive normal stresses in in 2D Elements (membranes and shells.")]
  public class Stress_Elem2D_CheckerPlugin : CheckerPluginBase {
    public Stress_Elem2D_CheckerPlugin() : base() { }

    public override PluginParameters DefaultParameters {
      get {
        var pluginShearParameters = new PluginParametersElement2D();
        pluginShearParameters.AddParameter("Elastic", "Elast",
          "If true an elastic cross-section design will be done. Otherwise plastic reserves are taken into account",
          true);
        return pluginShearParameters;
      }
    }

    public override Bitmap Icon => null;

    public override CheckerBuilder CreateBuilder(CheckerBuilder_Params baseParameters,
        PluginParameters pluginParameters) {
      return new Stress_Elem2D_CheckerBuilder(baseParameters, pluginParameters, false);
    }

    public override CheckerPluginMaterialCategory MaterialCategory => CheckerPluginMaterialCategory.AnyMaterial;
  }

  [Serializable()]
  [DataContract()]
  public class StressElem2DChecker : CheckElement2D {
    private readonly Stress_Elem2D_CheckerBuilder builder_;
    protected CrossSections.CroSec_Shell croSec_;

    protected override CrossSections.CroSec_Shell CroSec => croSec_;

    public StressElem2DChecker(Stress_Elem2D_CheckerBuilder builder, CrossSections.CroSec_Shell croSec)
        : base(builder) {
      this.builder_ = builder;
      this.croSec_ = croSec;
    }

    public override UtilizationResults_Item Check(CrossSections.CroSec_Shell croSec,
        IEnumerable<(Force2D, LoadCase)> forceLoadCases, bool withDetails, int faceIdx = 0) {
      // Aggregate has no seed, so an empty forceLoadCases throws InvalidOperationException. On
      // equal absolute utilization the earlier result is kept, since only a strictly larger value
      // replaces it.
      return forceLoadCases.Select(forceDuration =>
          CheckSection(forceDuration.Item1, forceDuration.Item2,
              croSec, croSec.material.StrengthCriterion, withDetails, faceIdx))
          .Aggregate((max, current) =>
              (Math.Abs(current.util) > Math.Abs(max.util)) ? current : max);
    }

    protected UtilizationResults_Item CheckSection(Force2D force, LoadCase loadCase,
          CrossSections.CroSec_Shell croSec, StrengthCriterion strengthCriterion,
          bool withDetails, int faceIdx) {
      // Thickness t is the height of the first layer of the face's cross section. Stress is N/t
      // plus or minus M times 6/t² (elastic section modulus t²/6) or 4/t² (plastic modulus t²/4).
      // For t = 0.2, aInv is 5 and bInv is 150 when elastic or 100 when plastic.
      double aInv = 1.0 / croSec.elem_crosecs[faceIdx].Layers[0].height;
      double bInv = 0.0;
      if (builder_.Elastic) {
        bInv = 6.0 * aInv * aInv;
      } else {
        bInv = 4.0 * aInv * aInv;
      }

      Vector3 membraneStress = force.N * aInv;
      Vector3 bendingStress = force.M * bInv;

      // The sum and the difference give the stresses on the two outer faces of the shell.
      Vector3 maxStress = membraneStress + bendingStress;
      Vector3 minStress = membraneStress - bendingStress;

      double maxUtil = strengthCriterion.UtilizationSigned(maxStress);
      double minUtil = strengthCriterion.UtilizationSigned(minStress);

      double maxAbs = Math.Abs(maxUtil);
      double minAbs = Math.Abs(minUtil);
      // The 1.00000001 factor breaks ties in favour of the larger signed utilization. With maxUtil
      // 0.8 and minUtil -0.8, maxAbs ends up slightly above 0.8, so util is 0.8.
      if (maxUtil > minUtil) {
        maxAbs *= 1.00000001; // the min value will always win if both are equal of if maxUtil == minUtil
      } else {
        minAbs *= 1.00000001;
      }
      double util = maxAbs > minAbs ? maxUtil : minUtil;


      return new UtilizationResults_Item(-1, withDetails, loadCase) { util = util };
    }
  }

  [Serializable()]
  [DataContract()]
  public class Stress_Elem2D_CheckerBuilder : CheckerBuilderElement2D, ISerializable {

    private readonly bool _elastic;

    public bool Elastic => _elastic;

    public Stress_Elem2D_CheckerBuilder(CheckerBuilder_Params baseParameters,
        PluginParameters pluginParameters, bool uniformCroSec) :
          base(baseParameters, uniformCroSec) {
      // If the plugin parameters lack Elastic, this builder falls back to false, while the
      // plugin's DefaultParameters and the convenience constructor below use true.
      _elastic = pluginParameters.Get<bool>("Elastic", false);
    }

    public Stress_Elem2D_CheckerBuilder(
        string loadCaseCombinationName = "LC0", List<string> elemIds = null, List<Guid> elemGuids = null, Color? color = null,
        bool uniformCroSec = false, bool elastic = true) : base(new CheckerBuilder_Params(loadCaseCombinationName, elemIds, elemGuids, color), uniformCroSec) {
      this._elastic = elastic;
    }

    protected Stress_Elem2D_CheckerBuilder(SerializationInfo info, StreamingContext context) : base(info, context) {
      // Reads the elastic key that GetObjectData writes.
      this._elastic = info.GetBoolean("elastic");
    }

    public override CheckElement2D Build(CroSec crosec) {
      // Throws InvalidCastException for a cross section that is not a CroSec_Shell. Accept returns
      // true for every cross section, so nothing filters such cross sections out beforehand.
      return new StressElem2DChecker(this, (CroSec_Shell)crosec);
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);

      info.AddValue("elastic", _elastic);
    }

    public override string ToString() {
      var prefix = base.ToString();
      var lcc = LCCombiName == "" ? "all" : LCCombiName;
      return prefix + $"Stress" + $" Family-based" + $": LCC:{lcc}; " +
        $"elastic:{_elastic}";
    }

    public override bool Accept(CroSec crosec) => true;

  }
}
