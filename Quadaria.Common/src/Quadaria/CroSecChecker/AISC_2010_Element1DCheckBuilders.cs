/*
 * Creates AISC steel checks for one-dimensional elements. AISC_Beam_CheckerBuilder holds six ASD
 * safety factors, which come from explicit arguments, from plugin parameters or from serialized
 * data. Build picks a concrete check class by cross-section type and passes itself in, so each
 * check reads the factors back through the builder's properties. AISC_Beam_CheckerPlugin publishes
 * the same six factors with their defaults and descriptions, and CreateBuilder turns the user's
 * values into a builder. Accept limits the builder to cross-sections whose material family is
 * steel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using Quadaria.CrossSections;
using Quadaria.Utilities;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    [DataContract]
    public class AISC_Beam_CheckerBuilder : CheckerBuilderElement1D, ISerializable
    {
        protected static double TOLERANCE = 4.94e-321;

        /// <summary>
        /// The six ASD safety factors. A check's allowable strength is its nominal strength divided
        /// by the matching factor, e.g. a nominal tensile strength of 500 with OmegaTy 1.67 allows
        /// about 299.4.
        /// </summary>
        protected double OmegaTy_ = 1.67;
        protected double OmegaTr_ = 2.00;
        protected double OmegaC_ = 1.67;
        protected double OmegaB_ = 1.67;
        protected double OmegaV_ = 1.67;
        /// <summary>
        /// Reduced shear factor (default 1.50), exposed through OmegaVred for checks that read it.
        /// </summary>
        protected double OmegaVred_ = 1.50;

        /// <summary>
        /// Load-case combination name, element ids, guids and optional color are wrapped into
        /// CheckerBuilder_Params for the base, and nSamples and maxDistance pass through unchanged.
        /// The factor defaults equal the plugin defaults, so a builder made in code and one made
        /// from default plugin parameters compute the same allowables.
        /// </summary>
        public AISC_Beam_CheckerBuilder(int nSamples, double maxDistance, string loadCaseCombinationName, List<string> elemIds, List<Guid> elemGuids, Color? color = null, double OmegaTy = 1.67, double OmegaTr = 2.00, double OmegaC = 1.67, double OmegaB = 1.67, double OmegaV = 1.67, double OmegaVred = 1.50) :
            base(new CheckerBuilder_Params(loadCaseCombinationName, elemIds, elemGuids, color), nSamples, maxDistance)
        {

            OmegaTy_ = OmegaTy;
            OmegaTr_ = OmegaTr;
            OmegaC_ = OmegaC;
            OmegaB_ = OmegaB;
            OmegaV_ = OmegaV;
            OmegaVred_ = OmegaVred;

        }
        /// <summary>
        /// Looks up each factor by the keys registered in
        /// AISC_Beam_CheckerPlugin.DefaultParameters, passing the same defaults as the second
        /// argument. A key renamed in one place must be renamed in the other.
        /// </summary>
        public AISC_Beam_CheckerBuilder(CheckerBuilder_Params parameters, PluginParameters pluginParameters) : base(parameters, pluginParameters)
        {
            OmegaTy_ = pluginParameters.Get<double>("OmegaTy", 1.67);
            OmegaTr_ = pluginParameters.Get<double>("OmegaTr", 2.00);
            OmegaC_ = pluginParameters.Get<double>("OmegaC", 1.67);
            OmegaB_ = pluginParameters.Get<double>("OmegaB", 1.67);
            OmegaV_ = pluginParameters.Get<double>("OmegaV", 1.67);
            OmegaVred_ = pluginParameters.Get<double>("OmegaVred", 1.50);

        }
        /// <summary>
        /// Deserialization constructor. It reads back the keys GetObjectData writes, so both key
        /// lists must stay in step, and SerializationInfo.GetDouble throws if a key is missing.
        /// </summary>
        protected AISC_Beam_CheckerBuilder(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            OmegaTy_ = info.GetDouble("OmegaTy");
            OmegaTr_ = info.GetDouble("OmegaTr");
            OmegaC_ = info.GetDouble("OmegaC");
            OmegaB_ = info.GetDouble("OmegaB");
            OmegaV_ = info.GetDouble("OmegaV");
            OmegaVred_ = info.GetDouble("OmegaVred");
        }

        public double OmegaTy { get { return OmegaTy_; } }
        public double OmegaTr { get { return OmegaTr_; } }
        public double OmegaC { get { return OmegaC_; } }
        public double OmegaB { get { return OmegaB_; } }
        public double OmegaV { get { return OmegaV_; } }
        public double OmegaVred { get { return OmegaVred_; } }

        #region Builders
        /// <summary>
        /// The first matching case wins, so a derived cross-section type must be listed before its
        /// base type. Any other cross-section yields null, which callers have to handle.
        /// </summary>
        public override CheckElement1D Build(CroSec crosec)
        {
            switch (crosec)
            {
                case CroSec_Trapezoid trapezoid:
                    return new AISC_Trapezoid(this, trapezoid);
                case CroSec_Box box:
                    return new AISC_Box(this, box);
                case CroSec_Circle circle:
                    return new AISC_Circle(this, circle);
                case CroSec_T T:
                    return new AISC_TProfile(this, T);
                case CroSec_I I:
                    return new AISC_IProfile(this, I);

                default:
                    return null;
            }
        }
        #endregion

        #region Overridden Methods
        /// <summary>
        /// Writes the base data first, then each factor under the key the serialization constructor
        /// reads.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("OmegaTy", OmegaTy_);
            info.AddValue("OmegaTr", OmegaTr_);
            info.AddValue("OmegaC", OmegaC_);
            info.AddValue("OmegaB", OmegaB_);
            info.AddValue("OmegaV", OmegaV_);
            info.AddValue("OmegaVred", OmegaVred_);
        }
        public override string ToString()
        {
            string result = base.ToString();
            // An empty combination name is reported as "all".
            string loadcombiname = (LCCombiName == "") ? "all" : LCCombiName;
            // "F2" with the invariant culture always prints a point and two decimals, whatever the
            // locale; for example 1.5 becomes "1.50".
            result += "AISC(steel): LCC:" + loadcombiname + "; " +
                "OmegaTy:" + OmegaTy.ToString("F2", CultureInfo.InvariantCulture) + "; " +
                "OmegaTr:" + OmegaTr_.ToString("F2", CultureInfo.InvariantCulture) + "; " +
                "OmegaC:" + OmegaC_.ToString("F2", CultureInfo.InvariantCulture) + "; " +
                "OmegaB:" + OmegaB_.ToString("F2", CultureInfo.InvariantCulture) + "; " +
                "OmegaV:" + OmegaV_.ToString("F2", CultureInfo.InvariantCulture) + "; " +
                "OmegaVred:" + OmegaVred_.ToString("F2", CultureInfo.InvariantCulture) + "; ";

            return result;
        }

        public override bool Accept(CroSec crosec)
        {
            // Lower-casing makes the match case-insensitive, so "Steel" and "STEEL" are both
            // accepted. A null family would throw here.
            return crosec.material.family.ToLower().Equals("steel");
        }
        #endregion
    }
    /// <summary>
    /// Registers the checker under a fixed id. The parameter keys added below are the keys the
    /// builder's plugin constructor looks up.
    /// </summary>
    [CheckerPlugin("AISC", "AISC", "1.0.0", "9DBDD1EA-E7AF-49BD-8A3C-99B68B95944F", Description = "Design checker according to AISC - a U.S. design-code for steel structures")]
    public class AISC_Beam_CheckerPlugin : CheckerPluginBase
    {

        public override PluginParameters DefaultParameters
        {
            get
            {
                PluginParametersElement1D parameters = new PluginParametersElement1D();

                parameters.AddParameter("OmegaTy", "OmegaTy", "Safety factor (ASD) for tensile yielding.", 1.67);
                parameters.AddParameter("OmegaTr", "OmegaTr", "Safety factor (ASD) for tensile rupture in the net section.", 2.00);
                parameters.AddParameter("OmegaC", "OmegaC", "Safety factor (ASD) for compression.", 1.67);
                parameters.AddParameter("OmegaB", "OmegaB", "Safety factor (ASD) for bending.", 1.67);
                parameters.AddParameter("OmegaV", "OmegaV", "Safety factor (ASD) for shear.", 1.67);
                parameters.AddParameter("OmegaVred", "OmegaVred", "Reduced safety factor (ASD) for shear. It is applied to rolled I sections with h/tw smaller than 2.24 * SQRT(E/Fy).", 1.50);

                return parameters;
            }
        }
        public override Bitmap Icon => SynoRo.Properties.Resources.AISC_Checker;
        /// <summary>
        /// Each call makes a new, independent builder from the base parameters and the user's
        /// plugin values.
        /// </summary>
        public override CheckerBuilder CreateBuilder(CheckerBuilder_Params baseParameters, PluginParameters pluginParameters)
        {
            return new AISC_Beam_CheckerBuilder(baseParameters, pluginParameters);
        }

        public override CheckerPluginMaterialCategory MaterialCategory => CheckerPluginMaterialCategory.Steel;
    }
}
