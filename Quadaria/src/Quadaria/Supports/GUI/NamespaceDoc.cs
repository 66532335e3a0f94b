namespace Quadaria.Supports.GUI
{
    /// <summary>
    /// NamespaceDoc is a documentation-only class that contains no code. It supplies summary information for the Supports.GUI namespace.
    /// </summary>
    class NamespaceDoc
    {

    }
}
