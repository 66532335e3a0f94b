/*
 * Custom is 0 and the rest count up from 1, so for example Steel is 3.
 */
namespace Quadaria.Exporters {
  public enum MaterialFamily {
    Custom = 0,
    Aluminum,
    ReinfSteel,
    Steel,
    Concrete,
    LightweightConcrete,
    Wood,
    Hardwood,
    ConiferousTimber,
    GlulamTimber
  }

}
