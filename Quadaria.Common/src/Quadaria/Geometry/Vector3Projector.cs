using System;
using System.Runtime.Serialization;

using Newtonsoft.Json;


namespace Quadaria.Geometry
{
  [Serializable]
  [DataContract]
  public class Vector3Projector
  {
    /// <summary>
    /// Not serialized, because the native projector cannot be stored; it is rebuilt after
    /// deserialization instead.
    /// </summary>
    [NonSerialized, JsonIgnore]
    protected feb.Vec3dProjector projector_;

    public Vector3Projector()
    { init(); }

    public feb.Vec3dProjector febProjector { get { return projector_; } }

    /// <summary>
    /// Recreates the native projector, which comes back null after deserialization.
    /// </summary>
    [OnDeserialized]
    internal void OnDeserializedMethod(StreamingContext context)
    { init(); }

    private void init()
    { projector_ = new feb.Vec3dProjector(); }
  }

  [Serializable]
  [DataContract]
  public class Vector3ProjectorOnPlane3 : Vector3Projector
  {
    [DataMember]
    private readonly Plane3 plane_;

    public Vector3ProjectorOnPlane3(Plane3 plane)
    {
      // The base constructor has already installed a plain projector; init below replaces it.
      plane_ = plane;
      init();
    }
    [OnDeserialized]
    private void OnDeserializedPlaneProjector(StreamingContext context)
    { init(); }
    private void init()
    {
      // With a null plane the plain projector from the base constructor stays in place.
      if (plane_ != null)
      {
        // Projects onto the plane given by its Z axis as normal.
        projector_ = new feb.Vec3DProjectorOnPlane(
          Utilities.ToFeb.ConvertToFebVec3d(plane_.ZAxis));
      }
    }
  }

  [Serializable]
  [DataContract]
  public class Vector3ProjectorOnVector3 : Vector3Projector
  {
    [DataMember]
    private Vector3 vec_;

    public Vector3ProjectorOnVector3(Vector3 vec)
    {
      vec_ = vec;
      init();
    }
    [OnDeserialized]
    private void OnDeserializedVectorProjector(StreamingContext context)
    { init(); }
    private void init()
    {
      projector_ = new feb.Vec3DProjectorOnVec3d(
        Utilities.ToFeb.ConvertToFebVec3d(vec_));
    }
  }

  /// <summary>
  /// This class is never used. It serves as a place to hold namespace 
  /// documentation for the Quadaria.Geomery component of the quadaria server 
  /// assembly.
  /// </summary>
  public class NamespaceGroupDoc
  {
  }

  /// <summary>
  /// This class is never used. It serves as a place to hold namespace 
  /// documentation for the Geometry namespace of the quadaria server assembly.
  /// </summary>
  public class NamespaceDoc
  {
  }
}
