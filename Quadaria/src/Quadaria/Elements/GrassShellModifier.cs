/*
 * Holds partial overrides for a shell element. A flag is raised when nII, modified_height or
 * is_active is set. modify clones a given GrassShell and copies only the flagged values onto the
 * clone, so properties that were never set on the modifier keep the element's values. ToString
 * lists only the overridden properties.
 */
using Grasshopper.Kernel;
using Quadaria.Nodes;
using System.Collections.Generic;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Runtime.CompilerServices;
using Quadaria.Models;
using System.Runtime.Serialization;

namespace Quadaria.Elements
{
  // modifier of a model element
  [Serializable]
  [DataContract]
  public class GrassShellModifier : GrassShell
  {
    /// <summary>
    /// Raised by the nII setter; modify checks it before copying nII.
    /// </summary>
    [DataMember]
    private bool mod_nII_;
    public override double nII
    {
      get
      {
        return base.nII;
      }
      set
      {
        base.nII = value;
        this.mod_nII_ = true;
      }
    }

    [DataMember]
    private bool mod_modified_height_;
    public override double modified_height
    {
      get
      {
        return base.modified_height;
      }
      set
      {
        base.modified_height = value;
        this.mod_modified_height_ = true;
      }
    }

    [DataMember]
    private bool mod_is_active_;
    public override bool is_active
    {
      get
      {
        return base.is_active;
      }
      set
      {
        base.is_active = value;
        this.mod_is_active_ = true;
      }
    }

    public GrassShellModifier() : base()
    {
    }

    public GrassShell modify(GrassShell elem)
    {
      // Cloning keeps the passed element unchanged, and the caller receives a new object.
      GrassShell elem2 = (GrassShell) elem.Clone();

      if (this.mod_nII_)
      {
        elem2.nII = this.nII;
      }
      if (this.mod_modified_height_)
      {
        elem2.modified_height = this.modified_height;
      }
      if (this.mod_is_active_)
      {
        elem2.is_active = this.is_active;
      }

      return elem2;
    }

    public override object Clone()
    {
      return this.MemberwiseClone();
    }

    // string representation
    public override string ToString()
    {
      UnitsConversionFactory convs = UnitsConversionFactories.Conv();
      UnitConversion cmcv = convs.cm(), mcv = convs.m(), kncv = convs.kN();

      string str = "ShellAgent applies to '" + this.id + "';";
      if (this.mod_modified_height_)
        str += " mod.height:" + cmcv.toUnit(this.modified_height) + cmcv.unitB + ";";
      // Prints "active" or "inactive" only when is_active was explicitly set.
      if (this.mod_is_active_)
        if (this.is_active)
          str += " active;";
        else
          str += " inactive;";
      if (this.mod_nII_)
        str += " nII:" + kncv.toUnit(this.nII) + kncv.unitB + ";";

      return str;
    }

    /// <summary>
    /// Intentionally draws nothing, because a modifier has no geometry of its own.
    /// </summary>
    public override void preview(IGH_PreviewArgs args, List<Node> vertices, bool selected)
    {
    }
  }
}
