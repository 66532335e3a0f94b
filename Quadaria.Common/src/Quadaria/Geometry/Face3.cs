using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Quadaria.Geometry {
  /// <summary>
  /// This structure contains informations about triangular or quadrilatieral mesh faces.
  /// </summary>
  [Serializable]
  [DataContract()]
  public struct Face3 : ISerializable {
    // public properties
    //---------------------------
    /// <summary>The A vertex index</summary>
    public int A { get; set; }
    /// <summary>The B vertex index</summary>
    public int B { get; set; }
    ///<summary>The C vertex index</summary>
    public int C { get; set; }
    /// <summary>The D vertex index</summary>
    public int D { get; set; }
    /// <summary>A special index operator for accessing the vertices by number.</summary>
    public int this[int idx] {
      // For a triangle, index 3 returns the same vertex as index 2, because D repeats C.
      get {
        switch(idx) {
        case 0: return A;
        case 1: return B;
        case 2: return C;
        case 3: return D;
        default: throw new IndexOutOfRangeException("Face vertex index out of range");
        }
      }
    }

    // constructors
    //---------------------------
    /// <summary>
    /// Create a Face3 structure with indices to its three corner vertices.
    /// </summary>
    /// <param name="v1"></param>
    /// <param name="v2"></param>
    /// <param name="v3"></param>
    public Face3(int v1, int v2, int v3) {
      A = v1;
      B = v2;
      C = v3;
      // A triangle repeats C in D. IsTriangle, IsQuad and nVertices test only whether D equals C,
      // so any four indices whose last two match also count as a triangle.
      D = v3;
    }

    /// <summary>
    /// Create a Face3 structure with indices to its four corner vertices.
    /// </summary>
    /// <param name="v1"></param>
    /// <param name="v2"></param>
    /// <param name="v3"></param>
    /// <param name="v4"></param>
    public Face3(int v1, int v2, int v3, int v4) {
      A = v1;
      B = v2;
      C = v3;
      D = v4;
    }

    /// <summary>
    /// Load a Face3 structure from a serialization stream.
    /// This constructor is needed for serialization/deserialization framework.
    /// </summary>
    /// <param name="info">The .NET serialization info root.</param>
    /// <param name="context">Not used.</param>
    // ReSharper disable once UnusedParameter.Local
    public Face3(SerializationInfo info, StreamingContext context) {
      // Keys must match those written in GetObjectData. A stream missing one of them makes
      // GetValue throw a SerializationException.
      A = (int)info.GetValue("A", typeof(int));
      B = (int)info.GetValue("B", typeof(int));
      C = (int)info.GetValue("C", typeof(int));
      D = (int)info.GetValue("D", typeof(int));
    }

    // public properties
    //---------------------------
    /// <summary>
    /// Returns true if this face is part of  a quad mesh. False otherwise.
    /// </summary>
    public bool IsQuad { get { return (D != C); } }

    /// <summary>
    /// Returns true if this face is part of  a triangular mesh. False otherwise.
    /// </summary>
    public bool IsTriangle { get { return (D == C); } }

    /// <summary>
    /// Returns the number of vertices for this face.
    /// <para>Triangular faces have 3 vertices</para>
    /// <para>Quadratic faces have 4 vertices</para>
    /// @return 3 or 4
    /// </summary>
    public int nVertices { get { return (IsTriangle ? 3 : 4); } }

    // public methods
    //---------------------------
    /// <summary>
    /// Override of <see cref="object.Equals(object)"/>.
    /// </summary>
    public override bool Equals(object other) {
      if(other is Face3) {
        var o = (Face3)other;
        // Corners are compared in order, so the same corners rotated or reversed give unequal
        // faces.
        return (this.A == o.A && this.B == o.B && this.C == o.C && this.D == o.D);
      } else return (false);
    }

    /// <summary>
    /// Equality operator for two faces.
    /// </summary>
    public static bool operator ==(Face3 a, Face3 b) {
      return (a.Equals(b));
    }

    /// <summary>
    /// Inequality operator for two faces.
    /// </summary>
    public static bool operator !=(Face3 a, Face3 b) {
      return (!a.Equals(b));
    }

    /// <summary>
    /// Override of <see cref="object.GetHashCode"/>.
    /// </summary>
    public override int GetHashCode() {
      // Hashes the same four fields that Equals compares, so equal faces always get equal hashes.
      return (this.A, this.B, this.C, this.D).GetHashCode();
    }

    /// <summary>
    /// Convert a list of Face3 structs to a flat int array.
    /// </summary>
    /// <param name="faces">The list of faces to convert to array.</param>
    /// <returns>The resulting int array with the faces flattened.</returns>
    public static int[] FacesToArray(List<Face3> faces) {
      // Every face takes four slots, and a triangle writes C twice: faces [0,1,2] and [3,4,5,6]
      // give {0,1,2,2,3,4,5,6}.
      var faceNodeInds = new int[4 * faces.Count];
      var idx = 0;
      foreach(var f in faces) {
        faceNodeInds[idx] = f.A;
        faceNodeInds[idx + 1] = f.B;
        faceNodeInds[idx + 2] = f.C;
        faceNodeInds[idx + 3] = f.D;
        idx += 4;
      }
      return faceNodeInds;
    }

    /// <summary>
    /// Builds a list of Face3 structs from a flattened int array.
    /// </summary>
    /// <param name="faceNodeInds">The flat int array with four vertex indices per face.</param>
    /// <returns>The resulting list of faces.</returns>
    public static List<Face3> FacesFromArray(int[] faceNodeInds) {
      var faces = new List<Face3>(faceNodeInds.Length / 4);
      // Reads groups of four, so the length must be a multiple of 4 or the last partial group
      // throws IndexOutOfRangeException. An empty array gives an empty list.
      for(int i=0; i<faceNodeInds.Length; i+=4) {
        faces.Add(new Face3(faceNodeInds[i], faceNodeInds[i+1], faceNodeInds[i+2], faceNodeInds[i+3]));
      }
      return faces;
    }

    /// <summary>
    /// Return the edges of this face.
    /// </summary>
    public IEnumerable<Edge3> Edges() {
      yield return (new Edge3(this.A, this.B));
      yield return (new Edge3(this.B, this.C));
      if(IsQuad) {
        yield return (new Edge3(this.C, this.D));
        yield return (new Edge3(this.D, this.A));
      } else {
        yield return (new Edge3(this.C, this.A));
      }
    }

    /// <summary>
    /// Override of <see cref="object.ToString"/>.
    /// </summary>
    public override string ToString() {
      return (string.Format("[{0},{1},{2},{3}]", this.A, this.B, this.C, this.D));
    }
    /// <inheritdoc />
    public void GetObjectData(SerializationInfo info, StreamingContext context) {
      if(info == null)
        throw new ArgumentNullException(nameof(info));

      // These key names must stay in step with the deserialization constructor.
      info.AddValue("A", this.A);
      info.AddValue("B", this.B);
      info.AddValue("C", this.C);
      info.AddValue("D", this.D);
    }
  }
}
