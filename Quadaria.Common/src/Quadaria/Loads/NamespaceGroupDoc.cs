/// group declarations and documentations for quadaria user manual
///
///@defgroup Loads Loads
///   Loads classes represent structural loads applicable to quadaria models.
///   There are 
///   \addtogroup Loads
///   @{
///   \addtogroup HL_Load
///   @{
///     \class PointLoad
///     \class PointDisplacement
///     \class GravityLoad
///   @}
///   \addtogroup HL_ElementLoad
///   @{
///     \class TemperatureLoad
///   @}
///   @}
namespace Quadaria.Loads
{
  /// <summary>
  /// Empty placeholder that only carries the documentation group comments above the namespace.
  /// </summary>
  class NamespaceGroupDoc
  {
  }
}
