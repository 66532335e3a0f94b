/*
 * Empty public class with only a parameterless constructor; it holds no state or behaviour.
 */
namespace Quadaria.GHopper.Geometry
{
    public class NamespaceDoc
    {
        public NamespaceDoc()
        {
        }
    }
}
