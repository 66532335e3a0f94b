/*
 * Provides the abstract root for builder elements, passing the serialization constructor through
 * to CommonObject and listing the element types known for data-contract serialization.
 */
using System;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;
using Plane = System.Numerics.Plane;
using System.Runtime.Serialization;
using static Quadaria.Elements.BuilderElementStraightLine;

namespace Quadaria.Elements
{
  [Serializable]
  [KnownType(typeof(BuilderElementStraightLine))]
  [KnownType(typeof(BuilderBeam))]
  [KnownType(typeof(BuilderShell))]
  [KnownType(typeof(ModifierBeam))]
  [KnownType(typeof(BuilderElement))]
  [DataContract]
  public abstract class BuilderElementBase : CommonObject, ICloneable, ISerializable
  {
    protected BuilderElementBase()
    {
      
    }
    /// <summary>
    /// Adds no state of its own; all restoring is left to CommonObject and the subclasses.
    /// </summary>
    protected BuilderElementBase(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      
    }
  }
}
