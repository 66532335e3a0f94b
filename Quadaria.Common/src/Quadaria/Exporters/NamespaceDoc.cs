namespace Quadaria.Exporters
{
    /// <summary>
    /// Empty class that gives the namespace summary a type to attach to.
    /// </summary>
    internal class NamespaceDoc
    {
        // stub to make xml comments work
    }
}
