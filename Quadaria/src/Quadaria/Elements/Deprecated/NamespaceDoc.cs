namespace Quadaria.Elements.Deprecated {
    /// <summary>
    /// Empty and internal; it adds no behaviour to this namespace.
    /// </summary>
    class NamespaceDoc {
    }
}
