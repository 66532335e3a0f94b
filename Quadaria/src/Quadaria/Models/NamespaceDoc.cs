/// <summary>
/// Contains all the clases defining the finite element model.
/// </summary>
namespace Quadaria.Models
{
  // Doxygen does not support namespace documentation, yet.
  /*! <summary>
    * Contains all the clases defining the finite element model.
    * </summary>
    */
  class NamespaceDoc { }
}
