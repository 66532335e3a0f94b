/*
 * Declares an empty public class in the Factories namespace.
 */
namespace Quadaria.Factories
{
  public class FactoryUtilities
  {
  }
}
