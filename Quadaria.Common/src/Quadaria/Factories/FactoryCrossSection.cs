/*
 * Builds cross-section objects from parameters with defaults, mostly by passing them straight to
 * the constructor of the matching section type. The reinforced-concrete shell factory does more
 * work: it treats its thickness, eccentricity and cover inputs as centimetres, converts them to
 * base units, and stacks one concrete layer with four reinforcement layers at set angles. The
 * table reader creates an empty table, fills it from a file path and returns the read result as
 * text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Quadaria.CrossSections;
using Quadaria.Materials;
using Quadaria.Utilities;

namespace Quadaria.Factories
{
    public class FactoryCrossSection
    {
        public CroSec_Box Box(
            double height = 10.0,
            double ufWidth = 5.0,
            double lfWidth = 5.0,
            double ufThick = 0.4,
            double lfThick = 0.4,
            double wThick = 0.4,
            double rFillet = 0.006,
            double r1Fillet = -1.0,
            FemMaterial material = null,
            string family = "RO",
            string name = "RO114.3/4",
            string country = "Germany",
            Color? color = null) =>
            new CroSec_Box(family, name, country, color, material, height, ufWidth, lfWidth, ufThick, lfThick, wThick, rFillet, r1Fillet);

        /// <summary>
        /// The declared return type is CroSec_Box although a CroSec_Trapezoid is built, and its
        /// constructor receives lfWidth before ufWidth, the reverse of this method's parameter
        /// order.
        /// </summary>
        public CroSec_Box Trapezoid(
            double height = 10.0,
            double ufWidth = 5.0,
            double lfWidth = 5.0,
            FemMaterial material = null,
            string family = "RO",
            string name = "RO114.3/4",
            string country = "Germany",
            Color? color = null) =>
            new CroSec_Trapezoid(family, name, country, color, material, height, lfWidth, ufWidth);

        public CroSec_Circle CircularHollow(
            double diameter = 11.43,
            double thickness = 0.4,
            FemMaterial material = null,
            string family = "RO",
            string name = "RO114.3/4",
            string country = "Germany",
            Color? color = null) =>
            new CroSec_Circle(family, name, country, color, material, diameter, thickness);

        public CroSecTable ReadCrossSectionTable(string path, out string info)
        {
            var croSecTable = new CroSecTable();
            // Whatever text read returns is passed back unchanged as info, and the table object is
            // returned after the call.
            info = croSecTable.read(path);
            return croSecTable;
        }

        public CroSec_Shell ReinforcedConcreteStandardShellConst(
            double concretThick = 20.0,
            double concretEccent = 0.0,
            List<double> reinfThick = null,
            List<double> reinfCover = null,
            double reinfOri = 0.0,
            FemMaterial concrete = null,
            FemMaterial reinf = null,
            string family = "",
            string name = "",
            string country = "",
            Color? color = null)
        {
            // All length inputs of this method are read as centimetres and pass through this
            // conversion's toBase before they reach a ShellLayer.
            UnitConversion unitConversion = UnitsConversionFactory.Conv().conversion["cm"];
            reinfThick = reinfThick ?? new List<double>()
            {
                0.0,
                0.0,
                0.0,
                0.0
            };
            // The loop below reads indices 0 to 3 of both reinfThick and reinfCover.
            Utils.blowUp(reinfThick, 4);
            // The sign of each cover chooses the face it is measured from: positive covers are
            // taken from the face at +thick/2 and negative covers from the face at -thick/2.
            reinfCover = reinfCover ?? new List<double>()
            {
                3.5,
                4.5,
                -4.5,
                -3.5
            };
            Utils.blowUp(reinfCover, 4);
            // Each angle is added to reinfOri and converted to radians, so the four layers
            // alternate between the base direction and the direction turned 90 degrees.
            List<double> layerAngles = new List<double>() { 0.0, 90.0, 90.0, 0.0 };
            reinf = reinf ?? Material_Default.Instance().reinf_steel;
            concrete = concrete ?? Material_Default.Instance().concr;
            List<ShellLayer> shellLayers = new List<ShellLayer>()
          {
            new ShellLayer(
              unitConversion.toBase(concretThick),
              unitConversion.toBase(concretEccent),
              concrete,
              0.0,
              true)
          };
            for (int index = 0; index < 4; ++index)
            {
                double cover = unitConversion.toBase(reinfCover[index]);
                // Example with concretThick 20 and concretEccent 0: cover 3.5 gives 0 + 10 - 3.5 =
                // 6.5 cm, and cover -4.5 gives 0 - 10 + 4.5 = -5.5 cm; a zero cover makes
                // Math.Sign zero, leaving the layer at concretEccent.
                double layerEccent = unitConversion.toBase(concretEccent + Math.Sign(cover) * concretThick * 0.5 - reinfCover[index]);
                double layerThick = unitConversion.toBase(reinfThick[index]);
                ShellLayer shellLayer = new ShellLayer(layerThick, layerEccent, reinf, Utils.ToRad(reinfOri + layerAngles[index]), false);
                shellLayers.Add(shellLayer);
            }
            // The concrete layer comes first, followed by the four reinforcement layers in index
            // order, all wrapped in one element-data entry.
            List<CroSec_Shell_ElemData> shellEdata = new List<CroSec_Shell_ElemData>()
          {
            new CroSec_Shell_ElemData(shellLayers)
          };
            return new CroSec_Shell(family, name, country, color, shellEdata);
        }

        /// <summary>
        /// A single material, eccentricity and height become one-element lists; a null material is
        /// passed to the constructor as it is.
        /// </summary>
        public CroSec_Shell ShellConst(
          double height = 0.2,
          double ecceZ = 0.0,
          FemMaterial material = null,
          string family = "",
          string name = "",
          string country = "",
          Color? color = null)
          => new CroSec_Shell(family, name, country, color, new List<FemMaterial>() { material }, new List<double>() { ecceZ }, new List<double>() { height });

        /// <summary>
        /// A null materials list becomes a list with one null entry, and one eccentricity is given
        /// for however many heights are passed.
        /// </summary>
        public CroSec_Shell ShellVariable(
          List<double> heights,
          double ecceZ = 0.0,
          List<FemMaterial> materials = null,
          string family = "",
          string name = "",
          string country = "",
          Color? color = null)
          => new CroSec_Shell(family, name, country, color, materials ?? new List<FemMaterial>() { null }, new List<double>() { ecceZ }, heights);

        public CroSec_Spring Spring(
          double[] c,
          string family = "",
          string name = "",
          string country = "",
          Color? color = null)
          => new CroSec_Spring(family, name, country, color, c);
    }
}
