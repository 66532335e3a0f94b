/*
 * Public class in the Quadaria.Joints namespace with no fields or methods.
 */
namespace Quadaria.Joints
{
    public class NamespaceDoc
    {
    }
}
