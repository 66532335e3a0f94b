using feb;
using System;
using Rhino.Geometry;
using Quadaria.Utilities;
using Quadaria.Models;

namespace Quadaria.Utilities.Mappings
{
  /// <summary>
  /// The base mapping definition class
  /// </summary>
  public class Mapping: ICloneable
  {    
    /// <summary>
    /// Base mapping that maps nothing: no GeMapping and zero parameters until a subclass overrides
    /// these members.
    /// </summary>
    public Mapping()
    {

    }

    /// <summary>
    /// Return the mapping for the given model.
    /// </summary>
    public virtual GeMapping mapping(Model model)
    {
      return null;
    }

    public virtual int numberOfParameters()
    {
      return 0;
    }

    public virtual object Clone()
    {
      // A shallow copy, so reference fields are shared between the original and the clone.
      return this.MemberwiseClone();
    }

    /// <summary>
    /// Convenience method to show some info about the mapping instance
    /// while debugging.
    /// </summary>
    public virtual string toString()
    {
      return "Mapping";
    }

    /// <summary>
    /// Always valid, with a fixed 5x5x5 box from the origin.
    /// </summary>
    public bool IsValid { get { return true; } }

    public BoundingBox BoundingBox { get {
        return new BoundingBox(0, 0, 0, 5, 5, 5); } }
  }
}
