namespace Quadaria.CrossSections.Deprecated
{
  /// <summary>
  /// An empty class that provides documentation for 
  /// this namespace. 
  /// </summary>
  class NamespaceDoc
  {
  }
}
