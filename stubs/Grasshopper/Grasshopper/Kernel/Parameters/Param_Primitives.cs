// Stand-in of the visual-scripting host: the standard parameters (numbers, text, geometry, generic data).
using System;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel.Parameters
{
  public abstract class GH_StandardParam<T> : GH_PersistentParam<T> where T : class, IGH_Goo
  {
    readonly Guid guid;
    /// <summary>
    /// The component guids in this file are fixed by the stub and do not match the ids Grasshopper
    /// gives these parameters.
    /// </summary>
    protected GH_StandardParam(string name, string nickname, string description, string guid)
      : base(new GH_InstanceDescription(name, nickname, description, "Params", "Primitive")) { this.guid = new Guid(guid); }
    public override Guid ComponentGuid => guid;
  }

  public abstract class GH_StandardGeometryParam<T> : GH_PersistentGeometryParam<T> where T : class, IGH_GeometricGoo
  {
    readonly Guid guid;
    protected GH_StandardGeometryParam(string name, string nickname, string description, string guid)
      : base(new GH_InstanceDescription(name, nickname, description, "Params", "Geometry")) { this.guid = new Guid(guid); }
    public override Guid ComponentGuid => guid;
  }

  public class Param_Number : GH_StandardParam<GH_Number>
  {
    public Param_Number() : base("Number", "Num", "Contains a collection of floating point numbers", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a01") { }
  }
  public class Param_Integer : GH_StandardParam<GH_Integer>
  {
    public Param_Integer() : base("Integer", "Int", "Contains a collection of integer numbers", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a02") { }
  }
  public class Param_String : GH_StandardParam<GH_String>
  {
    public Param_String() : base("Text", "Txt", "Contains a collection of text fragments", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a03") { }
  }
  public class Param_Boolean : GH_StandardParam<GH_Boolean>
  {
    public Param_Boolean() : base("Boolean", "Bool", "Contains a collection of boolean values", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a04") { }
  }
  public class Param_Colour : GH_StandardParam<GH_Colour>
  {
    public Param_Colour() : base("Colour", "Col", "Contains a collection of colours", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a05") { }
  }
  public class Param_Interval : GH_StandardParam<GH_Interval>
  {
    public Param_Interval() : base("Domain", "Dom", "Contains a collection of numeric domains", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a06") { }
  }
  public class Param_GenericObject : GH_StandardParam<IGH_Goo>
  {
    public Param_GenericObject() : base("Generic Data", "Data", "Contains a collection of generic data", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a07") { }
    public override string TypeName => "Data";
  }
  public class Param_Point : GH_StandardGeometryParam<GH_Point>
  {
    public Param_Point() : base("Point", "Pt", "Contains a collection of three-dimensional points", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a08") { }
  }
  public class Param_Vector : GH_StandardGeometryParam<GH_Vector>
  {
    public Param_Vector() : base("Vector", "Vec", "Contains a collection of three-dimensional vectors", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a09") { }
  }
  public class Param_Line : GH_StandardGeometryParam<GH_Line>
  {
    public Param_Line() : base("Line", "Ln", "Contains a collection of line segments", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a0a") { }
  }
  public class Param_Plane : GH_StandardGeometryParam<GH_Plane>
  {
    public Param_Plane() : base("Plane", "Pln", "Contains a collection of three-dimensional planes", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a0b") { }
  }
  public class Param_Curve : GH_StandardGeometryParam<GH_Curve>
  {
    public Param_Curve() : base("Curve", "Crv", "Contains a collection of generic curves", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a0c") { }
  }
  public class Param_Mesh : GH_StandardGeometryParam<GH_Mesh>
  {
    public Param_Mesh() : base("Mesh", "M", "Contains a collection of polygon meshes", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a0d") { }
  }
  public class Param_Brep : GH_StandardGeometryParam<GH_Brep>
  {
    public Param_Brep() : base("Brep", "B", "Contains a collection of boundary representations", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a0e") { }
  }
  public class Param_Surface : GH_StandardGeometryParam<GH_Surface>
  {
    public Param_Surface() : base("Surface", "Srf", "Contains a collection of surfaces", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a0f") { }
  }
  public class Param_Box : GH_StandardGeometryParam<GH_Box>
  {
    public Param_Box() : base("Box", "Box", "Contains a collection of boxes", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a10") { }
  }
  public class Param_Circle : GH_StandardGeometryParam<GH_Circle>
  {
    public Param_Circle() : base("Circle", "C", "Contains a collection of circles", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a11") { }
  }
  public class Param_Geometry : GH_StandardGeometryParam<IGH_GeometricGoo>
  {
    public Param_Geometry() : base("Geometry", "Geo", "Contains a collection of generic geometry", "9c7e0a6c-7e1f-4c62-8bb5-0b5e1f3c8a12") { }
    public override string TypeName => "Geometry";
  }
}
