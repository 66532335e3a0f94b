/*
 * Two-argument visitor over beam and shell builders and their modifiers, returning R.
 */
namespace Quadaria.Elements {
  public interface IBuilderElementVisitor<R, T> {
    R VisitBeam(BuilderBeam e, T arg);
    R VisitBeamModifier(ModifierBeam e, T arg);
    R VisitShell(BuilderShell e, T arg);
    R VisitShellModifier(ModifierShell e, T arg);
  }
}
