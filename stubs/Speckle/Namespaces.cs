// Namespaces of the Speckle SDK and its Objects kit that the connector imports without using a type of them.
namespace Speckle { internal static class NamespaceDoc { } }
namespace Speckle.Core { internal static class NamespaceDoc { } }
namespace Speckle.Core.Kits { internal static class NamespaceDoc { } }
namespace Speckle.Core.Logging { internal static class NamespaceDoc { } }
namespace Speckle.Core.Models.Extensions { internal static class NamespaceDoc { } }
namespace Objects.Other { internal static class NamespaceDoc { } }
