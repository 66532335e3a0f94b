using feb;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Rhino.Geometry;
using Quadaria.Utilities;
using Quadaria.Models;

namespace Quadaria.Utilities.Mappings
{
  /// <summary>
  /// The SimpleStitch maps a one-dimensional beamset into
  /// a 3-dimensional domain by stitching together a number
  /// of finite elements (StraightLine) into a macroelement.
  /// The number of stitches is an input parameter.
  /// </summary>
  [Serializable]
  [DataContractAttribute]
  public class SimpleStitch: Mapping
  {
    [DataMemberAttribute]
    protected int _n_stitches;

    [DataMemberAttribute]
    protected List<ElemSet> _beam_sets;
    
    [DataMemberAttribute]
    protected string _prototype_id;
    
    public SimpleStitch() {}
    
    public SimpleStitch(
      int n_stitches, List<ElemSet> beam_sets, string prototype_id)
    {
      _n_stitches = n_stitches;
      _beam_sets = beam_sets;
      _prototype_id = prototype_id;
    }

    /// <summary>
    /// Adds one edge per beam set, in list order, as that set's finite-element beams in the given
    /// model.
    /// </summary>
    protected void addEdgesToStitch(
            Model model, Stitch stitch)
    {
      foreach (ElemSet i_ins in _beam_sets)
      {
        stitch.addEdge(i_ins.fem_beam_set(model));
      }
    }

    public override GeMapping mapping(Model model)
    {
      // create a macro-element made of one beam
      Quadaria.Elements.ModelElementStraightLine station
              = model.createFemBeam(_prototype_id);
      // Both nodes are node 0 of the model's finite-element model; the last argument is derived
      // from the prototype's id number, e.g. id number 3 gives -4, so it is always negative for
      // non-negative id numbers.
      feb.ElementStraightLine elem = (feb.ElementStraightLine)(object)station.finite_element(
              model.febmodel, new List<Node>() {
                        model.febmodel.node(0), model.febmodel.node(0) },
              model.numLC, -model.id_num(_prototype_id) - 1);

      // Virtual, so subclasses choose the stitch type while the edge setup stays shared.
      feb.Stitch stitch = this.getStitch(elem);

      addEdgesToStitch(model, stitch);

      return stitch;
    }

    protected virtual feb.Stitch getStitch(feb.ElementStraightLine elem)
    {
      // With swigCMemOwn false the managed wrapper will not free the native stitch when it is
      // collected.
      return new feb.Stitch((uint)_n_stitches, elem) { swigCMemOwn = false };
    }

    public override int numberOfParameters()
    {
      // Number of parameters is stitches times beam sets, e.g. 4 stitches over 3 sets gives 12.
      return _n_stitches * _beam_sets.Count;
    }

    public override object Clone()
    {
      // Shallow copy: the clone shares the same beam-set list.
      return this.MemberwiseClone();
    }

    /// <summary>
    /// Convenience method to show some info about the beamset instance
    /// while debugging.
    /// </summary>
    public override string toString()
    {
      string desc = "SimpleStitch: " + _n_stitches + "x; sets:";
      // Every id except the last is followed by a comma; an empty beam-set list throws at the
      // last-element access below.
      for (int k = 0; k < _beam_sets.Count - 1; ++k)
      {
        desc = desc + _beam_sets[k].id + ",";
      }
      desc = desc + _beam_sets[_beam_sets.Count - 1].id + " ";
      return desc;
    }
  }

  /// <summary>
  /// The StackedStitch maps a one-dimensional beamset into
  /// a 3-dimensional domain by stitching together a number
  /// of finite elements (StraightLine) into a macroelement.
  /// The number of stitches is an input parameter.
  /// This mapping variant is suited for stacked beam elements.
  /// </summary>
  [Serializable]
  [DataContractAttribute]
  public class StackedStitch : SimpleStitch
  {
    public StackedStitch() {}

    public StackedStitch(
      int n_stitches, List<ElemSet> beam_sets, string prototype_id)
       : base(n_stitches, beam_sets, prototype_id) { }

    /// <summary>
    /// Only the native stitch type differs from SimpleStitch; edges are added the same way.
    /// </summary>
    protected override feb.Stitch getStitch(feb.ElementStraightLine elem)
    {
      return new feb.StackedStitch(
        (uint)_n_stitches, elem) { swigCMemOwn = false };
    }

    public override object Clone()
    {
      // The new instance still receives the same beam-set list reference, not a copy.
      return new StackedStitch(_n_stitches, _beam_sets, _prototype_id);
    }

    /// <summary>
    /// Convenience method to show some info about the beamset instance
    /// while debugging.
    /// </summary>
    public override string toString()
    {
      string desc = "StackedStitch: " + _n_stitches + "x; sets:";
      for (int k = 0; k < _beam_sets.Count - 1; ++k)
      {
        desc = desc + _beam_sets[k].id + ",";
      }
      desc = desc + _beam_sets[_beam_sets.Count - 1].id + " ";
      return desc;
    }
  }
}
