using System.Collections.Generic;
using System.Linq;
using System;
using Rhino.Geometry;
using Quadaria.Utilities;

namespace Quadaria.Loads {
[Serializable()]
  /// <summary>
  /// An item of a unit load on the surface of a mesh. It stores
  /// the location and the load.
  /// </summary>
  public class MeshUnitLoadsItem {
  public Point3d position;
  public Vector3d load;

  public MeshUnitLoadsItem(Point3d _position, Vector3d _load) {
    this.position = _position;
    this.load = _load;
  }
}


[Serializable()]
/// <summary>
/// A container for storing and calculating a unit load that a applied
/// to the surfece of a mesh.
/// </summary>
public class MeshUnitLoad {

  private const double ANGULAR_TOLERANCE = 0.001;
  private Mesh _mesh;
  private double _area;
  private List<bool> _gen_type;
  private double _mean_edge_length;
  private LoadOrientation _ld_type;
  private Vector3d _unit_dist_load;
  private Vector3d _res_unit_load;
  private List<MeshUnitLoadsItem> _loads_items;
  private double _max_vertex_load;
   
  public Mesh mesh { get { return _mesh; } }
  public double area { get { return _area; } }
  public List<bool> gen_type { get { return _gen_type; } }
  public double mean_edge_length { get { return _mean_edge_length; } }
  public LoadOrientation ld_type { get { return _ld_type; } }
  public Vector3d res_unit_load { get { return _res_unit_load; } }
  public List<MeshUnitLoadsItem> loads_items { get { return _loads_items; } }
  public double max_vertex_load { get { return _max_vertex_load; } }

  //the gen_type parameter controls how load is generated
  public enum generate_loads { gen_point_load = 0, gen_line_load = 1 };

  public MeshUnitLoad(Mesh mesh, LoadOrientation ld_type
                        , Vector3d dist_load, List<bool> gen_type) {
    this._mesh = mesh;
    this._ld_type = ld_type;
    this._unit_dist_load = dist_load;
    // Only the direction is kept. The magnitude is dropped, which is why equality and hashing
    // ignore it.
    this._unit_dist_load.Unitize();
    this._gen_type = gen_type;
  }
  
  // ignores load magnitude
  public override int GetHashCode() {
    // Hashes the list reference of gen_type, not its contents.
    int hash = 269 ;
    hash = hash * 47 + this._mesh.GetHashCode();
    hash = hash * 47 + this._ld_type.GetHashCode();
    hash = hash * 47 + this._unit_dist_load.GetHashCode();
    hash = hash * 47 + this._gen_type.GetHashCode();
    return hash ;
  }

  // ignores load magnitude
  public override bool Equals(object obj) {
    if (obj == null)
      return false;
    MeshUnitLoad mul = obj as MeshUnitLoad ;
    if (mul == null)
      return false;
    // angular tolerance == plane tolerance default value;
    var params_are_parallel = this._unit_dist_load.IsParallelTo(mul._unit_dist_load
                                                                                                          , ANGULAR_TOLERANCE);
    return (
    (mul._mesh == this._mesh) &&
    (mul._ld_type == this._ld_type) &&
    (params_are_parallel == 1)
    );
  } //Equals

  /// Calculate vertex loads that corresponds to the unit surface load
  public void calculateMeshVertexLoads() {
 
    // mean edge length of the mesh
    _mean_edge_length = Utils.characteristicFaceSize(_mesh); 

    // Distribute loads to the point load objects
    _area = 0;
    _res_unit_load = new Vector3d();
    // One item per vertex, in vertex order, so face indices A to D address items directly.
    _loads_items = new List<MeshUnitLoadsItem>(mesh.Vertices.Count);
    foreach (var v in mesh.Vertices)
      _loads_items.Add(new MeshUnitLoadsItem(v, new Vector3d()));

    // Face normals are computed before the loop, which uses face data.
    _mesh.FaceNormals.ComputeFaceNormals();
    var faces = _mesh.Faces;
    for (int i = 0; i < faces.Count; ++i) {
      // calculate area of quadrilateral or triangular shell
      Vector3d face_normal;
      double area = Utils.faceArea(i, _mesh, out face_normal);
      
      Vector3d load_unit_i = new Vector3d();
      switch (_ld_type) {
      case LoadOrientation.local:
        var cs = Utils.localCoordinateSystem(face_normal, 0.0);
        // Rotates the direction into the face's local axes, then scales it by the face area.
        load_unit_i = (cs[0] * _unit_dist_load.X 
                              + cs[1] * _unit_dist_load.Y 
                              + cs[2] * _unit_dist_load.Z) * area;
        break;
      case LoadOrientation.global:
        load_unit_i = _unit_dist_load * area;
        break;
      // Scales the load by |cos| of the angle to the face normal, giving the load on the projected
      // area. For a unit load normal to a face of area 2, the result is 2. For a load lying in the
      // face plane, the result is 0.
      case LoadOrientation.proj:
        var len = _unit_dist_load.Length;
        if (len != 0)
          load_unit_i = _unit_dist_load * area 
                                    * Math.Abs(Vector3d.Multiply(_unit_dist_load, face_normal)) 
                                    / len; // Projection of the load vector to the mesh face normal vector
        else
          load_unit_i = new Vector3d(0, 0, 0);
        break;
      }

      // Accumulates over the faces, starting from the totals reset at the start of this method.
      _area += area;
      _res_unit_load += load_unit_i;

      var load_nd = load_unit_i;
      MeshFace fi = faces[i];
      // The face load is split equally between its corners, a quarter each for a quad and a third
      // each for a triangle. For example, 6 on a triangle gives 2 per vertex.
      if (fi.IsQuad)
        load_nd /= 4;
      else
        load_nd /= 3;

      _loads_items[fi.A].load += load_nd;
      _loads_items[fi.B].load += load_nd;
      _loads_items[fi.C].load += load_nd;
      if (fi.IsQuad)
        _loads_items[fi.D].load += load_nd;
    }

    // The largest resultant vertex load. It stays 0 for a mesh without vertices.
    _max_vertex_load = 0.0;
    for (int i = 0; i < _loads_items.Count; ++i)
      _max_vertex_load = Math.Max(_max_vertex_load, _loads_items[i].load.Length);
  } //calculateMeshVertexLoads


} //class MeshUnitLoad
} //namespace Quadaria.Loads
