/*
 * DSTV cross-section builder that writes non-standard sections using English Robot naming tags.
 * Each buildNonStandardCroSec overload tests the section's dimensions and picks a shape code and
 * one of the virtual tag methods. It then passes five things to croSecDataLine inherited from
 * BuilderDSTV: the section number, the shape code, a designation built from the tag and a
 * dimension array, the section name and a second array of nullable values. Where only the
 * designation describes the shape, an empty value array is passed.
 */
using Quadaria.CrossSections;
using Quadaria.Structs;


namespace Quadaria.Exporters {
  public class BuilderDSTV_EnglishRobot : BuilderDSTV {
    /// <summary>
    /// The tag methods are virtual, so a derived builder can rename sections without repeating the
    /// shape selection below.
    /// </summary>
    protected virtual string customCircle_tag() { return "Circle"; }
    protected virtual string customCircularTube_tag() { return "Pipe"; }
    protected virtual string customTrapezoid_tag() { return "SB"; }
    protected virtual string customRectangle_tag() { return "Rectangle"; }
    protected virtual string customBox_tag() { return "SB"; }
    protected virtual string customSpring_tag() { return "Spring"; }
    protected virtual string customRectangleBox_tag() { return "TO"; }
    protected virtual string customHollowRib_tag() { return "HR"; }
    protected virtual string customBoxB_tag() { return "BOX(B)"; }
    protected virtual string customSymI_tag() { return "IS"; }
    protected virtual string customI_tag() { return "IU"; }

    public BuilderDSTV_EnglishRobot(string _version) {
      // Stores the version string in the field inherited from BuilderDSTV.
      version = _version;
    }

    protected override string buildNonStandardCroSec(Quadaria.CrossSections.CroSec_Circle cr,
                                                     int crosec_num) {
      // A wall thinner than half the height leaves a hole, so the section is written as a tube
      // (.RO.) with diameter and wall and a null middle value. Otherwise it is written as a solid
      // circle (.SO.). E.g. height 0.2 with thick 0.05 gives a tube, while thick 0.1 fails the
      // strict test and gives a solid circle.
      if (cr.thick_ < cr.getHeight() * 0.5)
        return croSecDataLine(crosec_num,
                              ".RO.",
                              croSecDesignation(customCircularTube_tag(),
                                                new double[] { cr.getHeight(), cr.thick_ }),
                              cr.name,
                              new double?[3] { cr.getHeight(), null, cr.thick_ });
      else
        return croSecDataLine(crosec_num,
                              ".SO.",
                              croSecDesignation(customCircle_tag(),
                                                new double[] { cr.getHeight() }),
                              cr.name,
                              new double?[1] { cr.getHeight() });
    }
    
    protected override string buildNonStandardCroSec(Quadaria.CrossSections.CroSec_Trapezoid cr,
                                                     int crosec_num) {
      // Equal upper and lower widths, compared exactly with ==, give a rectangle (.B.). Its
      // designation lists width before height, while its value array lists height before width.
      // Unequal widths give a trapezoid described only by its designation.
      if (cr.uf_width == cr.lf_width)
        return croSecDataLine(crosec_num,
                              ".B.",
                              croSecDesignation(customRectangle_tag(),
                                                new double[] { cr.uf_width, cr.getHeight() }),
                              cr.name,
                              new double?[2] {cr.getHeight(), cr.uf_width});
      else
        return croSecDataLine(crosec_num,
                              ".SO.",
                              croSecDesignation(customTrapezoid_tag(),
                                                new double[] { cr.uf_width,cr.lf_width, cr.getHeight() }),
                              cr.name,
                              new double?[0] {});
    }

    protected override string buildNonStandardCroSec(Quadaria.CrossSections.CroSec_Box cr,
                                                     int crosec_num) {
      // Three cases, each decided by exact comparison. Equal flange widths give a rectangular box
      // (.M.) whose designation repeats w_thick for both webs. Otherwise, matching web and lower
      // flange thickness give an HR section; its third value is height minus upper flange
      // thickness, e.g. 0.5 - 0.02 = 0.48. Every other box falls to BOX(B) with a trailing 0.
      if (cr.uf_width == cr.lf_width)
        return croSecDataLine(crosec_num,
                              ".M.",
                              croSecDesignation(customRectangleBox_tag(),
                                                new double[] { cr.getHeight(), cr.uf_width, cr.w_thick,
                                                               cr.w_thick, cr.uf_thick,cr.lf_thick }),
                              cr.name,
                              new double?[3] { cr.getHeight(), cr.uf_width, cr.w_thick });
      else if (cr.w_thick == cr.lf_thick)//can be translated to UK as HR
        return croSecDataLine(crosec_num,
                              ".SO.",
                              croSecDesignation(customHollowRib_tag(),
                                                new double[] { cr.uf_width, cr.uf_thick, cr.getHeight()-cr.uf_thick,
                                                               cr.w_thick, cr.uf_width,cr.lf_width}),
                              cr.name,
                              new double?[0] { });

      else// the general case

        return croSecDataLine(crosec_num,
                              ".SO.",
                              croSecDesignation(customBoxB_tag(),
                                                new double[] { cr.uf_width, cr.uf_thick, cr.w_thick,
                                                               cr.getHeight(),cr.lf_width,cr.lf_thick, 0}),
                              cr.name,
                              new double?[0] { });

    }

    protected override string buildNonStandardCroSec(Quadaria.CrossSections.CroSec_I cr,
                                                     int crosec_num) {
      if (cr.uf_width == cr.lf_width
          && cr.uf_thick == cr.lf_thick)
        return croSecDataLine(crosec_num,
                              ".I.",
                              croSecDesignation(customSymI_tag(),
                                                new double[] { cr.getHeight(), cr.uf_width, cr.w_thick, 
                                                                cr.uf_thick, 0 }),
                              cr.name,
                              new double?[5] { cr.getHeight(), cr.uf_width, cr.w_thick, cr.uf_thick, 0});
      else
        return croSecDataLine(crosec_num,
                              ".I.",
                              croSecDesignation(customI_tag(),
                                                new double[] { cr.getHeight(), cr.uf_width,
                                                               cr.uf_thick, cr.w_thick, cr.lf_width,
                                                               cr.lf_thick, 0, 0}),
                              cr.name,
                              new double?[0] { });

    }

    protected override string buildNonStandardCroSec(Quadaria.CrossSections.CroSec_Spring cr,
                                                     int crosec_num) {
      // The spring constants cr.c are passed straight through as designation values, with no shape
      // test.
      return croSecDataLine(crosec_num,
                          ".SO.",
                          croSecDesignation(customSpring_tag(), cr.c),
                          cr.name,
                          new double?[0] { });
    }

  }
}
