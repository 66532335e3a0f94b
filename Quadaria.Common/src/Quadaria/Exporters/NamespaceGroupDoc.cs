using System.Diagnostics.CodeAnalysis;

namespace Quadaria.Exporters
{
    /// <summary>
    /// The warning is suppressed because this type exists only to carry XML documentation.
    /// </summary>
    [SuppressMessage("Design", "CA1050:Declare types in namespaces", Justification = "For XML comments.")]
    internal class NamespaceGroupDoc
    { 
        // stub to make xml comments work
    }
}
