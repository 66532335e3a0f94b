using System;

namespace Quadaria.Exporters.Ifc
{
    /// <summary>
    /// Throws from a branch that a switch must never reach.
    /// </summary>
    internal static class ThrowHelper
    {
        public static void ThrowInvalidOperationException() => throw new InvalidOperationException();
    }
}
