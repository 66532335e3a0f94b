/*
 * Produces DSTV output for RStab. Point loads become NODAL_ACTION instructions that refer to node
 * and load-case instances created earlier. Cross sections without a standard entry become custom
 * designations built from their dimensions, with a material class chosen per shape. The English
 * builder defines the shape tags, and each tag gets one trailing space when version is "RSTAB8".
 * The German builder inherits all of this and overrides only four tags with German words.
 */
using Quadaria.Loads.Combination;
using Quadaria.Loads;
using Quadaria.CrossSections;
using Quadaria.Utilities;

namespace Quadaria.Exporters.DSTV
{
    public class BuilderDSTV_EnglishRStab : BuilderDSTV
    {
        int action_nr = 1;

        public BuilderDSTV_EnglishRStab(string _version,
            LoadCaseActivation lcActivation)
            : base(lcActivation)
        {
            version = _version;
        }

        /// <summary>
        /// Writes one instruction for each nonzero force or moment component in each mapped load
        /// case, so a load whose components are all zero writes nothing. The node must already have
        /// an instance number in _node_inst; otherwise only an error is logged.
        /// </summary>
        public override void buildPointLoad(PointLoad p)
        {
            if (!_node_inst.ContainsKey(p.node_ind))
            {
                logErrorMsg("Error when exporting point load: node[" + p.node_ind + "] was not found.");
                return;
            }

            int ni = _node_inst[p.node_ind];

            foreach (int lc_ind in lcActivation.FebLoadCaseInds(p.LcName))
            {
                // The return leaves the whole method, so the load's remaining load cases are not
                // written either.
                if (!_loadcase_inst.ContainsKey(lc_ind))
                {
                    logErrorMsg("Error when exporting point load: load-case[" + lc_ind + "] was not found.");
                    return;
                }

                int lci = _loadcase_inst[lc_ind];

                // Example: force (0, 0, -5) with no moment yields a single .UZ. line whose value
                // is -5 times to_N. The node and the load case appear as #instance numbers.
                if (p.force.X != 0.0)
                {
                    addInstruction(
                        "NODAL_ACTION($,(#" + ni + "),#" + lci + ",.WCS.,.UX.,.FORCE.," +
                        (p.force.X * to_N).ToStringInv() + ");");
                }
                if (p.force.Y != 0.0)
                {
                    addInstruction(
                        "NODAL_ACTION($,(#" + ni + "),#" + lci + ",.WCS.,.UY.,.FORCE.," +
                        (p.force.Y * to_N).ToStringInv() + ");");
                }
                if (p.force.Z != 0.0)
                {
                    addInstruction(
                        "NODAL_ACTION($,(#" + ni + "),#" + lci + ",.WCS.,.UZ.,.FORCE.," +
                        (p.force.Z * to_N).ToStringInv() + ");");
                }
                // Moment components are scaled by to_Nmm instead of to_N and use the MX, MY and MZ
                // directions.
                if (p.moment.X != 0.0)
                {
                    addInstruction(
                        "NODAL_ACTION($,(#" + ni + "),#" + lci + ",.WCS.,.MX.,.FORCE.," +
                        (p.moment.X * to_Nmm).ToStringInv() + ");");
                }
                if (p.moment.Y != 0.0)
                {
                    addInstruction(
                        "NODAL_ACTION($,(#" + ni + "),#" + lci + ",.WCS.,.MY.,.FORCE.," +
                        (p.moment.Y * to_Nmm).ToStringInv() + ");");
                }
                if (p.moment.Z != 0.0)
                {
                    addInstruction(
                        "NODAL_ACTION($,(#" + ni + "),#" + lci + ",.WCS.,.MZ.,.FORCE.," +
                        (p.moment.Z * to_Nmm).ToStringInv() + ");");
                }
            }
        }

        protected override string buildNonStandardCroSec(CroSec_Circle cr, int crosec_num)
        {
            // A wall thinner than half the height is written as a tube with the height first and
            // the wall thickness third. Otherwise, e.g. height 0.2 with thick 0.1, the section is
            // a solid circle of class .SO. that carries only the height.
            if (cr.thick < cr.getHeight() * 0.5)
            {
                //Tube
                const string material_class = ".RO.";
                var cdes = croSecDesignation(customCircularTube_tag(),
                    cr.getHeight(),
                    cr.thick);

                return croSecDataLine(crosec_num, material_class, cdes, cr.name, cr.getHeight(),
                    null,
                    cr.thick);
            }
            else
            {
                // Crosssection can't be produced with 'Solid Circle'
                const string material_class = ".SO.";
                var cdes = croSecDesignation(customCircle_tag(),
                    cr.getHeight());

                return croSecDataLine(crosec_num, material_class, cdes, cr.name, cr.getHeight());
            }
        }

        protected override string buildNonStandardCroSec(CroSec_Trapezoid cr, int crosec_num)
        {
            // Equal top and bottom widths give a rectangle of class .B. with width and height.
            // Otherwise the trapezoid designation carries both widths and the height, but the data
            // line gets no dimensions.
            if (cr.uf_width == cr.lf_width)
            {
                // Get a rectangle!
                const string material_class = ".B.";
                var cdes = croSecDesignation(customRectangle_tag(),
                    cr.uf_width,
                    cr.getHeight());

                return croSecDataLine(crosec_num, material_class, cdes, cr.name, cr.getHeight(), cr.uf_width);
            }
            else
            {
                // Crosssection can't be produced with 'Solid Trapezoid'
                const string material_class = ".SO.";
                var cdes = croSecDesignation(customTrapezoid_tag(),
                    cr.uf_width,
                    cr.lf_width,
                    cr.getHeight());

                // as parameters uf_width and lf_width are not used, pass empty parameter pack
                return croSecDataLine(crosec_num, material_class, cdes, cr.name);
            }
        }

        protected override string buildNonStandardCroSec(CroSec_Box cr, int crosec_num)
        {
            // Equal flange widths give a rectangular box whose designation lists the web thickness
            // twice; its data line carries the height, the width and the web thickness.
            if (cr.uf_width == cr.lf_width)
            {
                // Replace with a rectangular box!
                const string material_class = ".M.";
                var cdes = croSecDesignation(customRectangleBox_tag(),
                    cr.getHeight(),
                    cr.uf_width,
                    cr.w_thick,
                    cr.w_thick, // double web thickness as walls are two times present
                    cr.uf_thick,
                    cr.lf_thick);

                return croSecDataLine(crosec_num, material_class, cdes, cr.name, cr.getHeight(), cr.uf_width,
                    cr.w_thick);
            }
            else if (cr.w_thick == cr.lf_thick)
            {
                // Replace with a rib!
                const string material_class = ".SO.";
                // When the web and the bottom flange are equally thick, a hollow rib is written.
                // Its fifth field is the top width reduced by 0.001 so that it differs from the
                // first field, e.g. 0.3 becomes 0.299, and the log records this change.
                var cdes = croSecDesignation(customHollowRib_tag(),
                    cr.uf_width,
                    cr.uf_thick, //flange_uf
                    cr.getHeight() - cr.uf_thick, // rib_height is sum of flange and web heights
                    cr.w_thick,
                    cr.uf_width - 0.001, cr.lf_width);
                logErrorMsg("Adapted cross section dimensions of cross section " + cr.name + " so that 'bf' is not equal 'at'.");
                // as parameters uf_width is not used, pass empty parameter pack
                return croSecDataLine(crosec_num, material_class, cdes, cr.name);
            }
            else
            {
                // Crosssection can't be produced with 'Solid Box'
                const string material_class = ".SO.";
                // All remaining boxes use the BOX(B) tag, with the full height in the fourth field
                // and a trailing 0.0, and with no dimensions on the data line.
                var cdes = croSecDesignation(customBoxB_tag(),
                    cr.uf_width,
                    cr.uf_thick,
                    cr.w_thick,
                    cr.getHeight(), // As used in Tekla-Exporter, use the sum of flange and web heights instead of intern width
                    cr.lf_width,
                    cr.lf_thick,
                    0.0
                );


                // as parameters uf_width and lf_width are not used pass empty parameter pack
                return croSecDataLine(crosec_num, material_class, cdes, cr.name);
            }
        }

        protected override string buildNonStandardCroSec(CroSec_I cr, int crosec_num)
        {
            // Equal flange widths and thicknesses give the symmetric IS designation, with height,
            // width, web thickness, flange thickness and 0.0 repeated on the data line. Any
            // difference gives IU with both flanges listed separately, two trailing zeros and no
            // data-line dimensions.
            if (cr.uf_width == cr.lf_width && cr.uf_thick == cr.lf_thick)
            {
                // Get a symmetric i!
                const string material_class = ".I.";
                var cdes = croSecDesignation(customSymI_tag(),
                    cr.getHeight(),
                    cr.uf_width,
                    cr.w_thick,
                    cr.uf_thick,
                    0.0
                );

                return croSecDataLine(crosec_num, material_class, cdes, cr.name, cr.getHeight(), cr.uf_width, cr.w_thick,
                    cr.uf_thick, 0.0);
            }
            else
            {
                // Crosssection can't be produced with 'Solid Box'
                const string material_class = ".I.";
                var cdes = croSecDesignation(customI_tag(),
                    cr.getHeight(),
                    cr.uf_width,
                    cr.uf_thick,
                    cr.w_thick,
                    cr.lf_width,
                    cr.lf_thick,
                    0.0,
                    0.0
                );


                // as parameters uf_width and lf_width are not used pass empty parameter pack
                return croSecDataLine(crosec_num, material_class, cdes, cr.name);
            }
        }

        protected override string buildNonStandardCroSec(CroSec_Spring cr, int crosec_num)
        {
            const string material_class = ".SO.";
            // A spring is written as class .SO., with its c value as the only designation
            // parameter.
            var cdes = croSecDesignation(customSpring_tag(), cr.c);

            // as parameters uf_width and lf_width are not used pass empty parameter pack
            return croSecDataLine(crosec_num, material_class, cdes, cr.name);
        }

        /// <summary>
        /// Each tag method returns a fixed word and appends one space only when version equals
        /// "RSTAB8" exactly, so "SB" becomes "SB "; the comparison is case-sensitive.
        /// </summary>
        protected virtual string customBox_tag()
        {
            string tag = "SB";
            if (version == "RSTAB8")
                tag += " ";
            return tag;
        }

        protected virtual string customBoxB_tag()
        {
            string tag = "BOX(B)";
            if (version == "RSTAB8")
                tag += " ";
            return tag;
        }

        protected virtual string customCircle_tag()
        {
            string tag = "Circle";
            if (version == "RSTAB8")
                tag += " ";
            return tag;
        }

        protected virtual string customCircularTube_tag()
        {
            string tag = "Pipe";
            if (version == "RSTAB8")
                tag += " ";
            return tag;
        }

        protected virtual string customHollowRib_tag()
        {
            string tag = "HR";
            if (version == "RSTAB8")
                tag += " ";
            return tag;
        }

        protected virtual string customI_tag()
        {
            string tag = "IU";
            if (version == "RSTAB8")
                tag += " ";
            return tag;
        }

        protected virtual string customRectangle_tag()
        {
            string tag = "Rectangle";
            if (version == "RSTAB8")
                tag += " ";
            return tag;
        }

        protected virtual string customRectangleBox_tag()
        {
            string tag = "TO";
            if (version == "RSTAB8")
                tag += " ";
            return tag;
        }

        protected virtual string customSpring_tag()
        {
            string tag = "Spring";
            if (version == "RSTAB8")
                tag += " ";
            return tag;
        }

        protected virtual string customSymI_tag()
        {
            string tag = "IS";
            if (version == "RSTAB8")
                tag += " ";
            return tag;
        }

        protected virtual string customTrapezoid_tag()
        {
            string tag = "SB";
            if (version == "RSTAB8")
                tag += " ";
            return tag;
        }
    }


    /// <summary>
    /// Changes only the box(B), circle, tube and rectangle tags; every other tag and all export
    /// logic come from the English builder.
    /// </summary>
    public class BuilderDSTV_GermanRStab : BuilderDSTV_EnglishRStab
    {
        public BuilderDSTV_GermanRStab(string version,
            LoadCaseActivation lcActivation)
            : base(version, lcActivation)
        {
        }

        protected override string customBoxB_tag()
        {
            string tag = "Kasten(B)";
            if (version == "RSTAB8")
                tag += " ";
            return tag;
        }

        protected override string customCircle_tag()
        {

            string tag = "Kreis";
            if (version == "RSTAB8")
                tag += " ";
            return tag;
        }

        protected override string customCircularTube_tag()
        {
            string tag = "Rohr";
            if (version == "RSTAB8")
                tag += " ";
            return tag;
        }


        protected override string customRectangle_tag()
        {
            // Follows the same RSTAB8 spacing rule as the English tags.
            string tag = "Rechteck";
            if (version == "RSTAB8")
                tag += " ";
            return tag;
        }
    }

}
