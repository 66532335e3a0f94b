/*
 * Models spring stiffnesses at the two ends of a beam as 12 nullable entries, six degrees of
 * freedom at the start node followed by six at the end node, where null means the degree of
 * freedom stays rigid. The second addTo attaches the joint to the selected beams. The first addTo
 * runs while the finite element model is built: for each end with a given stiffness, it clones the
 * end node, links the clone to the original through a spring from springProps, and moves the beam
 * onto the clone.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Models;
using System.Runtime.Serialization;

namespace Quadaria.CrossSections {
  /// class for specifying stiffness properties at beam node
  [DataContract]
  [Serializable]
  public class CroSec_Joint : CroSec {
    /// degrees of freedom
    public const int dofs = 6;
    /// magnitude to which structure becomes rigid
    public const double stiffness_factor = 100000.0;
    /// stiffness of this joint
    [DataMember]
    public double?[] c;

    private static CroSec_Joint _default_crosec;

    /// <summary>
    /// Returns a fresh array, so writing into the result does not change this joint's c.
    /// </summary>
    public override double?[] props {
      get {
        double?[] res = new double?[this.c.Length];
        for (int i = 0; i < this.c.Length; i++) { res[i] = this.c[i]; }
        return res;
      }
      // A null entry in value keeps the current stiffness, so only the given entries are replaced;
      // value must have at least c.Length entries.
      set {
        for (int i = 0; i < this.c.Length; i++) { this.c[i] = value[i] ?? this.c[i]; }
      }
    }

    /// default joint, created on first use
    public static CroSec_Joint defaultCroSec {
      get {
        // Created lazily and shared; all 12 entries are null, so every degree of freedom of both
        // ends is rigid.
        if (_default_crosec == null) {
          double?[] _c = {null, null, null, null, null, null,
                           null, null, null, null, null, null};
          _default_crosec = new CroSec_Joint(_c);
        }
        return _default_crosec;
      }
    }

    // ===INSTANCE MEMBERS===
    
    /// default constructor
    public CroSec_Joint()
      : base("Joint", "Joint", "") {

      double?[] _c = {null, null, null, null, null, null,
                       null, null, null, null, null, null};
      this.c = _c;
    }

    /// constructor providing spring stiffnesses
    public CroSec_Joint(double?[] _c)
      : base("Joint", "Joint", "") {

      double?[] tmp = {null, null, null, null, null, null,
                           null, null, null, null, null, null};
      // c refers to the caller's array rather than a copy, so later changes to _c show up in this
      // joint.
      this.c = tmp; this.c = _c;
    }


    /// constructor providing stiffnesses, cross section name and family
    public CroSec_Joint(string _family
                                  , string _name
                                  , double?[] _c)

      : base(_family, _name, "") {

      double?[] tmp = {null, null, null, null, null, null,
                           null, null, null, null, null, null};
      this.c = tmp;  this.c = _c;
    }

    public override void accept(CroSecVisitor visitor) {
        visitor.VisitCroSecJoint(this);
    }

    /// <summary>
    /// Reads the six entries of one end: node_ind 0 gives c[0..5] and node_ind 1 gives c[6..11];
    /// true marks a given spring stiffness, false a rigid degree of freedom.
    /// </summary>
    public List<bool> condition(int node_ind) {
      var res = new List<bool>();
      int c_ind = node_ind * dofs;
      for (int i = 0; i < dofs; i++) {
        res.Add(this.c[c_ind++] == null ? false : true);
      } //for i
      return res;
    } //condition


    /// <summary>
    /// Same slice of c as condition, but returns the raw stiffnesses with nulls kept.
    /// </summary>
    public List<double?> c_condition(int node_ind) {
      var res = new List<double?>();
      int c_ind = node_ind * dofs;
      for (int i = 0; i < dofs; i++) {
        res.Add(this.c[c_ind++]);
      } //for i
      return res;
    } //c_condition



    /// string representation of object
    public override string ToString() 
    {
      string s = "";

      string[] joint_name = {" Ctx_s:", " Cty_s:", " Ctz_s:", " Crx_s:", " Cry_s:", " Crz_s:",
                                                    " Ctx_e:", " Cty_e:", " Ctz_e:", " Crx_e:", " Cry_e:", " Crz_e:"};

      Quadaria.Utilities.UnitsConversionFactory local_conv = UnitsConversionFactories.Conv();
      Quadaria.Utilities.UnitConversion frc_conv = local_conv.kN_m();
      Quadaria.Utilities.UnitConversion tor_conv = local_conv.kNm_rad();
      string[] joint_unit = {frc_conv.unitB, frc_conv.unitB, frc_conv.unitB, tor_conv.unitB, tor_conv.unitB, tor_conv.unitB,
                                                    frc_conv.unitB, frc_conv.unitB, frc_conv.unitB, tor_conv.unitB, tor_conv.unitB, tor_conv.unitB};
      // Converting 1.0 from base units yields a scale factor; each stored stiffness is multiplied
      // by it so it prints in display units.
      double frc_factor = frc_conv.toUnit(1.0);
      double tor_factor = tor_conv.toUnit(1.0);
      double[] joint_factor = {frc_factor, frc_factor, frc_factor, tor_factor, tor_factor, tor_factor,
                                                    frc_factor, frc_factor, frc_factor, tor_factor, tor_factor, tor_factor};

      s = " Joints:";
      for (int i = 0; i < 12; i++) {
        s += joint_name[i];
        if (this.c[i] == null) {
          s += "fixed";
        } else {
          s += string.Format("{0:0.##}", this.c[i] * joint_factor[i]) + joint_unit[i];
        }

      }

      return ToString(s);
    }

    /// <summary>
    /// Zero instead of null turns every degree of freedom into a spring with no stiffness, so both
    /// ends become free rather than rigid.
    /// </summary>
    public override void setDefaults() 
    { for (int i = 0; i < 12; i++) this.c[i] = 0.0; }
    public override List<feb.ElementCroSec> FECroSecs(int family_id)
    { return new List<feb.ElementCroSec>(); }
    public override string shape() { return "J"; }
    //ignored features => zero
    public override double getThickness() { return 0.0; }
    public override void modifyThickness(double value) { }
    public override double getHeight() { return 0.0; }
    public override void modifyHeight(double v) { }
    public override void calculateProperties() {  }
    /// <summary>
    /// Fixed placeholders; addTo takes its stiffnesses from the beam's own cross section, not from
    /// the joint.
    /// </summary>
    public override void stiffness(double L, double E
                                                            , out double axial_stiffness
                                                            , out double bending_stiffness) {
      axial_stiffness = 1.0;
      bending_stiffness = 1.0;
    }


    protected feb.Spring3DProperties springProps(int node_ind
                                                                           , double axial_stiffness
                                                                           , double bending_stiffness) {
      var spr_props = new double[6];
      int c_ind = 6 * node_ind;
      // Despite its name, this flag becomes true as soon as any entry of the end is non-null; if
      // all six are null the end gets no spring and the method returns null.
      bool mask_all_zero = false;
      for(int i = 0; i < 6; i++) {
        if (this.c[c_ind] == null) {
          // Entries 0 to 2 are translations and take the axial value; entries 3 to 5 are rotations
          // and take the bending value.
          if (i < dofs / 2.0)
            spr_props[i] = axial_stiffness;
          else
            spr_props[i] = bending_stiffness;
        } else {
          mask_all_zero = true;
          spr_props[i] = this.c[c_ind] ?? 0.0;
        }
        c_ind++;
      } //for i

      if (mask_all_zero) {
        return new feb.Spring3DProperties(spr_props[0], spr_props[1], spr_props[2]
                                                              , spr_props[3], spr_props[4], spr_props[5]) {
          swigCMemOwn = false
        };
      } else {
        return null;
      }


    } //springProps


    /// <summary>
    /// Needs at least two FE nodes at distinct positions, since len_elem divides the axis vector;
    /// for example, nodes (0,0,0) and (2,0,0) give len_elem 2 and ax (1,0,0).
    /// </summary>
    public void addTo(ModelBeam beam
                              , feb.Model fe_model
                              , List<feb.Node> fem_nodes) {

      // calculate axial and bending stiffnesses of the frame-element
      var len_elem = fem_nodes[0].distance(fem_nodes[1]);
      double axial_stiffness, bending_stiffness;
      beam.crossection.stiffness( len_elem, beam.material.E
                                                  , out axial_stiffness, out bending_stiffness);
      // element axis
      Vector3d ax = new Vector3d((fem_nodes[1].x() - fem_nodes[0].x())
                                                  , (fem_nodes[1].y() - fem_nodes[0].y())
                                                  , (fem_nodes[1].z() - fem_nodes[0].z()))/len_elem;

      for (int i = 0; i < 2; i++) {

        // Rigid entries are modelled as springs that are stiffness_factor (100000) times stiffer
        // than the beam itself.
        var prop = springProps(i
                                            , axial_stiffness*CroSec_Joint.stiffness_factor
                                            , bending_stiffness*CroSec_Joint.stiffness_factor);
        if (prop != null) {
          fe_model.add(prop);
          // insert a copy of the frame-element end node
          feb.Node new_node = (feb.Node)fem_nodes[i].clone();
          fe_model.add(new_node);
          // join the copied node with the old one by the means of a spring
          var fe_spring = new feb.Spring3D(new_node, fem_nodes[i]
                                                          , null, prop
                                                          , ax.X, ax.Y, ax.Z
                                                          , beam.res_alpha);
          // The native spring is kept alive by fe_model, so the C# wrapper must not free it when
          // it is collected.
          fe_spring.swigCMemOwn = false;
          fe_model.add(fe_spring);
          // Assign the copied FEM node to the frame-element.
          // All the loads are applied on the frame-element.
          fem_nodes[i] = new_node;

        }
      } //for i

    } //addTo


    /// <summary>
    /// Beams selected by element id whose bending_stiff flag is false, and elements that are not
    /// beams, are skipped; a later joint assigned to the same beam replaces an earlier one.
    /// </summary>
    public void addTo(List<ModelElement> elems
                              , ItemSelector elem_id2ind) {
      foreach (var eid in this.elemIds) {
        List<int> eids = elem_id2ind.select(eid);
        foreach (var eind in eids) {
          var beam = elems[eind] as ModelBeam;
          if (beam != null && beam.bending_stiff) {
            beam.joint = this;            
          }
        }

      }

    } //addTo

  } //class CroSec_Joint
} //namespace Quadaria.CrossSections
