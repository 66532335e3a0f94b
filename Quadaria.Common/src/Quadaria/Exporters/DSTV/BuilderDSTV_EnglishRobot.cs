using Quadaria.Loads.Combination;
using Quadaria.CrossSections;
using Quadaria.Utilities;

namespace Quadaria.Exporters.DSTV
{
    /// <summary>
    /// Writes non-standard cross-sections as custom designations for the Robot target; standard
    /// sections and the record framing come from BuilderDSTV.
    /// </summary>
    public class BuilderDSTV_EnglishRobot : BuilderDSTV
    {
        public BuilderDSTV_EnglishRobot(string _version,
            LoadCaseActivation lcActivation)
            : base(lcActivation)
        {
            version = _version;
        }

        /// <summary>
        /// Thickness below half the outer height leaves a hollow core and is written as a pipe; a
        /// thickness of at least half the height fills the section and is written as a solid
        /// circle. Example: height 0.2 with thick 0.1 gives a solid circle.
        /// </summary>
        protected override string buildNonStandardCroSec(CroSec_Circle cr, int crosec_num)
        {

            if (cr.thick < cr.getHeight() * 0.5)
            {
                //Tube
                const string material_class = ".RO.";
                var cdes = croSecDesignation(customCircularTube_tag(),
                    cr.getHeight(),
                    cr.thick);

                // The null stands in the width slot so that thick lands in the slot after it.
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

        /// <summary>
        /// Equal upper and lower flange widths are written as a rectangle, and any other pair as a
        /// custom trapezoid.
        /// </summary>
        protected override string buildNonStandardCroSec(CroSec_Trapezoid cr, int crosec_num)
        {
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
                // The upper width is passed twice, so lf_width does not reach this designation.
                var cdes = croSecDesignation(customTrapezoid_tag(),
                    cr.uf_width,
                    cr.uf_width /* as uf_width is used twice as parameter */, cr.getHeight());

                // as parameters uf_width and lf_width are not used, but uf_width is used twice, pass empty parameter pack
                return croSecDataLine(crosec_num, material_class, cdes, cr.name);
            }
        }

        /// <summary>
        /// Branch order matters: equal flange widths win over the rib test, so a box meeting both
        /// conditions is always written as a rectangular box.
        /// </summary>
        protected override string buildNonStandardCroSec(CroSec_Box cr, int crosec_num)
        {

            if (cr.uf_width == cr.lf_width)
            {
                // Get a rectangular box!
                const string material_class = ".M.";
                // The web thickness goes in twice, one value for each side wall of the box.
                var cdes = croSecDesignation(customRectangleBox_tag(),
                    cr.getHeight(),
                    cr.uf_width,
                    cr.w_thick, cr.w_thick, // double web thickness as walls are two times present
                    cr.uf_thick,
                    cr.lf_thick);

                return croSecDataLine(crosec_num, material_class, cdes, cr.name, cr.getHeight(), cr.uf_width,
                    cr.w_thick);
            }
            else if (cr.w_thick == cr.lf_thick)
            {
                // Get a rib!
                const string material_class = ".SO.";
                // Rib height is the total height minus the upper flange. Example: height 0.5 with
                // uf_thick 0.02 gives 0.48.
                var cdes = croSecDesignation(customHollowRib_tag(),
                    cr.uf_width,
                    cr.uf_thick, //flange_uf
                    cr.getHeight() - cr.uf_thick, // rib_height is sum of flange and web heights
                    cr.w_thick,
                    cr.uf_width, cr.lf_width);

                // as parameters uf_width and lf_width are not used pass empty parameter pack
                return croSecDataLine(crosec_num, material_class, cdes, cr.name);
            }
            else
            {
                // Crosssection can't be produced with 'Solid Box'
                const string material_class = ".SO.";
                // Total height is passed where this designation holds an inner width, and a
                // trailing 0.0 fills the last slot.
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

        /// <summary>
        /// Only the stiffness c enters the designation, and no dimensions follow the name.
        /// </summary>
        protected override string buildNonStandardCroSec(CroSec_Spring cr, int crosec_num)
        {
            const string material_class = ".SO.";
            var cdes = croSecDesignation(customSpring_tag(), cr.c);

            // as parameters uf_width and lf_width are not used pass empty parameter pack
            return croSecDataLine(crosec_num, material_class, cdes, cr.name);
        }

        /// <summary>
        /// Tag strings for custom designations; subclasses override them to emit other wording.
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
            // Trapezoid and custom box share the same tag.
            return "SB";
        }
    }
}
