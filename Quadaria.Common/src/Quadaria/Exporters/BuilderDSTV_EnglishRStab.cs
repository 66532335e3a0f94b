/*
 * Writes DSTV export instructions for RStab using English designations for custom cross sections,
 * on top of BuilderDSTV and its inherited node and load-case instance maps. buildPointLoad emits
 * one NODAL_ACTION line per nonzero force or moment component, for each FE load case that the
 * point load's load-case name maps to. The buildNonStandardCroSec overloads pick a DSTV shape code
 * and a designation string from a section's dimensions. The virtual tag methods supply the
 * designation prefixes, and subclasses override them to change the wording.
 */
using Quadaria.Loads.Combination;
using Quadaria.Utilities;

namespace Quadaria.Exporters
{
    public class BuilderDSTV_EnglishRStab : BuilderDSTV
    {
        private int action_nr = 1;

        public BuilderDSTV_EnglishRStab(string _version, LoadCaseActivation lcActivation)
            : base(lcActivation)
        {
            version = _version;
        }

        /// <summary>
        /// If the node has no instance, an error is logged and nothing is written. If any mapped
        /// load case has no instance, the return ends the whole method, so later load cases of this
        /// load are not written either.
        /// </summary>
        public override void buildPointLoad(Loads.PointLoad p)
        {
            if (!_node_inst.ContainsKey(p.node_ind))
            {
                logErrorMsg("Error when exporting point load: node[" + p.node_ind + "] was not found.");
                return;
            }
            // inst and lcase are the instance numbers referenced as #inst and #lcase in the
            // emitted instruction.
            int inst = _node_inst[p.node_ind];
            foreach (int lcInd in lcActivation.FebLoadCaseInds(p.LcName))
            {
                if (!_loadcase_inst.ContainsKey(lcInd))
                {
                    logErrorMsg("Error when exporting point load: load-case[" + lcInd + "] was not found.");
                    return;
                }
                int lcase = _loadcase_inst[lcInd];
                // in N
                if (p.force.X != 0) addInstruction("NODAL_ACTION($,(#" + inst + "),#" + lcase + ",.WCS.,.UX.,.FORCE.," + (p.force.X * to_N).ToStringInv() + ");");
                if (p.force.Y != 0) addInstruction("NODAL_ACTION($,(#" + inst + "),#" + lcase + ",.WCS.,.UY.,.FORCE.," + (p.force.Y * to_N).ToStringInv() + ");");
                if (p.force.Z != 0) addInstruction("NODAL_ACTION($,(#" + inst + "),#" + lcase + ",.WCS.,.UZ.,.FORCE.," + (p.force.Z * to_N).ToStringInv() + ");");
                // in Nmm
                if (p.moment.X != 0) addInstruction("NODAL_ACTION($,(#" + inst + "),#" + lcase + ",.WCS.,.MX.,.FORCE.," + (p.moment.X * to_Nmm).ToStringInv() + ");");
                if (p.moment.Y != 0) addInstruction("NODAL_ACTION($,(#" + inst + "),#" + lcase + ",.WCS.,.MY.,.FORCE.," + (p.moment.Y * to_Nmm).ToStringInv() + ");");
                if (p.moment.Z != 0) addInstruction("NODAL_ACTION($,(#" + inst + "),#" + lcase + ",.WCS.,.MZ.,.FORCE.," + (p.moment.Z * to_Nmm).ToStringInv() + ");");
            }
        }

        protected override string buildNonStandardCroSec(CrossSections.CroSec_Circle cr, int crosec_num)
        {
            // A wall thinner than half the height (the diameter) is written as a tube; otherwise
            // the section is a solid circle. Example: height 100 and thickness 50 fails the strict
            // < test, so the section is a solid circle.
            if (cr.thick < 0.5 * cr.getHeight())
            {
                return croSecDataLine(crosec_num, ".RO.", croSecDesignation(customCircularTube_tag(), cr.getHeight(), cr.thick), cr.name, cr.getHeight(), null, cr.thick);
            }
            return croSecDataLine(crosec_num, ".SO.", croSecDesignation(customCircle_tag(), cr.getHeight()), cr.name, cr.getHeight());
        }

        protected override string buildNonStandardCroSec(CrossSections.CroSec_Trapezoid cr, int crosec_num)
        {
            // Equal top and bottom widths are written as a .B. rectangle with height and width.
            // Unequal widths become a general .SO. section described only by its designation.
            if (cr.uf_width == cr.lf_width)
            {
                return croSecDataLine(crosec_num, ".B.", croSecDesignation(customRectangle_tag(), cr.uf_width, cr.getHeight()), cr.name, cr.getHeight(), cr.uf_width);
            }
            else
            {
                return croSecDataLine(crosec_num, ".SO.", croSecDesignation(customTrapezoid_tag(), cr.uf_width, cr.lf_width, cr.getHeight()), cr.name);
            }
        }

        protected override string buildNonStandardCroSec(CrossSections.CroSec_Box cr, int crosec_num)
        {
            // Equal flange widths give a .M. rectangular hollow section. Otherwise, a web
            // thickness equal to the lower flange thickness gives a hollow-rib designation. In all
            // remaining cases the section becomes a general box(B).
            if (cr.uf_width == cr.lf_width)
            {
                return croSecDataLine(crosec_num, ".M.", croSecDesignation(customRectangleBox_tag(), cr.getHeight(), cr.uf_width, cr.w_thick, cr.w_thick, cr.uf_thick, cr.lf_thick), cr.name, cr.getHeight(), cr.uf_width, cr.w_thick);
            }
            else if (cr.w_thick == cr.lf_thick)
            {
                // reduce bf by 1e-3 since bf == at is geometrically impossible 
                logErrorMsg("Adapted cross section dimensions of cross section " + cr.name + " so that 'bf' is not equal 'at'.");

                // The fifth designation value is uf_width minus 1e-3 in the internal length unit,
                // so it differs from the value the code comment calls 'at'; the logged message
                // records that the dimensions were adapted.
                return croSecDataLine(crosec_num, ".SO.", croSecDesignation(customHollowRib_tag(), cr.uf_width, cr.uf_thick, cr.getHeight() - cr.uf_thick, cr.w_thick, cr.uf_width - 1e-3, cr.lf_width), cr.name);
            }
            else
            {
                return croSecDataLine(crosec_num, ".SO.", croSecDesignation(customBoxB_tag(), cr.uf_width, cr.uf_thick, cr.w_thick, cr.getHeight(), cr.lf_width, cr.lf_thick, 0.0), cr.name);
            }
        }

        protected override string buildNonStandardCroSec(CrossSections.CroSec_I cr, int crosec_num)
        {
            if (cr.uf_width == cr.lf_width && cr.uf_thick == cr.lf_thick)
            {
                return croSecDataLine(crosec_num, ".I.", croSecDesignation(customSymI_tag(), cr.getHeight(), cr.uf_width, cr.w_thick, cr.uf_thick, 0.0), cr.name, cr.getHeight(), cr.uf_width, cr.w_thick, cr.uf_thick, 0.0);
            }
            else
            {
                return croSecDataLine(crosec_num, ".I.", croSecDesignation(customI_tag(), cr.getHeight(), cr.uf_width, cr.uf_thick, cr.w_thick, cr.lf_width, cr.lf_thick, 0.0, 0.0), cr.name);
            }
        }

        protected override string buildNonStandardCroSec(CrossSections.CroSec_Spring cr, int crosec_num)
        {
            // A spring is described only by its constant c, as a general .SO. section.
            return croSecDataLine(crosec_num, ".SO.", croSecDesignation(customSpring_tag(), cr.c), cr.name);
        }

        protected virtual string customBox_tag()
        {
            // Each tag method appends exactly one trailing space only for version "RSTAB8"; every
            // other version string gets the bare tag.
            string s = "SB";
            if (version == "RSTAB8") s += " ";
            return s;
        }

        protected virtual string customBoxB_tag()
        {
            string s = "BOX(B)";
            if (version == "RSTAB8") s += " ";
            return s;
        }

        protected virtual string customCircle_tag()
        {
            string s = "Circle";
            if (version == "RSTAB8") s += " ";
            return s;
        }

        protected virtual string customCircularTube_tag()
        {
            string s = "Pipe";
            if (version == "RSTAB8") s += " ";
            return s;
        }

        protected virtual string customHollowRib_tag()
        {
            string s = "HR";
            if (version == "RSTAB8") s += " ";
            return s;
        }

        protected virtual string customI_tag()
        {
            string s = "IU";
            if (version == "RSTAB8") s += " ";
            return s;
        }

        protected virtual string customRectangle_tag()
        {
            string s = "Rectangle";
            if (version == "RSTAB8") s += " ";
            return s;
        }

        protected virtual string customRectangleBox_tag()
        {
            string s = "TO";
            if (version == "RSTAB8") s += " ";
            return s;
        }

        protected virtual string customSpring_tag()
        {
            string s = "Spring";
            if (version == "RSTAB8") s += " ";
            return s;
        }

        protected virtual string customSymI_tag()
        {
            string s = "IS";
            if (version == "RSTAB8") s += " ";
            return s;
        }

        protected virtual string customTrapezoid_tag()
        {
            // The trapezoid prefix is the same "SB" text as customBox_tag.
            string s = "SB";
            if (version == "RSTAB8") s += " ";
            return s;
        }
    } // class
} // namespace
