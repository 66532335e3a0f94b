/*
 * Visitor with one overloaded Visit per cross-section type, six in all; the overload is picked
 * from the argument's compile-time type.
 */
namespace Quadaria.CrossSections {
  public interface ICroSecVisitor<T> {
    T Visit(CroSec_I i);

    T Visit(CroSec_Box box);

    T Visit(CroSec_Circle circle);

    T Visit(CroSec_Trapezoid trapezoid);

    T Visit(CroSec_Shell shell);

    T Visit(CroSec_Spring spring);
  }
}
