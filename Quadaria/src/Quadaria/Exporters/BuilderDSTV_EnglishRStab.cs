/*
 * Supplies the base exporter's cross-section text using English profile tags. Each overload picks
 * a type code from the section's geometry and builds a designation from a tag plus dimensions
 * times 1000 joined by "X". It then passes a data array to croSecDataLine; an empty array leaves
 * all 46 data slots as "$". The tags are virtual, so a subclass can rename profiles without
 * touching the geometry rules.
 */
using System.Linq.Expressions;
using Rhino.Geometry;
using Quadaria.Materials;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Utilities;

namespace Quadaria.Exporters
{
    /// <summary>
    /// Class providing an English implementation of the STP file export.
    /// </summary>
    public class BuilderDSTV_EnglishRStab : BuilderDSTV
    {
        #region CS_naming
        protected virtual string customCircle_tag() { return "Circle"; }
        protected virtual string customCircularTube_tag() { return "Pipe"; }
        protected virtual string customTrapezoid_tag() { return "SB"; }
        protected virtual string customRectangle_tag() { return "Rectangle"; }
        protected virtual string customBox_tag() { return "SB"; }
        protected virtual string customSpring_tag() { return "Spring"; }

        #region CS_naming
        protected virtual string customRectangleBox_tag() { return "TO"; }
        protected virtual string customHollowRib_tag() { return "HR"; }
        protected virtual string customBoxB_tag() { return "BOX(B)";  }
        #endregion
        #region I-type
        protected virtual string customSymI_tag() { return "IS"; }
        protected virtual string customI_tag() { return "IU"; }
        #endregion
        #endregion

        /// <summary>
        /// The version string given here drives the base class's node order and temperature
        /// scaling.
        /// </summary>
        public BuilderDSTV_EnglishRStab(string _version) { version = _version; }

        #region nonstandartized_STEEL
        /// <summary>
        /// builds a non-standartized austrian steel profile
        /// </summary>
        protected override string buildNonStandardCroSec(CroSec_Circle cr, int crosec_num)
        {
            // A wall thinner than half the height makes a tube, otherwise a solid bar. Example:
            // height 0.2 and thick_ 0.01 give ".RO." with designation "Pipe200X10".
            if (cr.thick_ < cr.getHeight() * 0.5)
            {
                string typ = ".RO.";
                double[] data = { cr.getHeight(), cr.thick_ };
                string designation = croSecDesignation(customCircularTube_tag(), data);
                // The middle slot stays null and is written as "$", giving data 200, $, 10 for the
                // example above.
                double?[] fullData = { cr.getHeight(), null, cr.thick_};

                return croSecDataLine(crosec_num, typ, designation, cr.name, fullData);
            }
            else
            {
                string typ = ".SO.";
                double[] data = { cr.getHeight() };
                string designation = croSecDesignation(customCircle_tag(), data);
                double?[] fullData = { cr.getHeight() };
                return croSecDataLine(crosec_num, typ, designation, cr.name, fullData);
            }
        }
        /// <summary>
        /// builds a non-standartized austrian steel profile
        /// </summary>
        protected override string buildNonStandardCroSec(CroSec_Trapezoid cr, int crosec_num)
        {
            // Equal upper and lower widths make a rectangle with height and width as data;
            // example: width 0.1 and height 0.3 give "Rectangle100X300". Unequal widths give a
            // general trapezoid with no data.
            if (cr.uf_width == cr.lf_width)
            {
                string typ = ".B.";
                double[] data = { cr.uf_width, cr.getHeight() };
                string designation = croSecDesignation(customRectangle_tag(), data);
                double?[] fullData = { cr.getHeight(), cr.uf_width };
                return croSecDataLine(crosec_num, typ, designation, cr.name, fullData);
            }
            else
            {
                string typ = ".SO.";
                double[] data = { cr.uf_width, cr.lf_width, cr.getHeight() };
                string designation = croSecDesignation(customTrapezoid_tag(), data);
                double?[] fullData = { };
                return croSecDataLine(crosec_num, typ, designation, cr.name, fullData);
            }
        }
        /// <summary>
        /// builds a non-standartized austrian steel profile
        /// </summary>
        protected override string buildNonStandardCroSec(CroSec_Box cr, int crosec_num)
        {
            // Equal flange widths make a rectangular hollow section whose designation lists
            // height, width, both webs and both flanges, e.g. "TO300X200X10X10X15X15".
            if (cr.uf_width == cr.lf_width)
            {
                string typ = ".M.";
                double[] data = { cr.getHeight(), cr.uf_width, cr.w_thick, cr.w_thick, cr.uf_thick, cr.lf_thick };
                string designation = croSecDesignation(customRectangleBox_tag(), data);
                double?[] fullData = { cr.getHeight(), cr.uf_width, cr.w_thick };
                return croSecDataLine(crosec_num, typ, designation, cr.name, fullData);
            }
            else
            {
                // Unequal widths with matching web and lower flange thickness use the hollow rib
                // tag, with the height taken below the upper flange. Otherwise the BOX(B) tag is
                // used with a trailing 0; both forms write no data.
                if (cr.w_thick == cr.lf_thick)
                {
                    string typ = ".SO.";
                    double[] data = { cr.uf_width, cr.uf_thick, cr.getHeight() - cr.uf_thick, cr.w_thick, cr.uf_width, cr.lf_width };
                    string designation = croSecDesignation(customHollowRib_tag(), data);
                    double?[] fullData = {  };
                    return croSecDataLine(crosec_num, typ, designation, cr.name, fullData);
                }
                else
                {
                    string typ = ".SO.";
                    double[] data = { cr.uf_width, cr.uf_thick, cr.w_thick, cr.getHeight(), cr.lf_width, cr.lf_thick, 0.0 };
                    string designation = croSecDesignation(customBoxB_tag(), data);
                    double?[] fullData = { };
                    return croSecDataLine(crosec_num, typ, designation, cr.name, fullData);
                }
            }
        }

        /// <summary>
        /// builds a non-standartized
        /// </summary>
        protected override string buildNonStandardCroSec(CroSec_I cr, int crosec_num)
        {
            // Both the widths and the thicknesses must match for the symmetric form, and `&`
            // evaluates both comparisons. Otherwise the general form lists all eight values, with
            // no data slots.
            if (cr.uf_width == cr.lf_width & cr.uf_thick == cr.lf_thick)
            {
                string typ = ".I.";
                double[] data = { cr.getHeight(), cr.uf_width, cr.w_thick,
                    cr.uf_thick, 0.0 };
                string designation = croSecDesignation(customSymI_tag(), data);
                double?[] fullData = { cr.getHeight(), cr.uf_width, cr.w_thick, cr.uf_thick, 0 };

                return croSecDataLine(crosec_num, typ, designation, cr.name, fullData);
            }
            else
            {
                string typ = ".I.";
                double[] data = { cr.getHeight(), cr.uf_width, cr.uf_thick, cr.w_thick, cr.lf_width, cr.lf_thick, 0.0, 0.0 };
                string designation = croSecDesignation(customI_tag(), data);
                double?[] fullData = { };
                return croSecDataLine(crosec_num, typ, designation, cr.name, fullData);
            }
        }

        /// <summary>
        /// builds a non-standartized
        /// </summary>
        protected override string buildNonStandardCroSec(CroSec_Spring cr, int crosec_num)
        {
            string typ = ".SO.";
            // The designation is built from the spring's c array, each value times 1000; c needs
            // at least one entry, since croSecDesignation reads its first value.
            string designation = croSecDesignation(customSpring_tag(), cr.c);
            double?[] fullData = { };
            return croSecDataLine(crosec_num, typ, designation, cr.name, fullData);
        }
        #endregion
    }
}
