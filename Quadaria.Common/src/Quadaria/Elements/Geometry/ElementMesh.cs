/*
 * Extends a 3D mesh with an optional list of per-vertex scalar values kept in step with the vertex
 * list. It adds triangle or quad faces with optional reversed winding and appends whole meshes,
 * shifting their face indices. It also duplicates a single vertex together with its value.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Quadaria.Geometry;
using Quadaria.Models;

namespace Quadaria.Elements.Geometry
{
    public sealed class ElementMesh : Mesh3 
    {
        /// <summary>
        /// Stays null until AddVertexAndValue or Append first needs it, so a mesh built only from
        /// plain vertex adds carries no values.
        /// </summary>
        private List<double> _vertexValues;
        public IReadOnlyList<double> VertexValues => _vertexValues;


        #region ** API methods **
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void AddTriFace(int a, int b, int c, bool flipNormals = false)
        {
            AddFace(flipNormals ? new Face3(a, c, b) : new Face3(a, b, c));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void AddQuadFace(int a, int b, int c, int d, bool flipNormals = false)
        {
            // Keeping a first and reversing b, c and d flips the face orientation; for example,
            // (0,1,2,3) becomes (0,3,2,1).
            AddFace(flipNormals ? new Face3(a, d, c, b) : new Face3(a, b, c, d));
        }

        public void AddVertexAndValue(Point3 vertex, double vertexValue)
        {
            _vertexValues = _vertexValues ?? new List<double>();
            _vertices.Add(vertex);
            _vertexValues.Add(vertexValue);
        }

        public void Append(ElementMesh mesh)
        {
            if (mesh == null)
                return;

            // Faces of the appended mesh are shifted by this mesh's vertex count before its
            // vertices are copied in; with 8 existing vertices, face index 0 becomes 8.
            int offset = _vertices.Count;
            foreach (var f in mesh.Faces)
            {
                AddFace(f.A + offset, f.B + offset, f.C + offset, f.D + offset);
            }

            _vertices.AddRange(mesh._vertices);
                 
            if (mesh._vertexValues != null)
            {
                _vertexValues = _vertexValues ?? new List<double>();
                _vertexValues.AddRange(mesh._vertexValues);
            }
        }

        public int DuplicateVertexAndValue(int index)
        {
            // A value is copied only when the list exists and covers the index; the vertex itself
            // is always duplicated.
            if (_vertexValues != null && index < _vertexValues.Count)
            {
                _vertexValues.Add(_vertexValues[index]);
            }

            return AddVertex(_vertices[index]);
        }
        #endregion
    }
}
