// Namespaces of the SAF data-access library that the exporter imports without using a type of them.
namespace SAF.DataAccess.Models.Subtypes.CrossSectionShape { internal static class NamespaceDoc { } }
namespace SAF.DataAccess.Models.StructuralLoads { internal static class NamespaceDoc { } }
namespace SAF.DataAccess.Models.StructuralLoad { internal static class NamespaceDoc { } }
namespace SAF.DataAccess.Models.StructuralLoad.Subtypes { internal static class NamespaceDoc { } }
namespace SAF.DataAccess.Models.Sections { internal static class NamespaceDoc { } }
namespace SAF.DataAccess.Models.Materials { internal static class NamespaceDoc { } }
namespace SAF.DataAccess.Models.Exceptions { internal static class NamespaceDoc { } }
namespace SAF.DataAccess.Models.Entities { internal static class NamespaceDoc { } }
namespace SAF.DataAccess.Models.Geometry { internal static class NamespaceDoc { } }
namespace SAF.DataAccess.Contracts.Storage { internal static class NamespaceDoc { } }
namespace SAF.DataAccess.Contracts.ExcelModule { internal static class NamespaceDoc { } }
namespace SAF.Infrastructure { internal static class NamespaceDoc { } }
namespace SAF.Infrastructure.Resources { internal static class NamespaceDoc { } }
namespace SAF.Infrastructure.GeometryCalculation { internal static class NamespaceDoc { } }
namespace SAF.Infrastructure.Extensions { internal static class NamespaceDoc { } }
