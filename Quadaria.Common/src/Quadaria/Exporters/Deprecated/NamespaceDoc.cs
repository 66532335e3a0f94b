namespace Quadaria.Exporters.Deprecated
{
    /// <summary>
    /// Quadaria.Exporters.Deprecated namespace
    /// </summary>
    class NamespaceDoc
    {
    }
}
