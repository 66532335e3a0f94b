namespace Quadaria.GHopper.Utilities.Deprecated
{
    /// <summary>
    /// The deprecated namespace contains grasshopper components whose functionality 
    /// has been superseded by more powerful and feature rich implementations. 
    /// </summary>
    class NamespaceDoc
    {
    }
}
