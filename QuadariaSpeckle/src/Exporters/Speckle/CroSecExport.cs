/*
 * Converts one Quadaria beam cross section into a Speckle structural section profile. A type
 * switch picks the Speckle profile class and fills in its shape-specific sizes. A shared tail then
 * copies the section values, shear factors, units and application id onto whichever profile was
 * built. Unsupported types are logged and yield null before that tail runs. Shape data that the
 * chosen Speckle profile has no field for, such as unequal flanges or fillet radii, is reported
 * through the optional logger and does not stop the conversion.
 */
using System.Collections.Generic;
using Quadaria.CrossSections;
using Speckle.Core.Models.Extensions;

namespace Quadaria.Exporters.Speckle
{
    public static class CroSecExport
    {
        /// <summary>
        /// Maps a Quadaria beam cross section onto the matching Speckle section profile; returns
        /// null and logs when the type has no mapping, so callers must handle null.
        /// </summary>
        public static Objects.Structural.Properties.Profiles.SectionProfile
        Convert(CroSec_Beam crossSection, Quadaria.Utilities.MessageLogger logger = null)
        {
            // The conversion looked up under key "m" supplies only the unitB suffix printed in the
            // log messages below; no value is scaled by it.
            Quadaria.Utilities.UnitConversion convFac =
                Quadaria.Utilities.UnitsConversionFactory.Conv().InOutConversion["m"];
            Objects.Structural.Properties.Profiles.SectionProfile speckleCroSec = null;
            // Cases are tested top to bottom and the first matching pattern wins; each case leaves
            // its profile in speckleCroSec so the code after the switch can fill in the common
            // values.
            switch (crossSection)
            {
                case CroSec_Trapezoid trapezoid:
                    {
                        var sectionProfile = new Objects.Structural.Properties.Profiles.Perimeter();
                        sectionProfile.name = trapezoid.name;
                        // Family and Country have no field on the Speckle profile, so they are
                        // attached as detached dynamic properties.
                        sectionProfile.SetDetachedProp("Family", trapezoid.family);
                        sectionProfile.SetDetachedProp("Country", trapezoid.country_);

                        // A trapezoid has no Speckle shape type of its own; it is sent as a
                        // rectangular perimeter, and the IsTrapezoid flag marks it so that it can
                        // be told apart.
                        sectionProfile.shapeType = Objects.Structural.ShapeType.Rectangular;
                        sectionProfile.SetDetachedProp("IsTrapezoid", true);

                        double h = trapezoid.getHeight();
                        double wt = trapezoid.uf_width;
                        double wb = trapezoid.lf_width;
                        // Four corners as flat x,y,z triples, centred at mid-height, top edge
                        // first. Example: h = 0.4, wt = 0.2 and wb = 0.3 give (0.1,0.2),
                        // (-0.1,0.2), (-0.15,-0.2) and (0.15,-0.2).
                        var pts = new List<double>()
                    {
                        wt/2,h/2,0,
                        -wt/2,h/2,0,
                        -wb/2,-h/2,0,
                        wb/2,-h/2,0
                    };
                        // Marking the polyline closed joins the last corner back to the first, so
                        // only four points are listed.
                        sectionProfile.outline = new Objects.Geometry.Polyline(pts, Quadaria.Utilities.IniConfigData.IniConfig.UnitLength)
                        {
                            closed = true
                        };
                        speckleCroSec = sectionProfile;
                        break;
                    }
                case CroSec_Box box:
                    {
                        var sectionProfile = new Objects.Structural.Properties.Profiles.Rectangular();
                        sectionProfile.name = box.name;
                        sectionProfile.SetDetachedProp("Family", box.family);
                        sectionProfile.SetDetachedProp("Country", box.country_);

                        sectionProfile.shapeType = Objects.Structural.ShapeType.Rectangular;
                        // Speckle's rectangular profile holds one width and one flange thickness,
                        // so the upper flange values stand for both; the checks below log when the
                        // lower flange differs.
                        sectionProfile.depth = box.getHeight();
                        sectionProfile.width = box.uf_width;
                        sectionProfile.webThickness = box.w_thick;
                        sectionProfile.flangeThickness = box.uf_thick;
                        speckleCroSec = sectionProfile;
                        // Logging only informs: with no logger the mismatch passes silently and
                        // the profile is still returned.
                        if (box.uf_width != box.lf_width)
                            logger?.Add(
                                  $"Speckle accepts only box cross sections with upper-width = lower-width. For cross section {box.name} upper width = {box.uf_width}{convFac.unitB} and lower width = {box.lf_width}{convFac.unitB}." +
                                  "The upper width is used.");
                        if (box.uf_thick != box.lf_thick)
                            logger?.Add(
                                  $"Speckle accepts only box cross sections with upper-thickness = lower-thickness. For cross section {box.name} upper thickness = {box.uf_thick} and lower thickness = {box.lf_thick}{convFac.unitB}." +
                                  "The upper thickness is used.");
                        // The notice is triggered when either fillet radius is nonzero; the
                        // profile has no field for a radius, so it is dropped.
                        if (box.fillet_r != 0 || box.fillet_r1 != 0)
                            logger?.Add(
                                  $"In Speckle it is not possible to specify a fillet radius. For cross section {box.name} all fillet radii will be set to zero." + "The upper thickness is used.");
                        break;
                    }
                case CroSec_T tSection:
                    {
                        var sectionProfile = new Objects.Structural.Properties.Profiles.Tee();
                        sectionProfile.name = tSection.name;
                        sectionProfile.SetDetachedProp("Family", tSection.family);
                        sectionProfile.SetDetachedProp("Country", tSection.country_);

                        sectionProfile.shapeType = Objects.Structural.ShapeType.Tee;
                        sectionProfile.depth = tSection.getHeight();
                        sectionProfile.width = tSection.uf_width;
                        sectionProfile.webThickness = tSection.w_thick;
                        sectionProfile.flangeThickness = tSection.uf_thick;
                        speckleCroSec = sectionProfile;
                        break;
                    }
                case CroSec_I iSection:
                    {
                        var sectionProfile = new Objects.Structural.Properties.Profiles.ISection();
                        sectionProfile.name = iSection.name;
                        sectionProfile.SetDetachedProp("Family", iSection.family);
                        sectionProfile.SetDetachedProp("Country", iSection.country_);

                        sectionProfile.shapeType = Objects.Structural.ShapeType.I;
                        sectionProfile.depth = iSection.getHeight();
                        // As with the box, the upper flange values represent both flanges, and any
                        // difference is only logged.
                        sectionProfile.width = iSection.uf_width;
                        sectionProfile.webThickness = iSection.w_thick;
                        sectionProfile.flangeThickness = iSection.uf_thick;
                        speckleCroSec = sectionProfile;
                        if (iSection.uf_width != iSection.lf_width)
                            logger?.Add(
                                  $"Speckle accepts only I-cross sections with upper-width = lower-width. For cross section {iSection.name} upper width = {iSection.uf_width}{convFac.unitB} and lower width = {iSection.lf_width}{convFac.unitB}." +
                                  "The upper width is used.");
                        if (iSection.uf_thick != iSection.lf_thick)
                            logger?.Add(
                                  $"Speckle accepts only I-cross sections with upper-thickness = lower-thickness. For cross section {iSection.name} upper thickness = {iSection.uf_thick} and lower thickness = {iSection.lf_thick}{convFac.unitB}." +
                                  "The upper thickness is used.");
                        break;
                    }
                case CroSec_Circle circleSection:
                    {
                        var sectionProfile = new Objects.Structural.Properties.Profiles.Circular();
                        sectionProfile.name = circleSection.name;
                        sectionProfile.SetDetachedProp("Family", circleSection.family);
                        sectionProfile.SetDetachedProp("Country", circleSection.country_);

                        sectionProfile.shapeType = Objects.Structural.ShapeType.Circular;
                        sectionProfile.radius = circleSection.getHeight();
                        sectionProfile.wallThickness = circleSection.thick;
                        speckleCroSec = sectionProfile;
                        break;
                    }
                default:
                    // Returning here skips the common assignments below, which would otherwise
                    // dereference the still-null speckleCroSec.
                    logger?.Add($"Cross section type {crossSection} not supported.");
                    return null;
            }

            // Area and second moments are multiplied by the shared to_m2 and to_m4 factors; J is
            // taken from Ipp.
            speckleCroSec.area = crossSection.A * Utilities.to_m2;
            speckleCroSec.Iyy = crossSection.Iyy * Utilities.to_m4;
            speckleCroSec.Izz = crossSection.Izz * Utilities.to_m4;
            speckleCroSec.J = crossSection.Ipp * Utilities.to_m4;
            // Shear factors are the ratios of the shear areas to the full area; for example, Ay =
            // 0.6 and A = 1.0 give Ky = 0.6.
            speckleCroSec.Ky = crossSection.Ay / crossSection.A;
            speckleCroSec.Kz = crossSection.Az / crossSection.A;
            // No weight is derived here; it is set to zero.
            speckleCroSec.weight = 0;
            speckleCroSec.units = Quadaria.Utilities.IniConfigData.IniConfig.UnitLength;
            // The application id is built from the runtime type alone; no name or index is passed.
            speckleCroSec.applicationId = Utilities.CreateApplicationID(crossSection.GetType());
            return speckleCroSec;
        }
    }
}
