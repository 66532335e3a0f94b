using Quadaria.CrossSections;

namespace Quadaria.Elements
{
  // instances of this class may perform operations on model elements without
  // the model elements knowing it happens.
  // meant to be derivated by classes implementing specific operations. an instance
  // of such specific class is given to the method 'acceptVisitor(...)' of a model element
  // which then calls one of the virtual 'VisitXXX' methods. among other this allows 
  // operations on specific type elements

  public class ModelElementVisitor
  {
    public virtual void VisitBeam(ModelBeam beam) { }
    public virtual void VisitTruss(ModelTruss truss) { }
    public virtual void VisitSpring(ModelSpring spring) { }
    public virtual void VisitShell(ModelShell shell) { }
  } // class ModelElementVisitor
} // namespace
