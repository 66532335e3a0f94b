/*
 * Configures and creates EC5 timber checkers for one-dimensional elements. The builder stores
 * gammaM, the service class and whether stability checks run, taken from direct arguments, from
 * plugin parameters or from serialized data. It passes itself to each checker it builds, and the
 * checkers read these settings through it. Build picks the checker class from the concrete
 * cross-section type, and Accept limits use to wood materials. The plugin class exposes parameter
 * defaults and creates builders from supplied parameters.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Materials;
using Quadaria.Results;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    [DataContract]
    public class EC5_Beam_CheckerBuilder : CheckerBuilderElement1D, ISerializable
    {
        public double GammaM => gammaM_;
        protected double gammaM_;

        public int ServiceClass => serviceClass_;
        protected int serviceClass_;

        public bool CanBuckle => canBuckle_;
        protected bool canBuckle_;

        /// <summary>
        /// The defaults (gammaM 1.3, service class 1, buckling on) match those passed to Get in the
        /// plugin-parameter constructor and those in DefaultParameters.
        /// </summary>
        public EC5_Beam_CheckerBuilder(int nSamples = 3, double maxDistance = 1, string loadCaseCombinationName = "LC0", List<string> elemIds = null, List<Guid> elemGuids = null, Color? color = null, double gammaM = 1.3, int serviceClass = 1, bool canBuckle = true) : base(new CheckerBuilder_Params(loadCaseCombinationName, elemIds, elemGuids, color), nSamples, maxDistance)
        {
            gammaM_ = gammaM;
            serviceClass_ = serviceClass;
            canBuckle_ = canBuckle;
        }

        public EC5_Beam_CheckerBuilder(CheckerBuilder_Params parameters, PluginParameters pluginParameters) : base(parameters, pluginParameters)
        {
            // The keys must match the names added in EC5_Beam_CheckerPlugin.DefaultParameters; the
            // second argument is the default handed to Get.
            gammaM_ = pluginParameters.Get("gammaM", 1.3);
            serviceClass_ = pluginParameters.Get("Service Class", 1);
            canBuckle_ = pluginParameters.Get("Can Buckle", true);
        }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        protected EC5_Beam_CheckerBuilder(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Reads the keys written by GetObjectData; renaming a key on either side stops stored
            // builders from loading.
            gammaM_ = info.GetDouble("gammaM");
            serviceClass_ = info.GetInt32("ServiceClass");
            canBuckle_ = info.GetBoolean("CanBuckle");
        }

        public override CheckElement1D Build(CroSec crosec)
        {
            // Only these four cross-section types get a checker; any other type makes Build return
            // null.
            switch (crosec)
            {
                case CroSec_Trapezoid croSec_Trapezoid:
                    return new EC5_Trapezoid(this, croSec_Trapezoid);
                case CroSec_Box croSec_Box:
                    return new EC5_Beam_Box(this, croSec_Box);
                case CroSec_Circle croSec_Circle:
                    return new EC5_Circle(this, croSec_Circle);
                case CroSec_I croSec_I:
                    return new EC5_IProfile(this, croSec_I);
                default:
                    return null;
            }
        }


        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("gammaM", gammaM_);
            info.AddValue("ServiceClass", serviceClass_);
            info.AddValue("CanBuckle", canBuckle_);
        }

        public override string ToString()
        {
            string res = base.ToString();
            // An empty combination name is shown as "all". gammaM uses two decimals in invariant
            // culture, so the text does not depend on locale.
            string loadCaseCombinationName = (LCCombiName == "") ? "all" : LCCombiName;
            res += "EC5(timber): " + $"LCC:{loadCaseCombinationName}; gammaM:{gammaM_.ToString("F2", CultureInfo.InvariantCulture)}; {$"serviceClass:{ServiceClass}; "}" + $"canBuckle:{(CanBuckle ? "True" : "False")}";
            return res;
        }

        public override bool Accept(CroSec crosec)
        {
            // Compares the lower-cased material family with "wood", so the casing of the family
            // name does not matter here.
            return crosec.material.family.ToLower() == "wood";
        }
    }

    #region plugin

    [CheckerPlugin("EC5", "EC5", "1.0.0", "2A4F1C6E-9B3D-4A21-8E77-1F2C3D4E5A6B", Description = "Design checker according to EC5 - the European design-code for timber structures")]
    public class EC5_Beam_CheckerPlugin : CheckerPluginBase
    {
        public override PluginParameters DefaultParameters
        {
            get
            {
                var par = new PluginParametersElement1D();
                // The keys given here are the ones the builder's plugin constructor reads.
                par.AddParameter("gammaM", "gammaM", "Partial safety factor for the material property (EN 1995-1-1 §2.4.1).", 1.3);
                par.AddParameter("Service Class", "ServiceClass", "Service class 1, 2 or 3 (EN 1995-1-1 §2.3.1.3).", 1);
                par.AddParameter("Can Buckle", "Buckling?", "True if member stability (flexural and lateral-torsional buckling) shall be considered.", true);

                return par;
            }
        }

        public override Bitmap Icon => SynoRo.Properties.Resources.EC3_Checker;

        public override CheckerBuilder CreateBuilder(CheckerBuilder_Params baseParameters, PluginParameters pluginParameters)
        {
            // Each call creates a new builder from the given base and plugin parameters.
            return new EC5_Beam_CheckerBuilder(baseParameters, pluginParameters);
        }

        public override CheckerPluginMaterialCategory MaterialCategory => CheckerPluginMaterialCategory.Timber; 

    }

    #endregion plugin
}
