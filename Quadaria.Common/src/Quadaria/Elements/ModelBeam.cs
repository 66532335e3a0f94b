using Quadaria.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;


namespace Quadaria.Elements
{
  /// <summary>
  /// A beam element of the analyzed structural model.
  /// </summary>
  [Serializable]
  [DataContract]
  public class ModelBeam : ModelTruss, ISerializable
  {
    /// <summary>
    /// Generate a model beam element from its counterpart builder beam.
    /// </summary>
    public ModelBeam(
      int ind,
      BuilderBeam other,
      System.Collections.Generic.IReadOnlyList<int> node_inds,
      List<Node> vertices
      )
      : base(ind, other, node_inds, vertices)
    {
      // A null cross-section is rejected here; the message text does not check that the section is
      // a beam section.
      crosec = other.crosec;
      if (crosec == null)
      {
        throw new Exception(
          "can not construct Truss: type of cross section ("
          + crosec?.GetType()?.ToString()
          + ") does not match. It has to be a beam cross section. "
          );
      }
    }

    /// <summary>
    /// Serialization constructor; all state is restored by the base class.
    /// </summary>
    protected ModelBeam(SerializationInfo info, StreamingContext context) : base(info, context) { }
    protected ModelBeam() : base() { }

    public override void Accept(ModelElementVisitor visitor)
    {
      visitor.VisitBeam(this);
    }

    public override void Accept<T>(IModelElementVisitor<T> v, T arg)
    {
      v.VisitBeam(this, arg);
    }

    public override R Accept<R, T>(IModelElementVisitor<R, T> v, T arg)
    {
      return v.VisitBeam(this, arg);
    }

    /// <summary>
    /// Add beam to the &quot;Finite Element Model&quot; that represents it.
    /// </summary>
    /// <param name="fe_model">finite element model the beam is added to</param>
    /// <param name="lcActivation">load case activation providing the number of load cases</param>
    /// <param name="id_num">iteration number in the displacement solver</param>
    public override void addTo(
      feb.Model fe_model, 
      Quadaria.Loads.Combination.LoadCaseActivation lcActivation,
      int id_num)
    {
      // Only the first two node indices are used, so this is a two-node element.
      System.Collections.Generic.List<feb.Node> nds = new System.Collections.Generic.List<feb.Node>{
        fe_model.node(node_inds[0]),
        fe_model.node(node_inds[1])
      };
      // The element is built first and then registered; _fe_id holds the model-assigned
      // identifier.
      feb.Element fe_beam = finite_element(fe_model, nds, lcActivation.NumberOfLoadCases, id_num);
      _fe_id = fe_model.add(fe_beam);
    }

    /// <summary>
    /// Creates a copy of the ModelBeam 
    /// </summary>
    /// <returns>identical copy of the ModelBeam</returns>
    public override ModelElement Clone()
    {
      // A shallow copy shares its references, so the builder element is cloned separately to avoid
      // shared state.
      ModelElement elem = MemberwiseClone() as ModelElement;
      elem.cloneBuilderElement();
      return elem;
    }

    /// <summary>
    /// Create a beam for the finite element model.
    /// </summary>
    public override feb.Element finite_element(
      feb.Model fe_model,
      System.Collections.Generic.List<feb.Node> nodes,
      int numberOfLoadCases,
      int id_num)
    {
      // The same eccentricity is applied to both ends of the beam.
      feb.Eccentricity ecc = fe_model.eccentricity(ecce.fe_ind);
      feb.Beam3D fe_beam = new feb.Beam3D(
        fe_model, nodes[0], nodes[1], crosec.fe_ind(0), res_alpha, numberOfLoadCases, ecc, ecc,
        buckling_length(BuilderElementStraightLine.BucklingDir.bklY),
        buckling_length(BuilderElementStraightLine.BucklingDir.bklZ),
        buckling_length(BuilderElementStraightLine.BucklingDir.bklLT));
      fe_beam.nII_initial(builder_element.nII);
      fe_beam.id_num(id_num);
      // The native beam memory is handed over to the model rather than owned by this wrapper.
      fe_beam.swigCMemOwn = false;
      // An inactive beam is still added to the model but soft-killed.
      if (!IsActive)
        fe_beam.softkill(true);

      return fe_beam;
    }

    /// <summary>
    /// Creates a copy of the ModelBeam with reordered node indices
    /// </summary>
    public ModelBeam SetNodeInds(List<int> node_inds)
    {
      // The original beam is left unchanged; only the copy receives the new indices.
      ModelBeam copiedBeam = (ModelBeam)Clone();
      copiedBeam.node_inds_ = node_inds;
      return copiedBeam;
    }

    protected override double _invEIyy(double E)
    {
      // Casts to CroSec_Beam, so any other section type throws here; a zero E or Iyy gives
      // infinity.
      return 1.0 / (E * ((CrossSections.CroSec_Beam)crosec).Iyy);
    }
    protected override double _invEIzz(double E)
    {
      return 1.0 / (E * ((CrossSections.CroSec_Beam)crosec).Izz);
    }
  }
}
