/*
 * Visitor with one method for each of five beam cross-section shapes; TResult is covariant, so a
 * visitor returning a derived type can be used where one returning its base type is expected.
 */
using Quadaria.CrossSections;


namespace Quadaria.Exporters.ETABS
{
	public interface ICroSecBeamVisitor<out TResult>
	{
		TResult VisitTrapezoid(CroSec_Trapezoid croSec);

		TResult VisitBox(CroSec_Box croSec);

		TResult VisitT(CroSec_T croSec);

		TResult VisitI(CroSec_I croSec);

		TResult VisitCircle(CroSec_Circle croSec);
	}
}
