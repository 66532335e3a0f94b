/*
 * IFC schema choice; Ifc4 is 0, so it is the default.
 */
namespace Quadaria.Exporters.Ifc {
  public enum IfcSchemaVersion {
    Ifc4, Ifc2x3
  }
}
