namespace Quadaria.Utilities.Mappings
{
    /// <summary>
    /// The name of a class within this class is used in the online help file.
    /// </summary>
    class NamespaceDoc
    { }
}
