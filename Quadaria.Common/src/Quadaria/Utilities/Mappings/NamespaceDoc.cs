namespace Quadaria.Utilities.Mappings;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SAF.Infrastructure;


/// <summary>
/// Helper Namespace for mappings of finite element models.
/// </summary>
internal class NamespaceDoc
{
}
