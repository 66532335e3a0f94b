namespace Quadaria.Licenses {
    /// <summary>
    ///The Licences Namespace holds a class for license management.
    /// </summary>
    internal class NamespaceDoc {
    }
}
