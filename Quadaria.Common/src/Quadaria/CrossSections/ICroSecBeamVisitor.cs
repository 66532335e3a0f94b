/*
 * Visitor over beam cross-sections with one VisitX method per concrete CroSec type, fourteen in
 * all, each returning TOut. An implementer must handle every type, so adding a cross-section class
 * means adding a method here and in every visitor.
 */
namespace Quadaria.CrossSections {
  /// <summary>
  /// Methods are named per type instead of overloaded, so the call made never depends on overload
  /// resolution of the argument's static type.
  /// </summary>
  public interface ICroSecBeamVisitor<TOut> {
    TOut VisitBeamModifier(Quadaria.CrossSections.CroSec_BeamModifier croSec);
    TOut VisitBox(Quadaria.CrossSections.CroSec_Box croSec);
    TOut VisitC(Quadaria.CrossSections.CroSec_C croSec);
    TOut VisitCircle(Quadaria.CrossSections.CroSec_Circle croSec);
    TOut VisitComposite(Quadaria.CrossSections.CroSec_Composite croSec);
    TOut VisitElement(Quadaria.CrossSections.CroSec_Element croSec);
    TOut VisitH(Quadaria.CrossSections.CroSec_H croSec);
    TOut VisitI(Quadaria.CrossSections.CroSec_I croSec);
    TOut VisitL(Quadaria.CrossSections.CroSec_L croSec);
    TOut VisitPoints(Quadaria.CrossSections.CroSec_Points croSec);
    TOut VisitPolygon(Quadaria.CrossSections.CroSec_Polygon croSec);
    TOut VisitT(Quadaria.CrossSections.CroSec_T croSec);
    TOut VisitThinWalled(Quadaria.CrossSections.CroSec_ThinWalled croSec);
    TOut VisitTrapezoid(Quadaria.CrossSections.CroSec_Trapezoid croSec);
  }
}
