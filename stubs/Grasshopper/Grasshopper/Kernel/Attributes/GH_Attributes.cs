// Stand-in of the visual-scripting host: canvas attributes (layout and looks); they keep only what the code reads back.
using System;
using System.Drawing;
using GH_IO.Serialization;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;

namespace Grasshopper.Kernel
{
  public enum GH_ObjectResponse { Ignore, Handled, Capture, Release }
  public enum GH_CanvasChannel { First, Groups, Wires, Objects, Overlay, Last }

  public interface IGH_Attributes : GH_IO.GH_ISerializable
  {
    IGH_DocumentObject DocObject { get; }
    IGH_Attributes Parent { get; set; }
    IGH_Attributes GetTopLevel { get; }
    bool IsTopLevel { get; }
    PointF Pivot { get; set; }
    RectangleF Bounds { get; set; }
    bool Selected { get; set; }
    bool HasInputGrip { get; }
    bool HasOutputGrip { get; }
    PointF InputGrip { get; }
    PointF OutputGrip { get; }
    Guid InstanceGuid { get; }
    string PathName { get; }
    void ExpireLayout();
    void PerformLayout();
  }
}

namespace Grasshopper.Kernel.Attributes
{
  public abstract class GH_Attributes<T> : IGH_Attributes where T : IGH_DocumentObject
  {
    protected GH_Attributes(T owner) { Owner = owner; }
    public T Owner { get; }
    public IGH_DocumentObject DocObject => Owner;
    IGH_Attributes parent;
    /// <summary>The object whose attributes are the parent, read when first asked for (after construction).</summary>
    internal IGH_DocumentObject parentObject;
    public IGH_Attributes Parent { get => parent ?? parentObject?.Attributes; set => parent = value; }
    public IGH_Attributes GetTopLevel => Parent?.GetTopLevel ?? this;
    public bool IsTopLevel => Parent == null;
    public PointF Pivot { get; set; }
    public RectangleF Bounds { get; set; }
    public bool Selected { get; set; }
    public virtual bool HasInputGrip => true;
    public virtual bool HasOutputGrip => true;
    public virtual PointF InputGrip => new PointF(Bounds.Left, Bounds.Top + Bounds.Height / 2);
    public virtual PointF OutputGrip => new PointF(Bounds.Right, Bounds.Top + Bounds.Height / 2);
    public Guid InstanceGuid => Owner.InstanceGuid;
    public string PathName => Owner.Name;
    public virtual void ExpireLayout() { }
    public virtual void PerformLayout() => Layout();
    protected virtual void Layout() { }
    protected virtual void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel) { }
    public virtual GH_ObjectResponse RespondToMouseDown(GH_Canvas sender, GH_CanvasMouseEvent e) => GH_ObjectResponse.Ignore;
    public virtual GH_ObjectResponse RespondToMouseUp(GH_Canvas sender, GH_CanvasMouseEvent e) => GH_ObjectResponse.Ignore;
    public virtual GH_ObjectResponse RespondToMouseMove(GH_Canvas sender, GH_CanvasMouseEvent e) => GH_ObjectResponse.Ignore;
    public virtual GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e) => GH_ObjectResponse.Ignore;
    public virtual bool Write(GH_IWriter writer) { writer.SetDouble("PivotX", Pivot.X); writer.SetDouble("PivotY", Pivot.Y); return true; }
    public virtual bool Read(GH_IReader reader)
    {
      double x = 0, y = 0;
      if (reader.TryGetDouble("PivotX", ref x) && reader.TryGetDouble("PivotY", ref y)) Pivot = new PointF((float)x, (float)y);
      return true;
    }
  }

  public class GH_ComponentAttributes : GH_Attributes<IGH_Component>
  {
    public GH_ComponentAttributes(IGH_Component owner) : base(owner) { }
    /// <summary>
    /// In this stub the box is always 100 wide, plus 20 for each row of the side with more
    /// parameters, so 3 inputs and 1 output give 100 by 60. The host sizes the box from the
    /// parameter and component names.
    /// </summary>
    public static RectangleF LayoutComponentBox(IGH_Component owner) => new RectangleF(0, 0, 100, 20 * Math.Max(1, Math.Max(owner.Params.Input.Count, owner.Params.Output.Count)));
    /// <summary>
    /// In this stub only the box is set and the parameter attributes are not placed; the host's
    /// layout also positions each input and output parameter beside the box.
    /// </summary>
    protected override void Layout() { Bounds = LayoutComponentBox(Owner); }
  }

  public class GH_FloatingParamAttributes : GH_Attributes<IGH_Param>
  {
    public GH_FloatingParamAttributes(IGH_Param owner) : base(owner) { }
  }

  public class GH_LinkedParamAttributes : GH_Attributes<IGH_Param>
  {
    public GH_LinkedParamAttributes(IGH_Param owner, IGH_Attributes parent) : base(owner) { Parent = parent; }
    internal GH_LinkedParamAttributes(IGH_Param owner, IGH_DocumentObject parentObject) : base(owner) { this.parentObject = parentObject; }
  }
}
