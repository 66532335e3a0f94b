/*
 * Holds the state that every builder element shares: identifiers, guid, color, eccentricity,
 * position, orientation, flags, modified sizes, parent index, bending stiffness and nII. Equality
 * and hash codes depend only on the guid. Copy and shallow cloning share reference-typed state,
 * and the eccentricity setters replace the shared object instead of changing it.
 * disassembleElement fills a full set of analysis outputs with defaults, and subclasses override
 * it to add their own values. Identifiers are split and checked through DecomposeElemId before
 * they are stored. Serialization writes each field under a fixed key, and the matching constructor
 * reads it back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using feb;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Utilities;

namespace Quadaria.Elements
{
  [Serializable]
  [KnownType(typeof(BuilderElementStraightLine))]
  [KnownType(typeof(BuilderBeam))]
  [KnownType(typeof(BuilderShell))]
  [KnownType(typeof(ModifierBeam))]
  public abstract class BuilderElement : BuilderElementBase, ICloneable, ISerializable, IEquatable<BuilderElement>
  {
    /// <summary>
    /// Element eccentricity
    /// </summary>
    protected ElementEccentricity _eccentricity = ElementEccentricity.Default;

    /// <summary>
    /// Primary ID of the element
    /// </summary>
    protected string _id = string.Empty;

    /// <summary>
    /// Element's color
    /// </summary>
    protected Color? _color = null;

    /// <summary>
    /// Secondary IDs of the element
    /// </summary>
    protected HashSet<string>  _ids_secondary = new HashSet<string>();

    /// <summary>
    /// Element's globally unique id.
    /// </summary>
    protected Guid _guid ;

    /// <summary>
    /// orientation of an element
    /// </summary>
    protected Quadaria.Elements.IBuilderElementOrientation _orientation = Quadaria.Elements.BuilderElementOrientation.Default;

    /// <summary>
    /// position of an element (placement).
    /// </summary>
    protected Quadaria.Elements.IBuilderElementPosition _position = Quadaria.Elements.BuilderElementPosition.Default;

    /// <summary>
    /// Buckling, activity and visibility all default to true.
    /// </summary>
    private bool _can_buckle = true,
      _is_active = true,
      _is_visible = true;

    private List<int> _visibleSubelementIds = new List<int>();

    /// <summary>
    /// A value of -1.0 means no modified size. ToString treats only positive values as set.
    /// </summary>
    private double _modified_height = -1.0;
    private double _modified_thickness = -1.0;

    /// <summary>
    /// A negative index means no parent. parent_inds stops walking the chain when it reaches one.
    /// </summary>
    private int _parent_ind = -1;

    private bool bending_stiff_ = true;

    private double nII_;

    #region constructors

    protected BuilderElement()
    {
      
    }
    
    protected BuilderElement(Guid guid)
    {
      _guid = guid;
    }

    /// <summary>
    /// Each key read here must match a key written in GetObjectData.
    /// </summary>
    protected BuilderElement(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      _color = (Color?)info.GetValue("Color", typeof(Color?));
      _eccentricity = (ElementEccentricity)info.GetValue("Eccentricity", typeof(ElementEccentricity));
      _id = (string)info.GetValue("Id", typeof(string));
      _guid = (Guid)info.GetValue("Guid", typeof(Guid));
      _ids_secondary = SerializationUtils.DeserializeHashSet<string>(info, "IdsSecondary");
      _orientation = (IBuilderElementOrientation)info.GetValue("Orientation", typeof(IBuilderElementOrientation));
      _position = (IBuilderElementPosition)info.GetValue("Position", typeof(IBuilderElementPosition));
      _can_buckle = (bool)info.GetValue("CanBuckle", typeof(bool));
      _is_active = (bool)info.GetValue("IsActive", typeof(bool));
      _is_visible = (bool)info.GetValue("IsVisible", typeof(bool));
      _visibleSubelementIds = SerializationUtils.DeserializeList<int>(info, "VisibleSubelementIds");
      _modified_height = (double)info.GetValue("ModifiedHeight", typeof(double));
      _modified_thickness = (double)info.GetValue("ModifiedThickness", typeof(double));
      _parent_ind = (int)info.GetValue("ParentInd", typeof(int));
      bending_stiff_ = (bool)info.GetValue("BendingStiff", typeof(bool));
      nII_ = (double)info.GetValue("NII", typeof(double));
    }

    #endregion 
    
    /// <summary>
    /// returns the eccentricity of the element.
    /// </summary>
    public Quadaria.Elements.ElementEccentricity Ecce
    {
      get { return _eccentricity; }
    }

    /// <summary>
    /// true if element has eccentricity either on element level or on cross section level
    /// </summary>
    public bool hasEccent => !(_eccentricity.isDefault() && !crosec.hasEccent);

    /// <summary>
    /// overridable - deterimin if an element is valid
    /// </summary>
    public virtual bool is_valid => true;

    public bool IsValid => true;

    /// <summary>
    /// cross-section
    /// </summary>
    public abstract CrossSections.CroSec crosec { get; set; }

    /// <summary>
    /// Secondary names of an element
    /// </summary>
    public System.Collections.Generic.IEnumerable<string> ids_secondary
    {
      get { return _ids_secondary; }
    }

    /// <summary>
    /// position of an element
    /// </summary>
    public Quadaria.Elements.IBuilderElementPosition Pos
    {
      get { return _position;}
      set { _position = value;}
    }
    
    /// <summary>
    /// orientation of an element
    /// </summary>
    public Quadaria.Elements.IBuilderElementOrientation Ori
    {
      get { return _orientation; }
      set { _orientation = value;}
    }

    /// <summary>
    /// User specified color for the element
    /// </summary>
    public Color? color
    {
      get { return _color; }
      set { _color= value;}
    }

    /// <summary>
    /// Accepts a cross section.
    /// </summary>
    public abstract bool accepts (Quadaria.CrossSections.CroSec crosec);

    /// <summary>
    /// Copy of the element.
    /// </summary>
    public abstract BuilderElement Clone();
 
    /// <summary>
    /// Is element considered during bukcling analysis?
    /// </summary>
    public virtual bool canBuckle
    {
      get { return _can_buckle; }
      set { _can_buckle = value; }
    }

    public virtual double nII
    {
      get => nII_;
      set => nII_ = value;
    }

    public virtual bool bending_stiff
    {
      get => bending_stiff_; 
      set => bending_stiff_ = value;
    }

    public virtual Vector3 ecce_loc
    {
      get => _eccentricity.loc;
      set
      {
        // Clones before writing so that an eccentricity object shared with
        // ElementEccentricity.Default, or with a copied or cloned element, is left unchanged.
        _eccentricity = (ElementEccentricity) _eccentricity.Clone();
        _eccentricity.loc = value;
      }
    }

    public virtual Vector3 ecce_glo
    {
      get => _eccentricity.glo;
      set
      {
        // Uses the same clone-before-write step as ecce_loc.
        _eccentricity = (ElementEccentricity)_eccentricity.Clone();
        _eccentricity.glo = value;
      }
    }

    public virtual double modified_height
    {
      get => _modified_height;
      set => _modified_height = value;
    }

    public virtual double modified_thick
    {
      get => _modified_thickness;
      set => _modified_thickness = value;
    }

    public virtual bool is_active
    {
      get => _is_active;
      set => _is_active = value;
    }

    public virtual int parent_ind
    {
      get => _parent_ind;
      set => _parent_ind = value;
    }

    public bool is_visible
    {
      get => _is_visible;
      set => _is_visible = value;
    }

    public virtual IEnumerable<int> visibleSubelementIds
    {
      get => _visibleSubelementIds;
      // ToList stores a new list, so later changes to the caller's sequence are not seen here.
      set => _visibleSubelementIds = value.ToList();
    }

    /// <summary>
    /// Primary Id
    /// </summary>
    public virtual string id
    {
      get => _id;
      set
      {
        // Each '|'-separated part is checked, but the '/' and '&' tests look at the whole value.
        // For example, "a|7" throws for the part "7", and "a/b" throws because of the slash.
        foreach (var i in DecomposeElemId(value))
        {
          if (Regex.IsMatch(i, @"^\d+$"))
            throw new Exception
            (
              $" Integer numbers are not allowed as element identifiers. Please replace '{i}' with something different."
            );
          else if (value.Contains("/"))
            throw new Exception
            (
              $" '/' is not allowed inside element identifiers since '/' is used for selecting results of load-case combinations. Please replace '{i}' with something different."
            );
          else if (value.Trim().StartsWith("&"))
            throw new Exception
            (
              $" Element identifiers starting with '&' are not alllowed since '&' is reserved for starting regular expressions."
            );
        }

        _id = value;
      }
    }

    public Guid guid => _guid;

    /// <summary>
    /// Sets a secondary identifier to the element.
    /// </summary>
    /// <param name="id"></param>
    public void addSecondaryID(string id)
    {
      // Only the digit-only test applies here. The full string, not its parts, is added, and the
      // set is changed in place, so elements that share it are affected too.
      foreach (var i in DecomposeElemId(id))
      {
        if (Regex.IsMatch(i, @"^\d+$"))
          throw new Exception
          (
            $" Integer numbers are not allowed as element identifiers. Replace '{i}' with something different."
          );
      }

      _ids_secondary.Add(id);
    }

    public virtual object Clone(ModelElement mod_elem)
    {
      return this.Clone();
    }

    /// <summary>
    /// Makes sure that the element does not share a list of secondary identifiers with
    ///  another element.  This function should be used when an existing element needs
    ///  to get a deep set of secondary IDs.
    /// </summary>
    public void CloneSecondaryIDs()
    {
      // Replaces the set with a private copy. Later addSecondaryID calls then stop affecting
      // clones or copies that shared the old set.
      _ids_secondary = new HashSet<string>(_ids_secondary);
    }

    public override bool Equals(object other)
    {
      var item = other as BuilderElement;

      if (item==null)
        return false;

      // The reference test is a shortcut. Equality otherwise falls to the guid comparison below.
      return (this==other) || this.Equals(item);
    }

    public bool Equals(BuilderElement item)
    {
      if (item == null)
        return false;

      // Elements are equal exactly when their guids match, whatever their other data. This means
      // Copy, which also copies the guid, produces an equal element.
      return (this.guid == item.guid);
    }

    public override int GetHashCode()
    {
      // Hashes only the guid, which keeps it consistent with Equals.
      return this.guid.GetHashCode();
    }

    /// <summary>
    /// Copies Quadaria.Elements.BuilderElement other to this.
    /// </summary>
    /// <param name="other">The element to be copied.</param>
    public void Copy(BuilderElement other)
    {
        if (this == other)
            return;
        // Copies every field, the guid included. Reference-typed members are shared, not
        // duplicated: the secondary-ID set, the visible-subelement list, position, orientation and
        // eccentricity.
        _color = other._color;
        _eccentricity = other._eccentricity;
        _id = other._id;
        _guid = other._guid;
        _ids_secondary = other._ids_secondary;
        _orientation = other._orientation;
        _position = other._position;
        _can_buckle = other._can_buckle;
        _is_active = other._is_active;
        _is_visible = other._is_visible;
        _visibleSubelementIds = other._visibleSubelementIds;
        _modified_height = other._modified_height;
        _modified_thickness = other._modified_thickness;
        _parent_ind = other._parent_ind;
        bending_stiff_ = other.bending_stiff_;
        nII_= other.nII_;
    }

    /// <summary>
    /// Produces the base set of analysis inputs. Subclasses call this first and then overwrite the
    /// outputs they supply: orientation, alpha, zg and buckling lengths for straight lines, and the
    /// joint values for beams.
    /// </summary>
    public virtual void disassembleElement(out IReadOnlyList<Point3> out_points,
      out Line3 out_axis, 
      out CrossSections.CroSec out_crosec,
      out List<double> out_joint,
      out Materials.FemMaterial out_material,
      out Vector3 out_ecce_loc, out Vector3 out_ecce_glo, 
      out Plane3 out_localPlane, 
      out Vector3? out_x_ori,  out Vector3? out_y_ori, out Vector3? out_z_ori, 
      out double out_alpha, out double out_bklLenY, out double out_bklLenZ,
      out double out_bklLenLt, 
      out double out_zg, out Vector3? out_nII,
      MessageLogger logger)
    {
      UnitsConversionFactory uf = UnitsConversionFactory.Conv();
      var ul = uf.cm();
      
      // Points() may report problems through the logger. Any logged message is turned into an
      // exception before the geometry is built from the points.
      out_points = Pos.Points();

      if (logger.HasMessage())
      {
        throw new Exception(logger.message());
      }

      out_axis = new Line3(out_points);
      out_crosec = this.crosec;
      out_joint = new List<double>();
      // truss bar elements provide default joints, only beam-like elements need them custom.
      var inf = -1.0;
      // Fills 12 joint slots with -1.0. Subclasses that have joints overwrite them, so every
      // caller gets a list of the same length.
      for (int i=0; i<12; i++)
        out_joint.Add(inf);
      out_material = this.crosec.material;
      out_ecce_loc = ul.toUnit(this.ecce_loc);
      out_ecce_glo = ul.toUnit(this.ecce_glo);
      
      Vector3 X, Y;
      // Gets the local coordinate axes at parameter 0. The first two axes span the local plane.
      var xyz = this.Ori.CooSys(this.Pos, 0);
      X = xyz[0];Y = xyz[1];

      // The plane passes through the first point. It is null when the position yields no points.
      out_localPlane = out_points.Count >0 
            ? new Plane3(out_points[0], X, Y)
            : null;


      out_bklLenY = 0.0;
      out_bklLenZ = 0.0;
      out_bklLenLt = 0.0;

      out_zg = 0.0;

      out_x_ori = null;
      out_y_ori = null;
      out_z_ori = null;
      out_alpha = 0.0;
      out_nII = null;
    }

    /// <summary>
    /// Gets all parent ids
    /// </summary>
    /// <param name="elems"></param>
    /// <returns></returns>
    public List<string> parent_inds(List<BuilderElement> elems)
    {
      // Follows the parent indexes into elems, nearest parent first. For example, if this parent
      // is 3, elems[3] has parent 1 and elems[1] has -1, the result is ["3","1"]. Every index must
      // be valid in elems.
      var indices = new List<string>();
      int c = _parent_ind;

      while (c >= 0)
      {
        indices.Add(c.ToString());
        c = elems[c]._parent_ind;
      }

      return indices;
    }

    /// <summary>
    /// implemented by inheriting classes in order to properly connect elements to existing nodes, 
    /// which are provided by the GH-Component
    /// </summary>
    /// <param name="nodes"></param>
    /// <param name="kdtree"></param>
    /// <param name="logger"></param>
    public virtual bool  snapElement(List<Point3> nodes, NKDTreeDupli kdtree, MessageLogger logger)
    {
      // By default the element is left unchanged. BuilderElementStraightLine overrides this to
      // resolve its nodes.
      return true;
    }

    object ICloneable.Clone()
    {
      return Clone();
    }

    #region ISerializable

    /// <summary>
    /// Keys here must match those read in the serialization constructor. The set and the list go
    /// through SerializationUtils, the other fields through AddValue.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("Color", _color);
      info.AddValue("Eccentricity", _eccentricity);
      info.AddValue("Id", _id);
      info.AddValue("Guid", _guid);
      SerializationUtils.SerializeHashSet(info, _ids_secondary, "IdsSecondary");
      info.AddValue("Orientation", _orientation);
      info.AddValue("Position", _position);
      info.AddValue("CanBuckle", _can_buckle);
      info.AddValue("IsActive", _is_active);
      info.AddValue("IsVisible", _is_visible);
      SerializationUtils.SerializeList(info, _visibleSubelementIds, "VisibleSubelementIds");
      info.AddValue("ModifiedHeight", _modified_height);
      info.AddValue("ModifiedThickness", _modified_thickness);
      info.AddValue("ParentInd", _parent_ind);
      info.AddValue("BendingStiff", bending_stiff_);
      info.AddValue("NII", nII_);
    }

    #endregion

    public static IEnumerable<string> DecomposeElemId(string elemId)
    {
      // Trims the input. An identifier that does not start with '&' is split on '|', and
      // surrounding double quotes are stripped from each part. For example, "\"a\"|b" gives
      // ["a","b"]. Parts are not trimmed of spaces. An identifier starting with '&' is returned
      // whole as a single entry.
      elemId = elemId.Trim();
      if
      (
        !elemId.StartsWith("&")
      )
        return elemId.Split('|').Select(i => i.Trim('"')).ToList();
      else
        return new List<string>() { elemId };
    }

  }
}
