/*
 * Declares SimpleIniReader, a class with only an empty constructor.
 */
namespace Quadaria.Utilities
{
  public class SimpleIniReader
  {

    public SimpleIniReader()
    {

    }

  }
}
