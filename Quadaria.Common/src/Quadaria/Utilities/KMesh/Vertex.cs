/*
 * Holds one vertex position, set by the constructor and read through pos; Mesh stores one of these
 * per input vertex.
 */
namespace Quadaria.Utilities.KMesh
{
    /// <summary>
    /// Mesh vertex
    /// </summary>
    public class Vertex
    {
        internal Vec3d pos_;

        public Vertex(Vec3d pos)
        {
            pos_ = pos;
        }

        // getter
        public Vec3d pos
        {
            get
            {
                return pos_;
            }
        }
    }
}
