/*
 * Builds MLIT1024 member checkers. Both constructors hand their arguments unchanged to the AIJ
 * builder, and Build maps each supported section type to its matching MLIT1024 checker class.
 */
using System;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Utilities;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Quadaria.CroSecChecker
{
    [Serializable]
    [DataContract]
    public class MLIT1024_Beam_CheckerBuilder : AIJ_Beam_CheckerBuilder, ISerializable
    {
        public MLIT1024_Beam_CheckerBuilder(CheckerBuilder_Params baseParameters, PluginParameters pluginParameters) :
            base(baseParameters, pluginParameters)
        {
        }

        public MLIT1024_Beam_CheckerBuilder(int nSamples, double maxDistance,
                                            string loadCaseCombinationName, List<string> elemIds = null,
                                            List<Guid> elemGuids = null,
                                            System.Drawing.Color? color = null,
                                            double gammaM = 1.0,
                                            List<double> cElements = null)
            : base(nSamples, maxDistance, loadCaseCombinationName,
                   elemIds, elemGuids, color, gammaM, cElements)
        {
        }

        /// <summary>
        /// CroSec_T must be tested before CroSec_I: CroSec_T is accepted wherever a CroSec_I is
        /// expected, so in the reverse order T sections would get the I-profile checker.
        /// Unsupported section types return null.
        /// </summary>
        public override CheckElement1D Build(CroSec crosec)
        {
            switch (crosec)
            {
                case CroSec_Box box:
                    return new MLIT1024_Box(this, box);
                case CroSec_Circle circle:
                    return new MLIT1024_Circle(this, circle);
                case CroSec_T tProfile:
                    return new MLIT1024_TProfile(this, tProfile);
                case CroSec_I iProfile:
                    return new MLIT1024_IProfile(this, iProfile);
                default:
                    return null;
            }
        }
    }
}
