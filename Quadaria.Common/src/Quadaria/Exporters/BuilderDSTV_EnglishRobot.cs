/*
 * Writes the DSTV export for Robot with English custom cross-section designations on top of
 * BuilderDSTV. It picks the same shape codes and designation layouts as the English RStab builder,
 * but it does not override buildPointLoad. Its tag methods return constant strings whatever the
 * version. In the hollow-rib box case it passes uf_width unchanged and logs nothing.
 */
namespace Quadaria.Exporters
{
    public class BuilderDSTV_EnglishRobot : BuilderDSTV
    {
        public BuilderDSTV_EnglishRobot(string _version, Loads.Combination.LoadCaseActivation lcActivation)
            : base(lcActivation)
        {
            version = _version;
        }

        /// <summary>
        /// A wall thinner than half the height gives a .RO. tube; a thickness of at least half the
        /// height gives a solid .SO. circle.
        /// </summary>
        protected override string buildNonStandardCroSec(CrossSections.CroSec_Circle cr, int crosec_num)
        {
            if (cr.thick < 0.5 * cr.getHeight())
            {
                return croSecDataLine(crosec_num, ".RO.", croSecDesignation(customCircularTube_tag(), cr.getHeight(), cr.thick), cr.name, cr.getHeight(), null, cr.thick);
            }
            return croSecDataLine(crosec_num, ".SO.", croSecDesignation(customCircle_tag(), cr.getHeight()), cr.name, cr.getHeight());
        }

        /// <summary>
        /// Equal flange widths give a .B. rectangle; otherwise a general .SO. trapezoid designation
        /// carries both widths and the height.
        /// </summary>
        protected override string buildNonStandardCroSec(CrossSections.CroSec_Trapezoid cr, int crosec_num)
        {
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
            // thickness equal to the lower flange thickness gives the hollow rib. All remaining
            // boxes become box(B).
            if (cr.uf_width == cr.lf_width)
            {
                return croSecDataLine(crosec_num, ".M.", croSecDesignation(customRectangleBox_tag(), cr.getHeight(), cr.uf_width, cr.w_thick, cr.w_thick, cr.uf_thick, cr.lf_thick), cr.name, cr.getHeight(), cr.uf_width, cr.w_thick);
            }
            else if (cr.w_thick == cr.lf_thick)
            {
                // The fifth designation value is uf_width itself, unlike the RStab builder, which
                // lowers it by 1e-3 and logs the change.
                return croSecDataLine(crosec_num, ".SO.", croSecDesignation(customHollowRib_tag(), cr.uf_width, cr.uf_thick, cr.getHeight() - cr.uf_thick, cr.w_thick, cr.uf_width, cr.lf_width), cr.name);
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
            return croSecDataLine(crosec_num, ".SO.", croSecDesignation(customSpring_tag(), cr.c), cr.name);
        }

        /// <summary>
        /// The tag methods add no version-dependent suffix; a subclass changes a designation only
        /// by overriding the matching tag method.
        /// </summary>
        protected virtual string customBox_tag()
        {
            return "SB";
        }

        protected virtual string customBoxB_tag()
        {
            return "BOX(B)";
        }

        protected virtual string customCircle_tag()
        {
            return "Circle";
        }

        protected virtual string customCircularTube_tag()
        {
            return "Pipe";
        }

        protected virtual string customHollowRib_tag()
        {
            return "HR";
        }

        protected virtual string customI_tag()
        {
            return "IU";
        }

        protected virtual string customRectangle_tag()
        {
            return "Rectangle";
        }

        protected virtual string customRectangleBox_tag()
        {
            return "TO";
        }

        protected virtual string customSpring_tag()
        {
            return "Spring";
        }

        protected virtual string customSymI_tag()
        {
            return "IS";
        }

        protected virtual string customTrapezoid_tag()
        {
            return "SB";
        }
    } // class
} // namespace
