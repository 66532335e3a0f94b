using System.Runtime.CompilerServices;

namespace Quadaria.Results
{
    #region Namespace Documentation


    /*
     * Data for the Documentation, that will show up in Rider, an probably most other tools.
     */

    /// <summary>
    /// The Quadaria.Results namespace holds all utilization calculation wrapper.
    /// </summary>
    /// <remarks>
    /// Is is highly recommended to also use this namespace instead of the FEBio
    /// based ones, in order to maintain a stable utilization API.
    /// </remarks>
    [CompilerGenerated]
    class NamespaceDoc
    {
    }

    #endregion Namespace Documentation
}
