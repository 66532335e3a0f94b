/*
 * Registers the MLIT1024 checker and makes it produce an MLIT1024 builder instead of the inherited
 * AIJ one.
 */
using Quadaria.CrossSections;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.CroSecChecker
{
    [CheckerPlugin("MLIT1024", "MLIT",
      "1.0.0", "D8F2FB55-BF88-4DFA-9D55-45C6BB369725",
      Description = "Design checker according to MLIT-Notif1024 - a Japanese design-code for steel structures")]
    public class MLIT1024_Beam_CheckerPlugin : AIJ_Beam_CheckerPlugin
    {
        /// <summary>
        /// Passes both parameter sets straight through to the new builder.
        /// </summary>
        public override CheckerBuilder CreateBuilder(CheckerBuilder_Params baseParameters, PluginParameters pluginParameters)
        {
            return new MLIT1024_Beam_CheckerBuilder(baseParameters, pluginParameters);
        }     
    }
}
