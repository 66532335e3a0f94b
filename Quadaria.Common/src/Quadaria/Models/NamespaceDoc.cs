namespace Quadaria.Models
{
    /// <summary>
    /// Holds no members; the class only exists inside the Quadaria.Models namespace.
    /// </summary>
    class NamespaceDoc
    {
    }
}
