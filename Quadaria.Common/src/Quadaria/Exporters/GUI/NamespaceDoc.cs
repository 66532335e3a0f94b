namespace Quadaria.Exporters.GUI
{
    /// <summary>
    /// Quadaria.Exporters.GUI namespace
    /// </summary>
    class NamespaceDoc
    {
    }
}
