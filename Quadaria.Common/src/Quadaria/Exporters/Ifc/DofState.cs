/*
 * Per-DOF state; default(DofState) is Free, the first member.
 */
namespace Quadaria.Exporters.Ifc {
  internal enum DofState {
    Free,
    Rigid,
    Spring
  }
}
