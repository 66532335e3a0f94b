namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// Empty class that carries documentation for the namespace.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
