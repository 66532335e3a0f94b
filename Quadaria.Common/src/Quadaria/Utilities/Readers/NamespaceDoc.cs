namespace Quadaria.Utilities.Readers;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SAF.Infrastructure;


/// <summary>
/// Helper Namespace for reading and writing Quadaria JSON model files.
/// </summary>
internal class NamespaceDoc
{
}
