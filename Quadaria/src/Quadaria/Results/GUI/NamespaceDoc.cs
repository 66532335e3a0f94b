namespace Quadaria.Results.GUI
{
  /// <summary>
  /// Holds documentation for the Quadaria.Results.GUI namespace.
  /// </summary>
  class NamespaceDoc
  {
  }
}
