/*
 * Declares an empty public renderer class in the Renderer namespace.
 */
namespace Quadaria.CrossSections.Renderer
{
  public class CroSec_Renderer
  {


  }
}
