/*
 * Eight-byte value that pairs a component type code with an index. The type is stored as an
 * unsigned integer, and the all-ones value reads back as NoType.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Quadaria.Geometry
{
    /// <summary>
    /// The sequential layout with Pack 4 and Size 8 fixes the two four-byte fields in one
    /// eight-byte block.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 4, Size = 8)]
    public struct ComponentIndex3
    {
        private readonly uint _type;
        private readonly int _index;

        public ComponentIndex3(ComponentIndexType3 type, int index)
        {
            _type = (uint) type;
            _index = index;
        }

        /// <summary>
        /// Unset carries InvalidType with index -1.
        /// </summary>
        public static ComponentIndex3 Unset
            => new ComponentIndex3(ComponentIndexType3.InvalidType, -1);

        public ComponentIndexType3 ComponentIndexType => (_type == uint.MaxValue) ? ComponentIndexType3.NoType : (ComponentIndexType3) _type;

        public int Index => _index;
    }
}
