using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.Utilities;
using Quadaria.Models;

namespace Quadaria.Materials
{
  /// <summary>
  /// A FemMaterial specifies all (structural) properties of an element.
  /// </summary>
  [Serializable]
  [DataContract]
  public abstract class FemMaterial
      : CommonObject, ICloneable, ISerializable, IEquatable<FemMaterial>
  {
    #region default_-values

    /// <summary>
    /// default family for default parameters
    /// </summary>
    public const string default_family = "Steel";

    /// <summary>
    /// default material grade for default parameters
    /// </summary>
    public const string default_name = "S235";

    /// <summary>
    /// default material's Young's modulus of elasticity in kN/cm²
    /// </summary>
    public const double default_E = 21000.0;

    /// <summary>
    /// default material's shear modulus of elasticity in kN/cm² considering shear forces in the local cross-sectional ('1'||'2')-plane
    /// </summary>
    public const double default_G = 8076.0;

    /// <summary>
    /// Poisson-ratio in local cross-sectional ('1'||'2')-plane for isotropic shear modulus estimation.
    /// </summary>
    public const double default_nue12 = -1.0;

    /// <summary>
    /// default material's specific weight in kN/m³
    /// </summary>
    public const double default_gamma = 78.5;

    /// <summary>
    /// default material's tensile strength in kN/cm²
    /// </summary>
    public const double default_ft = 23.5;

    /// <summary>
    /// default material's compressive strength in kN/cm²
    /// </summary>
    public const double default_fc = -23.5;

    /// <summary>
    /// default material's coefficient of thermal expansion in 1/°C.
    /// </summary>
    public const double default_alphaT = 1.2E-05;

    /// <summary>
    /// default value of t12.
    /// </summary>
    public const double default_t12 = 13.6;

    /// <summary>
    /// default value of f12.
    /// </summary>
    public const double default_f12 = 0.0;

    /// <summary>
    /// default flow hypotheses for plasticity estimation based on principal stresses
    /// </summary>
    public const string default_flowHypo = "MISES";
    #endregion

    #region related inner structs

    /// <summary>
    /// the flow hypotheses defining the plasticity hypotheses are applied to the principal stresses of an element.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum FlowHypothesis
    {
      /// <summary>
      /// max distorsion energy per volume unit
      /// </summary>
      [EnumMember]
      mises = 0,

      /// <summary>
      /// max shear stress
      /// </summary>
      [EnumMember]
      tresca = 1,

      /// <summary>
      /// tensile most positive/ compression-most negative principal stress
      /// </summary>
      [EnumMember]
      rankine = 2,

      /// <summary>
      /// Tsai-Wu criterion
      /// </summary>
      [EnumMember]
      tsaiwu = 3
    }

    /// <summary>
    /// In a material definition table the list-entries
    /// are assigned to specific values with the following indices.
    /// </summary>
    protected enum TableEntries
    {
      /// <summary>
      /// material family
      /// </summary>
      [EnumMember]
      family = 1,
      /// <summary>
      /// material grade
      /// </summary>
      [EnumMember]
      name,
      /// <summary>
      /// country
      /// </summary>
      [EnumMember]
      country,
      /// <summary>
      /// building code
      /// </summary>
      [EnumMember]
      buildingCode,
      /// <summary>
      /// a FemMaterial's optional color value
      /// </summary>
      [EnumMember]
      colour,
      /// <summary>
      /// a value indicating the kind of material
      /// </summary>
      [EnumMember]
      type,
      /// <summary>
      /// the value defining the flow hypothesis applied to the principal stresses of the element with the material
      /// </summary>
      [EnumMember]
      flowHypothesis,
      /// <summary>
      /// some materials require more parameters in addition
      /// </summary>
      [EnumMember]
      lastEntry
    }
    #endregion  

    #region member variables

    /// <summary>
    /// material grade like 'CA550'
    /// </summary>
    [DataMember]
    protected string name_;
    /// <summary>
    /// family of materials like 'Steel' or 'Wood'
    /// </summary>
    [DataMember]
    protected string family_;

    /// <summary>
    /// a colour assigned to the material used for display purposes in 3D models
    /// </summary>
    [DataMember]
    protected Color? color_;

    /// <summary>
    /// flow hypo assigned to the material deciding over yielding of an element with the given material
    /// </summary>
    [DataMember]
    protected FlowHypothesis flowHypo_;

    /// <summary>
    /// the stress-strain ranges of the material
    /// </summary>
    [DataMember]
    protected SigEpsMatRange SigEpsRange_;

    /// <summary>
    /// indicates whether the material was defined by the user.
    /// </summary>
    [DataMember]
    protected bool user_defined_ = true;

    /// <summary>
    /// the country whose building code applies to the material
    /// </summary>
    [DataMember]
    protected string country_ = string.Empty;

    /// <summary>
    /// the ids of elements the material is assigned to
    /// </summary>
    [DataMember]
    protected
    List<string> _elem_ids = new List<string>();

    /// <summary>
    /// unique identifier of the material
    /// </summary>
    [DataMember]
    protected Guid id_ = Guid.NewGuid();

    /// <summary>
    /// A FemMaterial specifies the properties of the elements it is assigned to
    /// </summary>
    #endregion
    protected FemMaterial()
    {
      // nothing is to be done here
    }

    /// <summary>
    /// building code of the material
    /// </summary>
    public virtual string buildingCode
    {
      // Returns an empty string unless a subclass overrides it; it is used in trait(3) and
      // BaseToString.
      get { return ""; }
    }

    /// <summary>
    /// Young's modulus of elasticity for stress-strain estimation considering normal forces in cross-section.
    /// </summary>
    public abstract double E(int i = 0);

    /// <summary>
    /// shear modulus of elasticity for shear stress-strain estimation considering (shear-)forces acting in cross-sectional plane.
    /// </summary>
    public abstract double G12();

    /// <summary>
    /// Poisson-ratio for shear modulus of elasticity estimation considering (shear-)forces acting in cross-sectional plane.
    /// </summary>
    public abstract double nue12();

    /// <summary>
    /// shear modulus of elasticity for shear stress-strain estimation considering bending moments acting around axes within the cross-sectional plane.
    /// </summary>
    public abstract double G3(int i = 0);

    /// <summary>
    /// specific gravity of material for selfweight load estimation.
    /// </summary>
    public abstract double gamma();

    /// <summary>
    /// tensile strength of material
    /// </summary>
    public abstract double ft(int i = 0);

    /// <summary>
    /// compressive strength of material
    /// </summary>
    public abstract double fc(int i = 0);

    /// <summary>
    /// coefficient of thermal expansion
    /// </summary>
    public abstract double alphaT(int i = 0);

    /// <summary>
    /// whether the material was defined by the user
    /// </summary>
    public bool user_defined { get { return user_defined_; } }

    /// <summary>
    /// material grade
    /// </summary>
    public string name { get { return name_; } }

    /// <summary>
    /// material family
    /// </summary>
    public string family { get { return family_; } }

    /// <summary>
    /// country
    /// </summary>
    public string country { get { return country_; } }

    /// <summary>
    /// string representation of the material
    /// </summary>
    public override string ToString()
    {
      // Subclasses append their own fields to this text.
      return BaseToString();
    }

    /// <summary>
    /// returns the material type as string for reporting purposes
    /// </summary>
    /// <returns></returns>
    public abstract string typeName();

    /// <summary>
    /// used to check for non null objects
    /// </summary>
    public bool IsValid { get { return true; } }

    /// <summary>
    /// the ids of elements the material is assigned to
    /// </summary>
    public List<string> elemIds
    {
      // The live list is returned, not a copy. Callers that mutate it change this material, and
      // any clone that shares it.
      get { return _elem_ids; }
    }

    /// <summary>
    /// optionally overrides default color for displaying results
    /// </summary>
    public Color? color
    {
      // Setting the colour gives the material a new id, so it no longer equals copies made before
      // the change.
      get { return color_; }
      set
      {
        color_ = value;
        id_ = System.Guid.NewGuid();
      }
    }

    /// <summary>
    /// plasticity hypotheses can be chosen for the assignment to elements
    /// </summary>
    public FlowHypothesis flowHypo
    {
      get { return flowHypo_; }
      set
      {
        // The strength criterion is rebuilt on every assignment so it always matches the flow
        // hypothesis.
        flowHypo_ = value;
        setStrengthCriterion();
      }
    }

    /// <summary>
    /// unique identifier
    /// </summary>
    public Guid id { get { return id_; } }

    /// <summary>
    /// The stress-strain ranges of the material.
    /// </summary>
    public SigEpsMatRange SigEpsRange
    {
      get { return SigEpsRange_; }
    }

    /// <summary>
    /// Creates a generic steel.
    /// </summary>
    public static FemMaterial defaultSteel()
    {
      // This order must match what setMaterialPropertiesInSIUnits expects: E, G12, G3, gamma,
      // alphaT, ft, fc. Configured values under the family key replace these defaults.
      List<double> properties =
              new List<double>() {
                    default_E,
                    default_G,
                    default_G,
                    default_gamma,
                    default_alphaT,
                    default_ft,
                    default_fc
              };
      FemMaterial_Isotrop fmi = new FemMaterial_Isotrop();
      fmi.setMaterialPropertiesInSIUnits(
          default_family,
          default_family,
          String.Empty,
          IniConfigData.IniConfig[default_family].AsListOf<double>(properties),
          false);

      fmi.flowHypo = FlowHypothesis.mises;
      // A fixed id makes every default steel equal to every other, so enlistMaterial keeps only
      // one of them.
      fmi.id_ = new Guid("169796F1-4226-41C0-ACEE-F5AFAF3E82D7");
      fmi.country_ = "EU";
      fmi.setStrengthCriterion();
      return fmi;
    }

    /// <summary>
    /// Creates a generic concrete.
    /// </summary>
    public static FemMaterial defaultConcrete()
    {
      // Concrete defaults in kN/cm2, in the same order as for steel; compression is negative.
      List<double> properties =
              new List<double>
              {
                    3000.0,
                    1375.0,
                    1375.0,
                    25.0,
                    1.0E-05,
                    0.135,
                    -3.0
              };
      FemMaterial_Isotrop fmi = new FemMaterial_Isotrop();
      fmi.setMaterialPropertiesInSIUnits(
          "Concrete",
          "Concrete",
          string.Empty,
            IniConfigData.IniConfig["Concrete"].AsListOf<double>(properties),
          false);

      fmi.flowHypo = FlowHypothesis.rankine;
      // The fixed id makes all default concretes equal.
      fmi.id_ = new Guid("2CE603D9-5089-46DA-85AA-6640F0EA2524");
      fmi.country_ = "EU";
      fmi.setStrengthCriterion();
      return fmi;
    }

    /// <summary>
    /// Creates a generic reinforcement steel.
    /// </summary>
    public static FemMaterial defaultReinfSteel()
    {
      // Reinforcement defaults: ±50 kN/cm2 strengths, with shear moduli of half the default E.
      List<double> properties =
              new List<double>
              {
                    default_E,
                    10500.0,
                    10500.0,
                    default_gamma,
                    default_alphaT,
                    50.0,
                    -50.0
              };
      FemMaterial_Isotrop fmi = new FemMaterial_Isotrop();
      fmi.setMaterialPropertiesInSIUnits(
          "ReinforcementSteel",
          "ReinforcementSteel",
          string.Empty,
            IniConfigData.IniConfig["ReinforcementSteel"].AsListOf<double>(properties),
          false);

      fmi.flowHypo = FlowHypothesis.mises;
      // The fixed id makes all default reinforcement steels equal.
      fmi.id_ = new Guid("2C28324E-B491-4BFE-99B2-B9C63EA4A22C");
      fmi.country_ = "EU";
      fmi.setStrengthCriterion();
      return fmi;
    }

    /// <summary>
    /// converts a string into a flow hypothesis
    /// </summary>
    public static FlowHypothesis FlowHypothesisFromString(string v)
    {
      // Input is trimmed and upper-cased, so "Mises", "mises" and "0" all map to mises. A null
      // argument throws.
      string flowHypoS = v.Trim().ToUpper();
      FlowHypothesis flowHypo;
      switch (flowHypoS)
      {
        case default_flowHypo:
        case "0":
          flowHypo = FlowHypothesis.mises;
          break;

        case "TRESCA":
        case "1":
          flowHypo = FlowHypothesis.tresca;
          break;

        case "RANKINE":
        case "2":
          flowHypo = FlowHypothesis.rankine;
          break;

        case "TSAIWU":
        case "3":
          flowHypo = FlowHypothesis.tsaiwu;
          break;

        default:
          // An unknown text throws instead of falling back to a default.
          throw new Exception("Unknown flow-hypotheses: '" + flowHypoS + "'");
      }

      return flowHypo;
    }

    /// <summary>
    /// the flowhypothesis assigned to a material as a string
    /// </summary>
    public string FlowHypothesisToString()
    {
      switch (flowHypo)
      {
        case FlowHypothesis.mises:
          return "Mises";
        case FlowHypothesis.rankine:
          return "Rankine";
        case FlowHypothesis.tresca:
          return "Tresca";
        case FlowHypothesis.tsaiwu:
          return "TsaiWu";
      }

      // Reached only for an enum value outside the four named ones.
      return "Unknown";
    }

    /// <summary>
    /// Copies the data members from the given other object.
    /// </summary>
    public virtual void Copy(FemMaterial other)
    {
      family_ = other.family;
      country_ = other.country;
      name_ = other.name;
      // The id is copied too, so the copy compares equal to the source.
      id_ = other.id_;
      color_ = other.color_;
      user_defined_ = other.user_defined_;
      flowHypo_ = other.flowHypo_;
      // The range object is shared by reference, not duplicated.
      SigEpsRange_ = other.SigEpsRange;
      // A new list is made so that later element assignments do not leak into the source.
      _elem_ids = new List<string>(other._elem_ids);
      // The criterion object is shared, and it was built for the source material.
      StrengthCriterion = other.StrengthCriterion;
    }

    /// <summary>
    /// equality
    /// </summary>
    public override bool Equals(object other)
    {
      var fm = other as FemMaterial;
      // Any non-material, and null, gives false.
      return (fm != null) && (
          ReferenceEquals(this, other) ||
          Equals(fm)
      );
    }

    /// <summary>
    /// equality between materials depends on identity of the unique attribute 'id_'
    /// </summary>
    /// <returns></returns>
    public bool Equals(FemMaterial item)
    {
      if (ReferenceEquals(item, null))
        return false;

      // Equality depends only on the id; two materials with different properties but the same id
      // are equal.
      return id == item.id;
    }

    /// <summary>
    /// hash code based on the unique id
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode()
    {
      // Must stay consistent with Equals, because materials are used as dictionary keys in
      // enlistMaterial.
      return id.GetHashCode();
    }

    /// <summary>
    /// Check if a set of ids equal to ids assigned to this material
    /// </summary>
    public bool matchIds(List<string> ids)
    {
      return Utils.Match(_elem_ids, ids);
    }

    /// <summary>
    /// Created a new ids collection as to keep previously assigned id's clean.
    /// </summary>
    public void cloneBeamIDs()
    {
      // After a shallow clone, this detaches the id list so later additions affect only this
      // instance.
      _elem_ids = new List<string>(_elem_ids);
    }

    public void clearBeamIDs()
    {
      _elem_ids = new List<string>();
    }
    /// <summary>
    /// Adds the element's id unless it equals the last one added
    /// </summary>
    /// <param name="id"></param>
    public void AddBeamId(string id)
    {
      // Only a repeat of the last id is skipped; duplicates further back are still added.
      if (_elem_ids.Count > 0 && _elem_ids[_elem_ids.Count - 1] == id)
      {
        return;
      }
      _elem_ids.Add(id);
    }
    protected virtual Color default_material_color
    {
      get { return Color.FromName("Aquamarine"); }
    }
    public virtual void readBaseProperties(List<string> items, CSVReader csv_reader)
    {
      family_ = csv_reader.stringValue(items, (int)TableEntries.family, string.Empty);
      country_ = csv_reader.stringValue(items, (int)TableEntries.country, string.Empty);
      name_ = csv_reader.stringValue(items, (int)TableEntries.name, string.Empty);
      color_ = csv_reader.colourValue(items, (int)TableEntries.colour, default_material_color);
      // A missing column yields "mises", which upper-cases to "MISES" and so maps to mises.
      // Assigning through the property also rebuilds the strength criterion.
      flowHypo = FlowHypothesisFromString(
          csv_reader.stringValue(items, (int)TableEntries.flowHypothesis, FlowHypothesis.mises.ToString()));
    }

    public virtual void setMaterialPropertiesInSIUnits(
        string _family,
      string _name,
      string _country,
        List<double> properties,
      bool user_defined)
    {
      // This overload ignores the property values; it is overridden where the values are used.
      family_ = _family;
      name_ = _name;
      country_ = _country;

      user_defined_ = user_defined;
    }

    public string trait(int ind)
    {
      switch (ind)
      {
        case 0: return family;
        case 1: return name;
        case 2: return country;
        case 3: return buildingCode;
        // Any index outside 0 to 3 falls back to the name.
        default: return name;
      }
    }
    #region sat-interface
    /// <summary>
    /// assures that there exists only one instance of this FemMaterial in the enlisting-dictionary structures.
    /// </summary>
    public FemMaterial enlistMaterial(
        Dictionary<FemMaterial, int> mat_guid2ind,
        List<FemMaterial> materials)
    {
      int mat_id;
      // The lookup uses id-based equality, so an equal material already listed is returned instead
      // of this one.
      if (mat_guid2ind.TryGetValue(this, out mat_id))
      {
        return materials[mat_id];
      }

      // The index is taken before Add, so it equals this material's position in the list.
      mat_guid2ind[this] = materials.Count;
      materials.Add(this);

      return this;
    }
    #endregion

    /// <summary>
    /// Serializes the object as required by the ISerializable interface
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      // The key names here must match the deserialization constructor below.
      info.AddValue("UserDefined", user_defined_);
      SerializationUtils.SerializeList<string>(info, _elem_ids, "ElemIds");
      info.AddValue("Name", name_);
      info.AddValue("Guid", id_);
      info.AddValue("Family", family_);
      info.AddValue("Country", country_);
      info.AddValue("Color", color_);
      info.AddValue("FlowHypothesis", flowHypo_);
    }

    /// <summary>
    /// Accessed by subordinated deserialization constructors
    /// </summary>
    protected FemMaterial(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
      user_defined_ = (bool)info.GetValue("UserDefined", typeof(bool));
      // The range and the strength criterion are not restored here; subclasses rebuild the range
      // in Init.
      _elem_ids = SerializationUtils.DeserializeList<string>(info, "ElemIds");
      name_ = (string)info.GetValue("Name", typeof(string));
      id_ = (Guid)info.GetValue("Guid", typeof(Guid));
      family_ = (string)info.GetValue("Family", typeof(string));
      country_ = (string)info.GetValue("Country", typeof(string));
      color_ = (Color?)info.GetValue("Color", typeof(Color?));
      flowHypo_ = (FlowHypothesis)info.GetValue("FlowHypothesis", typeof(FlowHypothesis));
    }

    /// <summary>
    /// Accessed by derived classes
    /// </summary>
    protected void setMaterialPropertiesInSIUnits(
        string family,
        string name,
        string country,
      FlowHypothesis flowHypo,
        Color? color)
    {
      family_ = family;
      name_ = name;
      country_ = country;
      color_ = color;
      flowHypo_ = flowHypo;
      // Every call issues a new id, so the result differs from all earlier materials.
      id_ = System.Guid.NewGuid();
    }

    /// <summary>
    /// Designates the strength criterion the flow hypothesis leads to.
    /// </summary>
    protected void setStrengthCriterion()
    {
      switch (flowHypo)
      {
        case FlowHypothesis.mises:
          StrengthCriterion = new StrengthCriterion_VonMises(this);
          break;
        case FlowHypothesis.tresca:
          StrengthCriterion = new StrengthCriterion_Tresca(this);
          break;
        case FlowHypothesis.rankine:
          StrengthCriterion = new StrengthCriterion_Rankine(this);
          break;
        case FlowHypothesis.tsaiwu:
          StrengthCriterion = new StrengthCriterion_TsaiWu(this);
          break;
        // Reached only for an enum value outside the four named ones.
        default: throw new NotSupportedException("Unsupported flow hypothesis");
      }
    }

    /// <summary>
    /// The strength criterion the flow hypothesis leads to
    /// </summary>
    public StrengthCriterion StrengthCriterion { get; private set; }

    /// <summary>
    /// Adds the material to the given model
    /// </summary>
    public abstract void addTo(feb.Model femodel);

    /// <summary>
    /// The material in feb format
    /// </summary>
    /// <returns></returns>
    public abstract feb.Material FebMaterial();

    protected string BaseToString()
    {
      string el = family + " '" + name + "'(" + country + "," + buildingCode + ")";
      string el1 = string.Empty;
      // Ids are joined as a'...','b'; the text is omitted when there are no ids.
      if (_elem_ids != null)
        el1 = string.Join("','", _elem_ids.ToArray());

      if (el1 != string.Empty)
        el1 = " applies to elements: '" + el1 + "';";

      return el + el1;
    }
  }
}
