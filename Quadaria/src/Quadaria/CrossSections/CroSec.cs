/*
 * Defines the abstract base for cross sections, serialized as a data contract with each listed
 * subclass registered as a known type. A factory maps a table row's shape code to a concrete
 * subclass, and readFromTableRow then loads the row's dims and props into it, recomputing
 * properties to check the row when the row is not verified. The base keeps its index in the owning
 * list, an index into the FE model's cross sections, the ids of the elements it applies to, and an
 * optional local eccentricity held in slots 7 to 9 of the dims array. Height members default to
 * one height, which subclasses with several heights can override.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Rhino.Geometry;
using Quadaria.Utilities;
using Quadaria.Elements;
using feb;

namespace Quadaria.CrossSections
{
  [System.Serializable]
  [DataContract]
  [KnownType(typeof(CroSec_Trapezoid))]
  [KnownType(typeof(CroSec_I))]
  [KnownType(typeof(CroSec_T))]
  [KnownType(typeof(CroSec_Box))]
  [KnownType(typeof(CroSec_Circle))]
  [KnownType(typeof(CroSec_Beam))]
  [KnownType(typeof(CroSec_Joint))]
  [KnownType(typeof(CroSec_Shell))]
  [KnownType(typeof(CroSec_Spring))]
  public abstract class CroSec: System.ICloneable
  {
    /// <summary>
    /// Set by addTo to the position this object takes in that list.
    /// </summary>
    [DataMember]
    protected uint ind_ = 0;        //index in cross section list
    /// <summary>
    /// Set by addDuplicate to the FE model's cross-section count before this object's entries are
    /// appended, so it points at the first of them.
    /// </summary>
    [DataMember]
    protected uint fe_ind_ = 0;     //index of fe library crosec
    [DataMember]
    public string country;     //country code
    [DataMember]
    protected string name_;    //name
    [DataMember]
    protected string family_;  //family
    [DataMember]
    protected Vector3d eccent_ = new Vector3d();  //eccentricity
    /// <summary>
    /// Turned on only by the ecce_loc setter; the dims setter changes eccent_ but leaves this flag
    /// as it is.
    /// </summary>
    [DataMember]
    protected bool has_eccent_ = false;  //eccentricity flag
    public abstract void accept(CroSecVisitor visitor);
    public abstract List<ElementCroSec> FECroSecs(int family_id);
    public abstract string shape();
    public abstract double getHeight();
    public abstract void modifyHeight(double height);
    public abstract double getThickness();
    public abstract void modifyThickness(double thick);
    /// <summary>
    /// Joins country and family with no separator, so country "X" and family "Y" give "XY".
    /// </summary>
    public string familyID
    { get { return country + family; } }

    /// <summary>
    /// The base has no properties: the getter returns an empty array and the setter discards its
    /// input.
    /// </summary>
    public virtual double?[] props
    {
      get
      {
        return (new double?[0]);
      }
      set
      {
      }
    }
    /// <summary>
    /// The base array has ten slots, and only slots 7 to 9 are filled, with eccentricity X, Y and
    /// Z; all other slots are null.
    /// </summary>
    public virtual double?[] dims
    {
      get
      {
        double?[] arr = new double?[ 10 ];

        arr[ 7 ] = eccent_.X;
        arr[ 8 ] = eccent_.Y;
        arr[ 9 ] = eccent_.Z;
        return arr;
      }
      set
      {
        // Eccentricity is replaced only if at least one of slots 7 to 9 is non-null, and null
        // slots then become 0, so null, 2, null gives (0, 2, 0).
        if (value[7] != null || value[8] != null || value[9] != null)
          eccent_ = new Vector3d((value[ 7 ] != null) ? (double)value[ 7 ] : 0.0,
                                 (value[ 8 ] != null) ? (double)value[ 8 ] : 0.0,
                                 (value[ 9 ] != null) ? (double)value[ 9 ] : 0.0 );
      }
    }

    [DataMember]
    protected List<string> elem_ids_ = new List<string>();
    /// <summary>
    /// Runs the virtual setDefaults and calculateProperties, so subclass overrides execute before
    /// the subclass constructor body. The three-argument constructor runs neither.
    /// </summary>
    public CroSec() { setDefaults(); calculateProperties(); }
    public CroSec(string _family, string _name, string _country)
    {
      family_ = _family;
      name_ = _name;
      country = _country;
    }

    /// <summary>
    /// Stores the count before appending, so ind_ equals the returned index; adding to a list of 3
    /// gives 3.
    /// </summary>
    public int addTo(List<CroSec> crosecs)
    {
      this.ind_ = (uint)crosecs.Count;
      crosecs.Add(this);
      return crosecs.Count - 1;
    }
    /// <summary>
    /// 0 returns the country, 1 the shape code, and any other value the family.
    /// </summary>
    public string trait(int ind)
    {
      switch (ind)
      {
        case 0:
          return country;
        case 1:
          return shape();
        default:
          return family_;
      }
    }
    public virtual double maxWidth()
    {
      return 0.0;
    }
    public uint ind { get { return ind_; } }
    /// <summary>
    /// The base ignores the argument.
    /// </summary>
    public virtual uint fe_ind(int ind)
    {
      return fe_ind_;
    }
    public bool matchIds(List<string> ids)
    {
      return ListMatcher.match(elem_ids_, ids);
    }
    /// <summary>
    /// Appends every FE cross section built with family id 0. fe_ind_ is the model count taken
    /// before appending, i.e. the index of the first added entry.
    /// </summary>
    public void addDuplicate(feb.Model femodel)
    {
      List<feb.ElementCroSec> crosecs = FECroSecs(0);
      fe_ind_ = femodel.numberOfCroSecs();
      foreach (feb.ElementCroSec crosec in crosecs)
        femodel.add(crosec);
    }
    public virtual string name
    {
      get { return name_; }
      set { name_ = value; }
    }
    public virtual string family
    {
      get { return family_; }
      set { family_ = value; }
    }
    /// <summary>
    /// The setter copies the vector and marks the section as eccentric. The getter returns the
    /// stored vector whether or not the flag is set.
    /// </summary>
    public virtual Vector3d ecce_loc
    {
      set
      {
        eccent_ = new Vector3d(value);
        has_eccent_ = true;
      }
      get { return eccent_; }
    }
    public bool hasEccent
    {
      get { return has_eccent_; }
    }
    public abstract void stiffness(double L, double E, out double axial_stiffness, out double bending_stiffness);
    public virtual void calculateProperties()
    { }
    /// <summary>
    /// Skips an id only when it equals the last one stored, so A, A, B, A is kept as A, B, A.
    /// </summary>
    public virtual void AddElemId(string id)
    {
      if (elem_ids_.Count > 0 && elem_ids_[elem_ids_.Count - 1] == id)
        return;
      elem_ids_.Add(id);
    }
    /// <summary>
    /// Gives this object its own copy of the list, so it no longer shares the id list with a
    /// memberwise clone.
    /// </summary>
    public void cloneElemIds()
    {
      elem_ids_ = new List<string>(elem_ids_);
    }
    public void clearElemIds()
    {
      elem_ids_ = new List<string>();
    }
    public virtual List<string> elemIds
    {
      get { return elem_ids_; }
      set { elem_ids_ = value; }
    }
    public virtual void setDefaults()
    {
    }
    /// <summary>
    /// Joint and spring use the default constructor, so the row's family, name and country are not
    /// passed to them. An unknown shape code throws. Messages from reading the row are appended to
    /// msg.
    /// </summary>
    public static CroSec buildFromTableRow(CroSecTableRow tr, ref string msg)
    { // factory method, builds cross sections from a CroSecTableRow
      CroSec crosec;
      switch (tr.shape)
      {
        case "J":
          crosec = new CroSec_Joint();
          break;
        case "S":
          crosec = new CroSec_Spring();
          break;
        case "I":
          crosec = new CroSec_I(tr.family, tr.name, tr.country);
          break;
        case "T":
          crosec = new CroSec_T(tr.family, tr.name, tr.country);
          break;
        case "[]":
          crosec = new CroSec_Box(tr.family, tr.name, tr.country);
          break;
        case "V":
          crosec = new CroSec_Trapezoid(tr.family, tr.name, tr.country);
          break;
        case "O":
          crosec = new CroSec_Circle(tr.family, tr.name, tr.country);
          break;
        default:
          throw new System.Exception("Unknown cross section shape '" + tr.shape + "'.");
      }
      msg += crosec.readFromTableRow(tr);
      return crosec;
    }
    /// <summary>
    /// Order matters here. Dims are set first so that calculateProperties works from them, and the
    /// computed props are checked against the row before the row's own props overwrite them.
    /// </summary>
    public virtual string readFromTableRow(CroSecTableRow crosec_table_row)
    {
      string msg = "";
      dims = crosec_table_row.dims;
      if (!crosec_table_row.verified)
      {
        calculateProperties();
        msg += crosec_table_row.verifyProps(props);
      }
      props = crosec_table_row.props;
      return msg;
    }
    public virtual void writeToTableRow(CroSecTableRow crosec_table_row)
    {
      crosec_table_row.name = name;
      crosec_table_row.family = family;
      crosec_table_row.country = country;
      crosec_table_row.shape = shape();
      crosec_table_row.props = props;
      crosec_table_row.dims = dims;
    }
    public virtual void sketch(Mesh mesh,
      List<double> values,
      Point3d origin,
      Vector3d[] axis,
      CroSecStrain strain,
      int n_faces)
    {
    }
    public virtual List<int> sketchGroupSizes(int n_faces)
    {
      return new List<int>() { n_faces };
    }
    public List<feb.ElementCroSec> FECroSecs()
    {
      return FECroSecs(0);
    }
    public virtual void minmaxEps(CroSecStrain strain,
      ref double minEpsX, ref double maxEpsX)
    {
      minEpsX = 0;
      maxEpsX = 0;
    }
    /// <summary>
    /// Shallow copy: reference fields such as the element id list stay shared until cloneElemIds is
    /// called.
    /// </summary>
    public virtual object Clone()
    {
      return MemberwiseClone();
    }

    public bool IsValid
    {
      get { return true; }
    }
    /// <summary>
    /// With a name set, input "x", family "F", name "N" and country "C" become "F:'N'x C-". After
    /// that the element ids are appended, and then the eccentricity in the length unit if the flag
    /// is set.
    /// </summary>
    public string ToString(string _info)
    {
      if (this.name != "")
      {
        _info += " ";
        if (this.country != "")
          _info += (this.country + "-");
        _info = (this.family + ":'" + this.name + "'" + _info);
      }
      string element_ids = "'" + string.Join("','", this.elem_ids_.ToArray()) + "'";
      // An empty id list joins to "", which quotes to "''", so nothing is appended.
      if (element_ids != "''")
        _info += " applies to elements: " + element_ids;
      var unitConverter = Quadaria.Utilities.UnitsConversionFactories.Conv();
      var f = unitConverter.cm(); // length for ecce_loc
      if (this.hasEccent)
        _info += " eccent:local(" + f.toUnit(ecce_loc[0]) + "/" + f.toUnit(ecce_loc[1]) +
            "/" + f.toUnit(ecce_loc[2]) + ")" + f.unitB + " ";

      return _info;
    }

    /// <summary>
    /// The base reports every section as unfit for design and returns true.
    /// </summary>
    public virtual bool crossSectionHasNoResistance(out string msg)
    {
      msg = "cross section type " + this.GetType() +
         " is not fit for cross section design." +
         " Name:'" + this.name + "', family:'" + this.family + "'";
      return true;
    }

    /// <summary>
    /// The base ignores the index, so per-face callers get the single height.
    /// </summary>
    public virtual double getHeight( int index ){ return getHeight(); }
    public virtual List< double > constructListOfHeights()
    { return new List< double >() { getHeight()}; }
    /// <summary>
    /// Both values default to half the height.
    /// </summary>
    public virtual double zs { get { return getHeight() * 0.5; } }
    public virtual double zm { get { return getHeight() * 0.5; } }
    /// <summary>
    /// Only the first height is used, and an empty list leaves the section unchanged.
    /// </summary>
    public virtual void modifyHeights( List< double > heights )
    {
      if( heights.Count > 0 )
        modifyHeight( heights[ 0 ] );
    }
  }
}
