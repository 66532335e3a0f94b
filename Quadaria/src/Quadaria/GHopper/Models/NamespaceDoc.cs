/*
 * Grants the QuadariaPythonNETTest assembly access to this assembly's internals and declares an
 * empty NamespaceDoc class.
 */
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("QuadariaPythonNETTest")]

namespace Quadaria.GHopper.Models
{
    internal class NamespaceDoc
    {
    }
}
