/*
 * Load action kinds; Unspecified = 0 is the default, and Imperfection is 8.
 */
namespace Quadaria.Loads {
  public enum ActionType {
    Unspecified = 0,
    Permanent,
    Variable,
    Accidental,
    Seismic,
    Moving,

    Tensioning,
    Fire,
    Imperfection // Geometric Imperfection
  }
}
