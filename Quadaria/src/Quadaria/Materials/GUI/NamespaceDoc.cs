namespace Quadaria.Materials.GUI
{
    /// <summary>
    /// NamespaceDoc is a documentation-only class that contains no code. It supplies summary information for the Materials.GUI namespace.
    /// </summary>
    class NamespaceDoc
    {

    }
}
