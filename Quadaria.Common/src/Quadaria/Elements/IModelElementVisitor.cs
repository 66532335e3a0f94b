/*
 * Visitors over the five model element kinds: beam, truss, spring, shell and membrane. The first
 * returns nothing and passes an argument of type T.
 */
namespace Quadaria.Elements {
  public interface IModelElementVisitor<T> {
    void VisitBeam(ModelBeam e, T arg);
    void VisitTruss(ModelTruss e, T arg);
    void VisitSpring(ModelSpring e, T arg);
    void VisitShell(ModelShell e, T arg);
    void VisitMembrane(ModelMembrane m, T arg);
  }

  /// <summary>
  /// Here the roles swap: T is the result type and R the argument type, the reverse of the
  /// single-parameter visitor above.
  /// </summary>
  public interface IModelElementVisitor<T, R> {
    T VisitBeam(ModelBeam e, R arg);
    T VisitMembrane(ModelMembrane e, R arg);
    T VisitShell(ModelShell e, R arg);
    T VisitSpring(ModelSpring e, R arg);
    T VisitTruss(ModelTruss e, R arg);
  }
}
