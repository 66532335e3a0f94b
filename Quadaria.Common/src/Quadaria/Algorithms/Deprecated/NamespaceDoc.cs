namespace Quadaria.Algorithms.Deprecated
{
  /// <summary>
  ///   This is the Quadaria Code Namespace documentation.
  ///   <para> </para>
  /// </summary>
  internal class NamespaceDoc
  {
  }
}
