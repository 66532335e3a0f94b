namespace Quadaria.Utilities.Mappings.GUI
{
    /// <summary>
    /// This namespace holds grasshopper components that are specific to
    /// Quadaria.
    /// </summary>
    class NamespaceDoc
    {
    }
}
