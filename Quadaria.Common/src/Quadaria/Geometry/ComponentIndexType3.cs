/*
 * Kinds of geometry component an index can refer to, numbered in blocks by family. Brep parts take
 * 1 to 5 and mesh parts 11 to 15, followed by single codes for instance, polycurve, point cloud
 * and group parts. Extrusion parts take 61 to 66, SubD parts 71 to 73, and dimension points 100 to
 * 104.
 */
namespace Quadaria.Geometry {
  public enum ComponentIndexType3 {
    InvalidType = 0,
    BrepVertex = 1,
    BrepEdge = 2,
    BrepFace = 3,
    BrepTrim = 4,
    BrepLoop = 5,
    MeshVertex = 11,
    MeshTopologyVertex = 12,
    MeshTopologyEdge = 13,
    MeshFace = 14,
    MeshNgon = 15,
    InstanceDefinitionPart = 21,
    PolycurveSegment = 31,
    PointCloudPoint = 41,
    GroupMember = 51,
    ExtrusionBottomProfile = 61,
    ExtrusionTopProfile = 62,
    ExtrusionWallEdge = 63,
    ExtrusionWallSurface = 64,
    ExtrusionCapSurface = 65,
    ExtrusionPath = 66,
    SubdVertex = 71,
    SubdEdge = 72,
    SubdFace = 73,
    DimLinearPoint = 100,
    DimRadialPoint = 101,
    DimAngularPoint = 102,
    DimOrdinatePoint = 103,
    DimTextPoint = 104,
    /// <summary>
    /// NoType lies far above every other code, the largest of which is 104, while InvalidType is 0,
    /// the default.
    /// </summary>
    NoType = 268435455
  }
}
