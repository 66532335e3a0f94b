namespace Quadaria.GHopper.Models.Deprecated
{
    /// <summary>
    /// Contains Quadaria DLLs <see cref="Grasshopper.Kernel.GH_Component"/>.
    /// </summary>
    internal class NamespaceDoc
    { }
}
