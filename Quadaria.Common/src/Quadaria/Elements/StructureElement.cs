using System;
using System.Collections.Generic;

namespace Quadaria.Elements
{
  /// <summary>
  /// an ABC for Quadaria Elements
  /// </summary>
  public abstract class StructureElement : IEquatable<StructureElement>  // the base class must be unique!
  {
    public abstract IEnumerable<ModelElement> SubElems { get; }
    public int idx => this.idx_;
    protected int idx_;

    #region IEquatable
    public bool Equals(StructureElement other)
    {
      // Equality holds only when other is of the same concrete type and has the same index.
      return other != null && other.GetType() == this.GetType() && 
        this.idx_ == other.idx_;
    }
    public override bool Equals(object obj)
    {
      // A reference check comes first, so Equals(object) still returns true for the same instance.
      if (ReferenceEquals(this, obj)) return true;
      return Equals(obj as StructureElement);
    }

    public override int GetHashCode()
    {
      return idx_.GetHashCode();
    }
    #endregion
  }
}
