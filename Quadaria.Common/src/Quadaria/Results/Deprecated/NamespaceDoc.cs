namespace Quadaria.Results.Deprecated
{
  /// <summary>Quadaria.Results.Deprecated contains all deprecated Results namespace functionality of Quadaria3D.</summary>
  class NamespaceDoc
  {
  }
}
