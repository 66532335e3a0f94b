/*
 * Default, do-nothing visitor over cross-section kinds, meant to be subclassed. Every beam-profile
 * method (box, circle, T, trapezoid, I, C, L, polygon, points, element, thin-walled, composite)
 * forwards to VisitCroSecBeam, so a subclass that overrides only that method handles all of them,
 * while still being able to override any single profile. Spring, modifier and shell visits do not
 * forward and stay empty unless overridden.
 */
namespace Quadaria.CrossSections
{
    public class CroSecVisitor
    {

        public virtual void VisitCroSecSpring(CroSec_Spring crosec)
        {

        }
        public virtual void VisitModifier(CroSec_BeamModifier crosec)
        {

        }

        public virtual void VisitCroSecShell(CroSec_Shell crosec)
        {

        }
        /// <summary>
        /// Shared fallback for all beam-like profiles; overriding it changes the default for every
        /// forwarding method below at once.
        /// </summary>
        public virtual void VisitCroSecBeam(CroSec_Beam crosec_beam)
        {
            // Do nothing
        }

        public virtual void VisitCroSecBox(CroSec_Box crosec)
        {
            VisitCroSecBeam(crosec);
        }

        public virtual void VisitCroSecCircle(CroSec_Circle crosec)
        {
            VisitCroSecBeam(crosec);
        }

        public virtual void VisitCroSecT(CroSec_T crosec)
        {
            VisitCroSecBeam(crosec);
        }

        public virtual void VisitCroSecTrapezoid(CroSec_Trapezoid crosec)
        {
            VisitCroSecBeam(crosec);
        }

        public virtual void VisitCroSecI(CroSec_I crosec)
        {
            VisitCroSecBeam(crosec);
        }

        public virtual void VisitCroSecC(CroSec_C crosec)
        {
            VisitCroSecBeam(crosec);
        }

        public virtual void VisitCroSecL(CroSec_L crosec)
        {
            VisitCroSecBeam(crosec);
        }

        /// <summary>
        /// CroSec_Box reaches VisitCroSecBeam through both this method and VisitCroSecBox, so
        /// overriding only one of the two leaves the other on the default path.
        /// </summary>
        public virtual void VisitBoxProfile(CroSec_Box crosec)
        {
            VisitCroSecBeam(crosec);
        }

        public virtual void VisitPolygon(CroSec_Polygon crosec)
        {
            VisitCroSecBeam(crosec);
        }

        public virtual void VisitPoint(CroSec_Points crosec)
        {
            VisitCroSecBeam(crosec);
        }

        public virtual void VisitElement(CroSec_Element crosec)
        {
            VisitCroSecBeam(crosec);
        }

        public virtual void VisitThinWalled(CroSec_ThinWalled crosec)
        {
            VisitCroSecBeam(crosec);
        }

        public virtual void VisitComposite(CroSec_Composite crosec)
        {
            VisitCroSecBeam(crosec);
        }
    }
}
