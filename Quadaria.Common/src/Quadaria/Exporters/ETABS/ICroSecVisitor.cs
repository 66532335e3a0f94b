/*
 * Visitor with one method each for beam, shell and spring cross-sections, returning a covariant
 * TResult.
 */
using Quadaria.CrossSections;


namespace Quadaria.Exporters.ETABS
{
    public interface ICroSecVisitor<out TResult>
    {
        TResult VisitBeam(CroSec_Beam beam);

        TResult VisitShell(CroSec_Shell shell);

        TResult VisitSpring(CroSec_Spring spring);
    }
}
