/*
 * Declares an empty class whose constructor does nothing and which holds no state.
 */
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Nodes;
using Quadaria.Supports;
using Quadaria.Utilities;

namespace Quadaria.Models
{
  public class Component_AssembleModel
  {
    public Component_AssembleModel()
    {
    }
  }
}
