using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using Quadaria.Utilities;
using Quadaria.Elements;

namespace Quadaria.Geometry {

    /// <summary>
    /// C# Implementation of Rhino Mesh (Purpose: Make Quadaria truly independt from Rhino)
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class Mesh3 : IMesh, IReadonlyMesh, IEquatable<IReadonlyMesh>, System.Runtime.Serialization.ISerializable {

        static readonly double CombineIdenticalVerticesRelTol = 1e-8;

        bool _normalsUpToDate;

        [System.Runtime.Serialization.DataMember]
        private Guid _guid = Guid.NewGuid();
        public Guid Guid {
            get { return _guid; }
        }
        [System.Runtime.Serialization.DataMember]
        protected List<Point3> _vertices = new List<Point3>();
        public IReadOnlyList<Point3> Vertices {
            get {
                return this._vertices;
            }
        }
        [System.Runtime.Serialization.DataMember]
        private Vector3[] _vertexNormals = Array.Empty<Vector3>();
        [System.Runtime.Serialization.DataMember]
        private List<System.Drawing.Color> _vertexColors = new List<System.Drawing.Color>();
        [System.Runtime.Serialization.DataMember]
        private List<Face3> _faces = new List<Face3>();
        [System.Runtime.Serialization.DataMember]
        private bool _noZeroAreaFacesPresent = true;
        public IReadOnlyList<Face3> Faces {
            get {
                return this._faces;
            }
        }
        public IReadOnlyList<Vector3> Normals {
            get {
                ForceComputeNormals();
                return _vertexNormals;
            }
        }

        public IReadOnlyList<System.Drawing.Color> VertexColors {
            get {
                return this._vertexColors;
            }
        }
        public bool ContainsQuads {
            get {
                foreach (var face in this._faces) {
                    if (face.IsQuad)
                        return true;
                }
                return false;
            }
        }

        [System.Runtime.Serialization.DataMember]
        private IBrep _underlyingBrep;

        /// <summary>
        /// Gets or sets (preferably null) value of the underlying Brep if this mesh is a tesselation of a Brep. That information might be used to convert the mesh to an exact Brep.
        /// </summary>
        public IBrep UnderlyingBrep {
            get {
                return _underlyingBrep;
            }
            set {
                _underlyingBrep = value;
            }
        }
        public bool RemoveUnderlyingBrep() {
            bool hadUnderlyingField = UnderlyingBrep != null;
            _underlyingBrep = null;
            return hadUnderlyingField;
        }

        public bool IsValid {
            get { return true; }
        }

        /// <summary>
        /// Initializes a new Mesh instance
        /// </summary>
        public Mesh3 () {
        }
        public Mesh3 (IBrep brep) {
            this._underlyingBrep = brep;
        }

        /// <summary>
        /// Initializes a new Mesh instance.
        /// </summary>
        /// <param name="numberOfVertices"></param>
        /// <param name="numberOfFaces"></param>
        public Mesh3 (int numberOfVertices, int numberOfFaces) {
            this._vertices = new List<Point3>(numberOfVertices);
            this._faces = new List<Face3>(numberOfFaces);
            this._vertexNormals = new Vector3[numberOfVertices];
            this._vertexColors = new List<System.Drawing.Color>(numberOfVertices);
        }

        public Mesh3 (Mesh3 other) {
            // The Guid is copied, so the copy compares equal to the source and has the same hash
            // code.
            this._guid = other._guid;
            this._vertices = new List<Point3>(other._vertices);
            this._faces = new List<Face3>(other._faces);
            this._vertexNormals = other._vertexNormals.ToArray();
            this._normalsUpToDate = other._normalsUpToDate;
            this._vertexColors = new List<System.Drawing.Color>(other._vertexColors);
            _noZeroAreaFacesPresent = other._noZeroAreaFacesPresent;
            this._underlyingBrep = other._underlyingBrep;
        }



        /// <summary>
        /// The chained constructor's allocations are replaced here by ones sized from e.
        /// </summary>
        public Mesh3 (int numberOfVertices, int numberOfFaces, TriangulationFCsharp e) : this (numberOfVertices, numberOfFaces) {
            int nodeCnt = e.nvertices3d();
            int triCnt = e.ntriangles();
            this._vertices = new List<Point3>(nodeCnt);
            this._faces = new List<Face3>(triCnt);
            this._vertexNormals = new Vector3[nodeCnt];
            this._vertexColors = new List<System.Drawing.Color>(nodeCnt);
            double[] cCoord = e.vertices3d();
            int[] inds = e.triangles();

            // The loops use the numberOfVertices and numberOfFaces arguments, not the counts
            // reported by e. Those arguments must not exceed the counts in the coordinate and
            // index arrays.
            for (int inode = 0; inode < numberOfVertices; inode++) {
                double x = cCoord[3 * inode], y = cCoord[3 * inode + 1], z = cCoord[3 * inode + 2];
                this._vertices.Add(new Point3(x, y, z));
            }
            for (int ifac = 0; ifac < numberOfFaces; ifac++) {
                int v1 = inds[3 * ifac], v2 = inds[3 * ifac + 1], v3 = inds[3 * ifac + 2];
                this._faces.Add(new Face3(v1, v2, v3));
            }

        }

        /// <summary>
        /// Initializes a new instance of the Mesh3 class using a list of Point3 vertex coordinates and a list of vertex per face index lists.
        /// </summary>
        /// <param name="Vertices"></param>
        /// <param name="Faces"></param>
        public Mesh3 (IReadOnlyList<Point3> Vertices, IReadOnlyList<Face3> Faces) {
            this._vertices = new List<Point3>(Vertices);
            this._faces = new List<Face3>(Faces);
        }

        public Mesh3 (IReadonlyMesh other) {
            _guid = other.Guid;
            _vertices = new List<Point3>(other.Vertices);
            _faces = new List<Face3>(other.Faces);
            // Normals are allocated but not computed. _normalsUpToDate stays false, so the first
            // read of Normals computes them.
            _vertexNormals = new Vector3[other.Vertices.Count];
            _vertexColors = new List<System.Drawing.Color>(other.VertexColors);
            this._underlyingBrep = other.UnderlyingBrep;
        }

        public Mesh3(List<IMesh> meshes, System.Drawing.Color? defaultColor) {
            var hasColors = false;
            var vertexCapacity = 0;
            var faceCapacity = 0;
            foreach (var mesh in meshes) {
                if(mesh.VertexColors.Count != 0) {
                    hasColors = true;
                }
                vertexCapacity += mesh.Vertices.Count;
                faceCapacity += mesh.Faces.Count;
            }
            _vertices = new List<Point3>(vertexCapacity);
            _faces = new List<Face3>(faceCapacity);
            _vertexNormals = new Vector3[vertexCapacity];
            _vertexColors = new List<System.Drawing.Color>(vertexCapacity);

            // Padding is added right after each Append, so colours stay aligned with that mesh's
            // vertices.
            foreach (var mesh in meshes) {
                Append(mesh);
                if (hasColors) {
                    if(mesh.VertexColors.Count == 0 && defaultColor.HasValue) {
                        for (var i = 0; i < mesh.Vertices.Count; i++) {
                            AddVertexColor(defaultColor.Value);
                        }
                    }
                }
            }
        }

        #region new methods

        public IMesh Cleaned(double lim_area, feb.NKDTreeDupli point_tree, IReadOnlyList<Point3> points, out List<int> cleaned_global_indexes, MessageLogger logger) {
            // area defined by limit area of the generating limit triangle with a side length of lim_dl
            double lim_2area = 4 * lim_area * lim_area;

            BuilderElementPositionByPoints bEPbP = new BuilderElementPositionByPoints (this.Vertices);

            // find duplicated points between Point3 vertices stored in mesh and overall node position
            IReadOnlyList<int> nonDuplInds = bEPbP.Indexes (point_tree, logger);

            // store point references according to index (for faster replacement in faces)
            List<Point3> vertices = new List<Point3> (this.Vertices.Count);
            foreach (int ind in nonDuplInds) {
                vertices.Add(points[ind]);
            }
            // dup holds the merged positions, so face areas below are measured on the snapped
            // geometry rather than the original vertices.
            Mesh3 dup = new Mesh3(vertices, Faces);

            // replace duplicated mesh vertices by overall node positions and re-index faces
            List<Point3> overall = new List<Point3> (this.Vertices.Count);
            List<Face3> updatedFaces = new List<Face3> (this.Faces.Count);
            cleaned_global_indexes = new List<int> (nonDuplInds.Count);
            // correct faces
            var indexMap = new Dictionary<int, int>(this.Vertices.Count);
            List<int> f_inds = new List<int> { 0, 0, 0 };
            int f_counter = -1;
            // Only A, B and C are read, so each face is treated as a triangle.
            foreach (Face3 f in dup.Faces) {
                f_counter++;
                f_inds[0] = nonDuplInds[f.A];
                f_inds[1] = nonDuplInds[f.B];
                f_inds[2] = nonDuplInds[f.C];

                // A face that collapses after merging is dropped without a log entry. Only faces
                // that fail the area test are logged.
                if (f_inds [0] != f_inds [1] && f_inds [0] != f_inds [2] && f_inds [1] != f_inds [2]) { // degenerated triangles are excluded
                    if (dup.doubleFaceArea(f).SquaredLength >= lim_2area) { // surface area of element has to be > given limit 
                        int[] newCycle = new int[3];
                        for (int i = 0; i < 3; i++) {
                            int globalInd = nonDuplInds[f[i]];
                            int cleanedLocalInd;
                            // Global indices are renumbered in order of first use.
                            // cleaned_global_indexes[local] gives the global index back, and
                            // vertices that no face uses are left out.
                            if (!indexMap.TryGetValue(globalInd, out cleanedLocalInd)) {
                                cleanedLocalInd = overall.Count;
                                indexMap[globalInd] = cleanedLocalInd;
                                // The stored position is the original local vertex, not
                                // points[globalInd]. The global point is used only for the area
                                // test.
                                overall.Add(this.GetVertex(f[i]));
                                cleaned_global_indexes.Add(globalInd);
                            }
                            newCycle[i] = cleanedLocalInd;
                        }
                        updatedFaces.Add(new Face3(newCycle[0], newCycle[1], newCycle[2]));
                    } else {
                        logger.Add("Mesh face " + f_counter + ": area smaller than limit_area. Will be removed");
                    }
                }
            }

            // create cleaned triangulation
            return new Mesh3 (overall, updatedFaces)
            {
                _underlyingBrep = this.UnderlyingBrep
            };
        }

        #endregion

        /// <summary>
        /// Creates a new mesh of faces that connect the corresponding naked-edge vertices of two meshes with the same number of vertices.
        /// For each naked-edge vertex the vertex of mesh1 is added, followed by the corresponding vertex of mesh2.
        /// The given meshes remain untouched.
        /// </summary>
        public static Mesh3 Join(IEnumerable<Mesh3> meshes) => new Mesh3(meshes.Cast<IMesh>().ToList(), null);

        public static Mesh3 CapMesh(IMesh mesh1, IMesh mesh2) {
            if (mesh1 == null || mesh2 == null) {
                return new Mesh3();
            }

            if (mesh1.Vertices.Count != mesh2.Vertices.Count) {
                throw new ArgumentException("Incompatible number of vertices in meshes for capping");
            }

            var nakedEdges = mesh1.NakedEdges();
            var indexMap = new Dictionary<int, int>(nakedEdges.Count());
            Mesh3 combinedMesh = new Mesh3();
            foreach (Edge3 edge in nakedEdges) {
                // Each naked-edge vertex is added as a pair: mesh1's point at index k and mesh2's
                // point at k + 1. The faces and colour code below rely on that +1 offset.
                for (int i = 0; i < 2; i++) {
                    if (!indexMap.ContainsKey(edge[i])) {
                        indexMap[edge[i]] = combinedMesh.Vertices.Count;
                        combinedMesh.AddVertex(mesh1.Vertices[edge[i]]);
                        combinedMesh.AddVertex(mesh2.Vertices[edge[i]]);
                    }
                }
                var newIndexI = indexMap[edge.A];
                var newIndexJ = indexMap[edge.B];
                var nodeIndexJ1 = newIndexJ + 1;
                // The two triangles split the quad between the edge in mesh1 and the matching edge
                // in mesh2. Example: if A maps to 0 and B maps to 2, the faces are (3,2,0) and
                // (1,3,0).
                combinedMesh.AddFace(new Face3(nodeIndexJ1, newIndexJ, newIndexI));
                combinedMesh.AddFace(new Face3(newIndexI + 1, newIndexJ + 1, newIndexI));
            }

            // Colours are copied only when mesh1 has any. If mesh1 has none, mesh2's colours are
            // ignored.
            if (mesh1.VertexColors.Count == 0) {
                return combinedMesh;
            }

            if (mesh1.VertexColors.Count != mesh2.VertexColors.Count) {
                throw new ArgumentException("Incompatible number of vertex colors in meshes for capping");
            }

            // Colours are preset with default values so the pair slots can be filled by index.
            // Every slot gets overwritten, because each map entry owns slots v and v + 1.
            combinedMesh._vertexColors = Enumerable.Repeat(new System.Drawing.Color(), combinedMesh.Vertices.Count).ToList();
            foreach(var link in indexMap) {
                combinedMesh._vertexColors[link.Value] = mesh1.VertexColors[link.Key];
                combinedMesh._vertexColors[link.Value+1] = mesh2.VertexColors[link.Key];
            }
            return combinedMesh;
        }
        #region member methods
        /// <summary>
        /// Equality and hashing use only the Guid, never geometry. Copies made through the copy
        /// constructor count as equal.
        /// </summary>
        public override int GetHashCode() {
            return _guid.GetHashCode();
        }
        public bool Equals(IReadonlyMesh other) {
            if (other == null)
                return false;
            return this.Guid == other.Guid;
        }
        public override bool Equals(object other) {
            var otherTyped = other as IReadonlyMesh;
            return otherTyped != null && Equals(otherTyped);
        }


        /// <summary>
        /// Adds a new 3D vertex with the given coordinates to the mesh and returns the index of the newly created vertex.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        public int AddVertex(double x, double y, double z) {
            int ind = this._vertices.Count;
            this._vertices.Add(new Point3(x, y, z));
            _normalsUpToDate = false;
            return ind;
        }


        /// <summary>
        /// Adds a new 3D vertex at the position given by Point3 v and returns the index of the newly created vertex.
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public int AddVertex(Point3 v) {
            int ind = this._vertices.Count;
            this._vertices.Add(v);
            _normalsUpToDate = false;
            return ind;
        }

        /// <summary>
        /// Removes all vertices, keeping the faces.     
        /// </summary>
        /// <returns></returns>
        public void ClearVertices() {
            this._vertices.Clear();
            _normalsUpToDate = false;
        }

        /// <summary>
        /// Changes position of the mesh vertex with the given index
        /// </summary>
        /// <param name="index"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        public bool SetVertex(int index, double x, double y, double z) {
            return SetVertex(index, new Point3(x, y, z));
        }

        /// <summary>
        /// Changes position of the mesh vertex with the given index
        /// </summary>
        /// <param name="index"></param>
        /// <param name="p"></param>
        /// <returns></returns> 
        public bool SetVertex(int index, Point3 p) {
            if(index < 0 || index >= this._vertices.Count) {
                throw new IndexOutOfRangeException("Vertex must be smaller than number of vertices.");
            }
            this._vertices[index] = p;
            _normalsUpToDate = false;
            return true;
        }


        /// <summary>
        /// Add a copy of the last vertical.
        /// </summary>
        public void DuplicateVertex() {
            // Throws if the mesh has no vertices.
            this._vertices.Add(this._vertices[this._vertices.Count - 1]);
            _normalsUpToDate = false;
        }

        /// <summary>
        /// Add a copy of the indexed vertex.
        /// </summary>
        public void DuplicateVertex(int ind) {
            this._vertices.Add(this._vertices[ind]);
            _normalsUpToDate = false;
        }

        /// <summary>
        /// Adds a new face defined by the given instance of the Face3 structure and returns true on success.
        /// </summary>
        /// <param name="face"></param>
        /// <returns></returns>
        public bool AddFace(Face3 face) {
            _faces.Add(face);
            _normalsUpToDate = false;
            return true;
        }

        /// <summary>
        /// Adds a new face defined by the specified triangle and returns true on success. Vertices of the new face
        /// are numbered counterclockwise.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <param name="v3"></param>
        /// <returns></returns>
        public bool AddFace(int v1, int v2, int v3) {
            this._faces.Add(new Face3(v1, v2, v3));
            _normalsUpToDate = false;
            return true;
        }

        /// <summary>
        /// Adds a new face defined by the specified quad and returns true on success. Vertices of the new face
        /// are numbered counterclockwise.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <param name="v3"></param>
        /// <param name="v4"></param>
        /// <returns></returns>
        public bool AddFace(int v1, int v2, int v3, int v4) {
            this._faces.Add(new Face3(v1, v2, v3, v4));
            _normalsUpToDate = false;
            return true;
        }

        public bool Compact() {
            return true;
        }

        /// <summary>
        /// Computes all normals (both face and vertex normals).
        /// </summary>
        /// <returns></returns>
        public bool ComputeNormals() {
            return true;
        }

        /// <summary>
        /// Computes vertex normals.
        /// </summary>
        public void ComputeVertexNormals() {
            ComputeNormals();
        }

        /// <summary>
        /// Removes all vertex colors.
        /// </summary>
        public void ClearVertexColors() {
            this._vertexColors.Clear();
        }

        /// <summary>
        /// Sets color of the vertex with the given index.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="color"></param>
        public void SetVertexColor(int index, System.Drawing.Color color) {
            // The index must already exist, because colours are not grown to fit.
            this._vertexColors[index] = color;
        }

        /// <summary>
        /// Adds new color at the end.
        /// </summary>
        /// <param name="color"></param>
        public void AddVertexColor(System.Drawing.Color color) {
            this._vertexColors.Add(color);
        }

        /// <summary>
        /// Creates a copy of this Mesh3 instance.
        /// </summary>
        /// <returns></returns>
        public Mesh3 Copy() {
            return new Mesh3(this);
        }

        public IMesh DuplicateMesh() {
            return new Mesh3(this);
        }

        /// <summary>
        /// Returns the triangulated mesh.
        /// </summary>
        /// <returns></returns>
        public IMesh Triangulated() {
            if(!ContainsQuads) {
                return this;
            }
            // The vertex list is shared with this mesh, not copied, so later changes to one mesh's
            // vertices also show in the other.
            var tri = new Mesh3
            {
                _vertices = this._vertices,
                _faces = new List<Face3>(this._faces),
                _vertexColors = new List<System.Drawing.Color>(this._vertexColors),
                _underlyingBrep = this._underlyingBrep
            };
            // Appended second triangles are also visited by this loop, but they are not quads, so
            // they are skipped.
            for(var i = 0; i < tri.Faces.Count; i++) {
                var face = tri.Faces[i];
                if(face.IsQuad) {
                    var acLength = tri.Vertices[face.A].DistanceTo(tri.Vertices[face.C]);
                    var bdLength = tri.Vertices[face.B].DistanceTo(tri.Vertices[face.D]);
                    Face3 triA;
                    Face3 triB;
                    // The split runs along the shorter diagonal, which avoids producing slivers.
                    // Both resulting triangles keep the quad's winding.
                    if (acLength > bdLength)
                    {
                        // A---D
                        // | \ |
                        // B---C
                        triA = new Face3(face.A, face.B, face.D);
                        triB = new Face3(face.B, face.C, face.D);
                    } else
                    {
                        // A---D
                        // | / |
                        // B---C
                        triA = new Face3(face.A, face.B, face.C);
                        triB = new Face3(face.A, face.C, face.D);
                    }
                    // The first triangle replaces the quad at its own index, so face indices held
                    // by callers still point to part of the original face.
                    tri._faces[i] = triA;
                    tri.AddFace(triB);
                }
            }
            return tri;
        }


        /// <summary>
        /// Flip the face orientation (the order of vertices defining faces).
        /// </summary>
        /// <param name="vertexNormals"></param>
        /// <param name="faceNormals"></param>
        /// <param name="faceOrientation"></param>
        public void Flip(bool vertexNormals, bool faceNormals, bool faceOrientation) {
            _normalsUpToDate = false;
            for (var i = 0; i < _faces.Count; i++) {
                var face = _faces[i];
                if (face.IsQuad)
                {
                    _faces[i] = new Face3(face.D, face.C, face.B, face.A);
                }
                else
                {
                    // A triangle is written as four indices with D equal to A. The nVertices and
                    // IsQuad values of this result depend on how Face3 handles a repeated index.
                    _faces[i] = new Face3(face.C, face.B, face.A, face.A);
                }
            }
        }

        //Gets the vertex at the specified index valid index range is [0, Vertices.Count).
        public Point3 GetVertex (int idx) {
            return _vertices[idx];
        }
        /// <summary>
        /// The point of the mesh's faces nearest to testPoint; Point3.Unset when it lies farther than
        /// maximumDistance (a maximumDistance of zero or less sets no limit) or the mesh has no faces.
        /// </summary>
        public Point3 ClosestMeshPoint(Point3 testPoint, double maximumDistance) {
            Point3 closest = Point3.Unset;
            double best = double.MaxValue;
            void Test(int a, int b, int c) {
                Point3 p = ClosestPointOnTriangle(testPoint, _vertices[a], _vertices[b], _vertices[c]);
                double d = p.DistanceToSquared(testPoint);
                if (d < best) { best = d; closest = p; }
            }
            foreach (Face3 face in _faces) {
                Test(face.A, face.B, face.C);
                if (face.IsQuad) Test(face.A, face.C, face.D);
            }
            if (maximumDistance > 0.0 && best > maximumDistance * maximumDistance)
                return Point3.Unset;
            return closest;
        }

        private static Point3 ClosestPointOnTriangle(Point3 p, Point3 a, Point3 b, Point3 c) {
            // Regions of the triangle's Voronoi diagram: corners, edges, then the inside.
            Vector3 ab = b - a, ac = c - a, ap = p - a;
            double d1 = ab * ap, d2 = ac * ap;
            if (d1 <= 0.0 && d2 <= 0.0) return a;
            Vector3 bp = p - b;
            double d3 = ab * bp, d4 = ac * bp;
            if (d3 >= 0.0 && d4 <= d3) return b;
            double vc = d1 * d4 - d3 * d2;
            if (vc <= 0.0 && d1 >= 0.0 && d3 <= 0.0) return a + d1 / (d1 - d3) * ab;
            Vector3 cp = p - c;
            double d5 = ab * cp, d6 = ac * cp;
            if (d6 >= 0.0 && d5 <= d6) return c;
            double vb = d5 * d2 - d1 * d6;
            if (vb <= 0.0 && d2 >= 0.0 && d6 <= 0.0) return a + d2 / (d2 - d6) * ac;
            double va = d3 * d6 - d5 * d4;
            if (va <= 0.0 && d4 - d3 >= 0.0 && d5 - d6 >= 0.0)
                return b + (d4 - d3) / ((d4 - d3) + (d5 - d6)) * (c - b);
            double denom = va + vb + vc;
            if (denom == 0.0) return a;
            return a + vb / denom * ab + vc / denom * ac;
        }

        public Point3 faceCOG(int face_ind) {
            Face3 face = this._faces[face_ind];
            Point3 center = this._vertices[face.A];
            center += this._vertices[face.B];
            center += this._vertices[face.C];
            if (face.IsQuad) {
                center += this._vertices[face.D];
                return center / 4.0;
            }
            else {
                return center / 3.0;
            }
        }

        public Vector3 faceNormal(Face3 face) {
            var area = doubleFaceArea(face);
            var size = area.Length;
            // A zero-area face returns the zero vector rather than dividing by zero.
            if (size != 0.0)
            {
                area.DivideBy(size);
            }
            return area;
        }

        public bool tryCalculateFaceNormal(Face3 face, out Vector3 normal) {
            normal = doubleFaceArea(face);

            double length = normal.Length;
            // Returns false with normal left as the zero vector when the face is degenerate.
            if (length != 0.0) {
                normal = normal / length;
                return true;
            }

            return false;
        }


        /// <summary>
        /// Calculate the area of the triangle with the index face_ind. Also, the normalized area normal (which
        /// is usually used in FE analysis as a surface load normal) is returned.
        /// </summary>
        /// <param name="face_ind"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        public double faceArea(int face_ind, out Vector3 n) {
            return this.faceArea(this.Faces[face_ind], out n);
        }


        /// <summary>
        /// For each face calculate its area (as an area vector) and return these areas in a list.
        /// </summary>
        /// <param name="parallel"></param>
        /// <returns></returns>
        public IReadOnlyList<Vector3> faceAreas(bool parallel = false)
        {
            if (parallel)
            {
                // The quad area is the sum of triangles ABC and ACD, each halved. This matches
                // doubleFaceArea's split. The parallel flag does not change how the result is
                // computed.
                return Faces.Select((face) => 0.5 *
                                (this.doubleTriangleArea(face.A, face.B, face.C) +
                                    (face.IsQuad ? this.doubleTriangleArea(face.A, face.C, face.D) : Vector3.Zero)))
                            .ToList();
            }

            return Faces.Select((face) => 0.5 *
                            (this.doubleTriangleArea(face.A, face.B, face.C) +
                                (face.IsQuad ? this.doubleTriangleArea(face.A, face.C, face.D) : Vector3.Zero)))
                            .ToList();
        }


        /// <summary>
        /// Calculate the area of a given face. Also, the normalized area normal (which
        /// is usually used in FE analysis as a surface load normal) is returned.
        /// </summary>
        /// <param name="face"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        public double faceArea(Face3 face, out Vector3 n) {
            n = doubleFaceArea(face);
            double area = n.Length / 2.0;
            // The normal is unitized even when the area is zero. Use tryCalculateFaceNormal when a
            // zero-area face has to be detected.
            n.Unitize();
            return area;
        }

        /// <summary>
        /// Double the area of a given face and retain the area normal.
        /// </summary>
        public Vector3 doubleFaceArea(Face3 face) {
            Vector3 n = doubleTriangleArea(face.A, face.B, face.C);

            if (face.IsQuad) {
                n.Add(doubleTriangleArea(face.A, face.C, face.D));
            }

            return n;
        }

        /// <summary>
        /// Caculate the characteristic size of the faces in the mesh.
        /// </summary>
        /// <returns></returns>
        public double characteristicFaceSize() {
            double meshSumEdgeLengths = 0.0;
            foreach (Face3 face in this.Faces) {
                // Each face adds two lengths, A to C and B to D, and the total is divided by 2 *
                // face count. This is the average diagonal for quads. For triangles it uses
                // whatever vertex D refers to.
                meshSumEdgeLengths += this.Vertices[face.A].DistanceTo(this.Vertices[face.C]);
                meshSumEdgeLengths += this.Vertices[face.B].DistanceTo(this.Vertices[face.D]);
            }
            if (this.Faces.Count != 0)
                return meshSumEdgeLengths / (2 * this.Faces.Count);
            // An empty mesh returns 1.0, so callers get a usable scale and never divide by zero.
            return 1.0;
        }


        public System.Collections.Generic.IEnumerable<Edge3> NakedEdges() {
            // Each undirected edge is keyed by its sorted index pair. The first face to use an
            // edge marks it true and any later face marks it false, so only edges used by exactly
            // one face are returned.
            var map = new ConcurrentDictionary<System.Tuple<int, int>, bool>();
            foreach (var face in _faces) {
                int first = face[0];
                int nVertices = face.nVertices;
                for (int vi = 1; vi < nVertices; ++vi) {
                    int second = face[vi];
                    System.Tuple<int, int> key = first < second ? new System.Tuple<int, int>(first, second) : new System.Tuple<int, int>(second, first);
                    if (map.ContainsKey (key))
                        map[key] = false;
                    else
                        map[key] = true;
                    first = second;
                }
                // This closes the face loop, from the last vertex back to the first.
                int last = face [ 0 ];
                System.Tuple<int, int> lastKey = first < last ? new System.Tuple<int, int>(first, last) : new System.Tuple<int, int>(last, first);
                if (map.ContainsKey(lastKey))
                    map[lastKey] = false;
                else
                    map[lastKey] = true;
            }
            // The result is evaluated lazily over the dictionary. Edge direction is always lower
            // index to higher, whatever the face winding.
            return map.Where((item) => item.Value).Select((item) => new Edge3(item.Key.Item1, item.Key.Item2));
        }

        public void Append(IMesh mesh) {
            // Incoming face indices are shifted by the current vertex count, and that count is
            // taken before the vertices are appended. Example: with 10 existing vertices, face
            // (0,1,2) becomes (10,11,12).
            int n_points = Vertices.Count();
            foreach (Face3 mf in mesh.Faces)
                AddFace(mf.A + n_points, mf.B + n_points, mf.C + n_points, mf.D + n_points);
            _vertices.AddRange(mesh.Vertices);
            _normalsUpToDate = false;
            // Colours are appended only when the incoming mesh has them, which can leave colours
            // shorter than vertices. The meshes constructor pads that gap with the default colour.
            _vertexColors.AddRange(mesh.VertexColors);
        }
        /// <summary>
        /// _vertexNormals must already be sized to hold ind, and the normal written here is
        /// replaced the next time normals are computed.
        /// </summary>
        public void SetVertex(int ind, double x, double y, double z, double nx, double ny, double nz) {
            _vertices[ind] = new Point3(x, y, z);
            _vertexNormals[ind] = new Vector3(nx, ny, nz);
            _normalsUpToDate = false;
        }

        public BoundingBox3 GetBoundingBox(bool accurate) {
            // An empty mesh returns a box with min set to MaxValue and max set to MinValue.
            var thresholdsMin = new double[] { double.MaxValue, double.MaxValue, double.MaxValue };
            var thresholdsMax = new double[] { double.MinValue, double.MinValue, double.MinValue };
            foreach (var v in _vertices) {
                for (int i = 0; i < 3; ++i) {
                    thresholdsMin[i] = thresholdsMin[i] < v[i] ? thresholdsMin[i] : v[i];
                    thresholdsMax[i] = thresholdsMax[i] > v[i] ? thresholdsMax[i] : v[i];
                }
            }
            return new BoundingBox3(thresholdsMin[0], thresholdsMin[1], thresholdsMin[2], thresholdsMax[0], thresholdsMax[1], thresholdsMax[2]);
        }

        public void CombineIdenticalVertices(bool ignoreNormals, bool ignoreAdditional) {
            var bbox = GetBoundingBox(true);
            var eps = 1.0 / (bbox.Diagonal.Length * CombineIdenticalVerticesRelTol);
            if (ignoreNormals && ignoreAdditional) {

                var vertexFromUnique = new System.Collections.Generic.Dictionary<Point3, int>(_vertices.Count);
                var vertexOrigToClean = new System.Collections.Generic.List<int>(_vertices.Count);
                var cleanVertexCount = 0;
                var hasColors = _vertexColors.Count == _vertices.Count;
                // Surviving vertices are compacted in place at the front of the list. Each
                // original index records its new position, so faces can be remapped after the tail
                // is cut off.
                for (int iVertex = 0; iVertex < _vertices.Count; iVertex++) {
                    var vorig = _vertices[iVertex];
                    var vrounded = new Point3(Math.Round(vorig.X * eps), Math.Round(vorig.Y * eps), Math.Round(vorig.Z * eps));
                    int uniqueIndex;
                    if (!vertexFromUnique.TryGetValue(vrounded, out uniqueIndex)) {
                        // Writing at cleanVertexCount never overtakes iVertex, so no vertex that
                        // is still unread gets overwritten.
                        _vertices[cleanVertexCount] = vorig;
                        if (hasColors)
                            _vertexColors[cleanVertexCount] = _vertexColors[iVertex];
                        vertexOrigToClean.Add(cleanVertexCount);
                        vertexFromUnique[vrounded] = cleanVertexCount;
                        cleanVertexCount++;
                    }
                    else {
                        vertexOrigToClean.Add(uniqueIndex);
                    }
                }
                // Vertex colours are compacted with the vertices when there is one per vertex.
                // Normals are recomputed on the next read.
                _vertices.RemoveRange(cleanVertexCount, _vertices.Count - cleanVertexCount);
                if (hasColors)
                    _vertexColors.RemoveRange(cleanVertexCount, _vertexColors.Count - cleanVertexCount);
                _normalsUpToDate = false;
                for (var iface = 0; iface < _faces.Count; iface++) {
                    // Triangles must keep three indices, because a triangle's D index is not a
                    // vertex reference that can be looked up in the map.
                    if (_faces[iface].IsTriangle) {
                        _faces[iface] = new Face3(vertexOrigToClean[_faces[iface].A], vertexOrigToClean[_faces[iface].B], vertexOrigToClean[_faces[iface].C]);
                    }
                    else {
                        _faces[iface] = new Face3(vertexOrigToClean[_faces[iface].A], vertexOrigToClean[_faces[iface].B], vertexOrigToClean[_faces[iface].C], vertexOrigToClean[_faces[iface].D]);
                    }
                }
            }
            else {
                throw new NotImplementedException("Mesh3.Vertices.CombineIdentical");
            }
        }
        public bool WritePLY(string filename) {
            //en.wikipedia.org/wiki/PLY(file_format)
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filename, false);
            sw.WriteLine("ply");
            sw.WriteLine("format ascii 1.0");
            sw.WriteLine("element vertex " + _vertices.Count.ToString());
            sw.WriteLine("property float x");
            sw.WriteLine("property float y");
            sw.WriteLine("property float z");
            sw.WriteLine("element face " + _faces.Count.ToString());
            sw.WriteLine("property list uchar int vertex_index");
            sw.WriteLine("end_header");

            //vertex list
            foreach (Point3 v in _vertices) {
                sw.WriteLine(v.X.ToStringInv() + " " + v.Y.ToStringInv() + " " + v.Z.ToStringInv());
            }

            //face list
            foreach (Face3 idx in _faces) {
                // Only A, B and C are written, so quads lose their fourth vertex. Triangulate
                // first to export quads.
                sw.WriteLine("3 " + idx.A.ToString() + " " + idx.B.ToString() + " " + idx.C.ToString());
            }

            sw.Close();
            return true;
        }

        public bool WriteOBJ (string filename) {
            //filename: should be *.obj

            //en.wikipedia.org/wiki/Wavefront .obj_file (not full spec, but these are the most common)
            System.IO.StreamWriter sw = new System.IO.StreamWriter (filename, false);

            foreach (Point3 v in _vertices) {
                sw.WriteLine("v " + v.X.ToStringInv() + " " + v.Y.ToStringInv() + " " + v.Z.ToStringInv());
            }
            foreach (Face3 f in _faces) {
                // OBJ indices are 1-based, which is why 1 is added to each.
                sw.WriteLine("f " + (f.A + 1).ToString() + " " + (f.B + 1).ToString() + " " + (f.C + 1).ToString()); // +1 required for .obj spec - indices are stored/used starting at zero otherwise
            }
            sw.Close();
            return true;
        }

        #endregion member methods
        #region WS additions

        IMesh IReadonlyMesh.Copy()
        {
            return new Mesh3(this);
        }

        /// <summary>
        /// Normals and the zero-area flag are not serialized. After deserialization they are
        /// recomputed on demand.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            info.AddValue("Guid", _guid);
            info.AddValue("VertexComponents", Point3.PointsToArray(_vertices));
            info.AddValue("VertexColors", Quadaria.Utilities.SerializationUtils.ColorsToArray(_vertexColors));
            info.AddValue("FaceNodeInds", Face3.FacesToArray(_faces));
            info.AddValue("UnderlyingBrep", _underlyingBrep);
        }

        private Mesh3(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            _guid = (Guid)info.GetValue("Guid", typeof(Guid));
            _vertices = Point3.PointsFromArray((double[])info.GetValue("VertexComponents", typeof(double[])));
            _vertexColors = Utilities.SerializationUtils.ColorsFromArray((int[])info.GetValue("VertexColors", typeof(int[])));
            _faces = Face3.FacesFromArray((int[])info.GetValue("FaceNodeInds", typeof(int[])));
            _underlyingBrep = (IBrep)info.GetValue("UnderlyingBrep", typeof(IBrep));
        }

        public IMesh Partial(IEnumerable<int> indexes) {
            // Faces are selected by index and still refer to the full vertex list, which is shared
            // as a copy.
            return new Mesh3(this) { _faces = indexes.Select(i => Faces[i]).ToList(), _normalsUpToDate = false };
        }
        public IMesh UpdatePosition(IEnumerable<Point3> positions) {
            // This clears UnderlyingBrep on this mesh before duplicating it, so neither the source
            // nor the result keeps the Brep.
            UnderlyingBrep = null;
            var res = (Mesh3)DuplicateMesh();
            res._normalsUpToDate = false;
            var numberUpdated = 0;
            // Positions overwrite vertices in order from index 0. Passing more positions than
            // there are vertices throws.
            foreach(var point in positions) {
                res._vertices[numberUpdated++] = point;
            }

            return res;
        }

        /// <summary>
        /// Calculates normals and returns false if zero area faces present
        /// </summary>
        /// <returns></returns>
        protected bool ForceComputeNormals()
        {
            // Normals are cached. Methods that change vertices or faces clear _normalsUpToDate,
            // so the next read recomputes them.
            if (_normalsUpToDate)
            {
                return _noZeroAreaFacesPresent;
            }

            // A new array is allocated so that the Add calls below start from zero vectors.
            _vertexNormals = new Vector3[_vertices.Count];

            var vertexFaces = new int[_vertices.Count];

            var faceAreas = this.faceAreas();
            for (var iface = 0; iface < _faces.Count; iface++)
            {
                Face3 f = this.Faces[iface];
                Vector3 area = faceAreas[iface];

                double length = area.Length;
                if (length == 0.0)
                {
                    // This flag is never reset to true, so once any zero-area face has been seen
                    // it stays false.
                    _noZeroAreaFacesPresent = false;
                }
                else
                {
                    area.DivideBy(length);
                }

                // Each vertex normal is the average of the unit normals of its adjacent faces,
                // with equal weight per face. Zero-area faces add a zero vector but still count
                // toward the divisor.
                for (int j = 0; j < f.nVertices; j++)
                {
                    vertexFaces[f[j]]++;
                    _vertexNormals[f[j]].Add(area);
                }
            }


            for (var i = 0; i < _vertices.Count; i++)
            {
                // Vertices used by no face keep a zero normal.
                if (vertexFaces[i] != 0)
                    _vertexNormals[i].DivideBy(vertexFaces[i]);
            }

            _normalsUpToDate = true;
            return _noZeroAreaFacesPresent;
        }

        private Vector3 doubleTriangleArea(int ind1, int ind2, int ind3) {
            Point3 va = Vertices[ind1];
            Point3 vb = Vertices[ind2];
            Point3 vc = Vertices[ind3];

            Vector3 a = vb - va; // Vertices[1] - Vertices[0]
            Vector3 b = vc - va; // Vertices[2] - Vertices[0]

            return Vector3.CrossProduct(a, b);
        }

        #endregion WS additions
    }
}
