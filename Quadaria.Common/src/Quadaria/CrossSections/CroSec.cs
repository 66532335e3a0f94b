/*
 * Base type for a structural cross section. It holds the designation (name, family, country), an
 * optional local eccentricity, a colour and the ids of the elements that use it, and leaves
 * geometry, materials and native feb cross sections to subclasses. Identity is the Guid id_:
 * Equals and GetHashCode use only that, and the name, family, colour, dims and ecce_loc setters
 * draw a new Guid, so such a change makes the object unequal to earlier copies. Data moves in and
 * out through the dims and props arrays, which table rows and binary read/write both use. addTo
 * passes the febCroSecs output to a feb.Model and records the starting index in fe_ind_.
 */
using feb;
using Quadaria.CrossSections.Geometry;
using Quadaria.Elements.Geometry;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Model = Quadaria.Models.Model;

namespace Quadaria.CrossSections
{
    /// <summary>
    /// defines the notional cross section.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(CroSec_Beam))]
    [KnownType(typeof(CroSec_Box))]
    [KnownType(typeof(CroSec_C))]
    [KnownType(typeof(CroSec_Circle))]
    [KnownType(typeof(CroSec_I))]
    [KnownType(typeof(CroSec_L))]
    [KnownType(typeof(CroSec_Shell))]
    [KnownType(typeof(CroSec_Spring))]
    [KnownType(typeof(CroSec_T))]
    [KnownType(typeof(CroSec_Trapezoid))]
    public abstract class CroSec : Utilities.CommonObject, ICloneable, IEquatable<CroSec>
    {
        /// <summary>
        /// Keys accepted by GetTrait; each one selects one of the descriptive strings.
        /// </summary>
        public enum Trait
        {
            Country,
            Shape,
            Family,
            Name
        };

        #region Properties
        /// <summary>
        /// After Clone, the copy and the original share this list until cloneElemIds or
        /// clearElemIds replaces it on one side.
        /// </summary>
        [DataMember]
        public List<string> ElementIds { get; protected set;} = new List<string>();

        /// <summary>
        /// Shared between a clone and its source in the same way as ElementIds.
        /// </summary>
        [DataMember]
        public List<Guid> ElementGuids { get; protected set; } = new List<Guid>();

        /// <summary>
        /// Copied to table rows and printed as an "(Obsolete) " prefix by ToString.
        /// </summary>
        [DataMember]
        public bool Obsolete;

        [DataMember]
        protected string name_ = string.Empty;

        /// <summary>
        /// Unlike name_ and family_, this field is public and has no setter wrapper, so assigning
        /// it directly leaves id_ unchanged.
        /// </summary>
        [DataMember]
        public string country_ = string.Empty;

        [DataMember]
        protected string family_ = string.Empty;

        /// <summary>
        /// Set by addTo to the number of cross sections the feb model held before this one added
        /// its own; fe_ind returns it whatever index is passed.
        /// </summary>
        [DataMember]
        protected int fe_ind_;

        /// <summary>
        /// Local eccentricity vector; it fills slots 7–9 of dims.
        /// </summary>
        [DataMember]
        protected Vector3 eccent_;

        /// <summary>
        /// Stays true through the named constructor; the parameterless constructor clears it, and
        /// deserialization restores the stored value.
        /// </summary>
        [DataMember]
        protected bool user_defined_ = true;

        [DataMember]
        protected bool has_eccent_;

        /// <summary>
        /// The random initial value is replaced by defaultGuid in the parameterless constructor and
        /// by the stored Guid on deserialization.
        /// </summary>
        [DataMember]
        protected Guid id_ = Guid.NewGuid();

        [DataMember]
        protected Color? color_;
        #endregion

        #region Attributes
        public abstract string materialName { get; }

        public abstract FemMaterial material { get; }

        public abstract IEnumerable<FemMaterial> Materials { get;}

        /// <summary>
        /// Subclasses return the extreme fibre strains for a strain state with their local y/z
        /// positions; GetMaxAbsMaterialOverStrain treats the first as the minimum and the second as
        /// the maximum.
        /// </summary>
        public abstract (
            (double strain, Point2YZ pos) strainCom,
            (double strain, Point2YZ pos) strainTen) GetMinMaxStrain(Vector3 strainState);

        public bool user_defined
        {
            get { return user_defined_; }
        }

        public abstract Point2YZ GetCenterOfGravityLocLoc { get; }

        public Guid id
        {
            get { return id_; }
        }

        public String familyID
        {
            get { return family; }
        }

        /// <summary>
        /// dims needs at least 10 slots because it writes indices 7–9. read and write pair each
        /// slot with a 10-entry factor array, so they need at most 10.
        /// </summary>
        public virtual int nDims { get => 10; }

        public bool hasEccent
        {
            get { return has_eccent_; }
        }

        /// <summary>
        /// Fixed at true at this level and not virtual.
        /// </summary>
        public bool IsValid
        {
            get { return true; }
        }

        /// <summary>
        /// By default this is half the height, e.g. a height of 0.3 gives 0.15; subclasses may
        /// override it.
        /// </summary>
        public virtual double zs
        {
            get { return getHeight() * 0.5; }
        }

        public virtual double zm
        {
            get { return getHeight() * 0.5; }
        }

        public virtual double exteriorPerimeter { get { return 0.0; } }

        /// <summary>
        /// The larger overstrain beyond the upper or the lower limit is reported as the residual
        /// that brings that fibre back onto the limit; within the limits it returns zero with an
        /// unset location.
        /// </summary>
        public virtual (double residualStrain, Point2YZ residualLocLoc) GetMaxAbsMaterialOverStrain(Vector3 strainState)
        {
            (double residualStrain, Point2YZ residualLocLoc) = (0, Point2YZ.Unset);

            ((double strainMin, Point2YZ locLocMin), (double strainMax, Point2YZ locLocMax)) = GetMinMaxStrain(strainState);
            // Example: with an upper limit of 0.01 and strainMax 0.015, the residual is -0.005 at
            // locLocMax. A strainMax exactly on the limit also takes this branch, giving 0 with a
            // set location.
            if(strainMax >= material.SigEpsRange.UpperStrainLimit)
            {
                residualStrain = material.SigEpsRange.UpperStrainLimit - strainMax;
                residualLocLoc = locLocMax;
            }
            // The lower overstrain replaces the upper one only when it is strictly larger.
            // Example: with a lower limit of -0.0035 and strainMin -0.01, the difference 0.0065
            // exceeds 0.005, so the residual becomes +0.0065 at locLocMin. On a tie the upper
            // fibre is kept.
            if(strainMin <= material.SigEpsRange.LowerStrainLimit
                && material.SigEpsRange.LowerStrainLimit - strainMin > Math.Abs(residualStrain))
            {
                residualStrain = material.SigEpsRange.LowerStrainLimit - strainMin;
                residualLocLoc = locLocMin;
            }

            return (residualStrain, residualLocLoc);
        }
        #endregion

        #region Access methods
        public Color? color
        {
            get => color_;
            set
            {
                color_ = value;
                // Even a colour change gives the section a new identity.
                renewGuid();
            }
        }

        /// <summary>
        /// Empty at this level. The setter discards its input, so readFromTableRow and read store
        /// no properties unless a subclass overrides both accessors.
        /// </summary>
        public virtual double?[] props
        {
            get => new double?[0];
            set { }
        }

        /// <summary>
        /// Ten factors, each the 'm' length conversion of 1 to base units. read multiplies and
        /// write divides dims slot by slot with them.
        /// </summary>
        private double[] DimsConv
        {
            get
            {
                UnitConversion uc = UnitsConversionFactory.Conv().InOutConversion["m"];
                return new double[10] { uc.toBase(1), uc.toBase(1),
                                        uc.toBase(1), uc.toBase(1),
                                        uc.toBase(1), uc.toBase(1),
                                        uc.toBase(1), uc.toBase(1),
                                        uc.toBase(1), uc.toBase(1) };
            }
        }

        /// <summary>with slab and eccentricity</summary>
        public virtual double?[] dims
        {
            get
            {
                double?[] r = new double?[nDims];
                r[7] = eccent_.X;
                r[8] = eccent_.Y;
                r[9] = eccent_.Z;
                return r;
            }
            set
            {
                // Only a nonzero vector in slots 7–9 sets eccent_ and has_eccent_. A zero vector
                // leaves both as they were, so it does not clear an earlier eccentricity. value
                // must have at least 10 entries; slots 0–6 are for subclasses.
                if (new Vector3(value[7].GetValueOrDefault(), value[8].GetValueOrDefault(), value[9].GetValueOrDefault()) is var ecce && !ecce.IsZero)
                {
                    has_eccent_ = true;
                    eccent_ = ecce;
                }

                // id_ is renewed on every assignment, even if the values are unchanged.
                renewGuid();
            }
        }

        /// <summary>
        /// Twenty factors, one per property slot, taken from the length, area, m3, m4 and m6
        /// conversions, with the last three set to 1. read and write use the first nProps of them,
        /// so nProps must not exceed 20.
        /// </summary>
        private double[] PropsConv
        {
            get
            {
                var iof = Utilities.UnitsConversionFactory.Conv().InOutConversion;
                var lconv = iof["m"];
                var lrecipconv = iof["m2"];
                var l3recipconv = iof["m3"];
                var l4recipconv = iof["m4"];
                var l6recipconv = iof["m6"];
                return new double[20] {lconv.toBase(1),
                                        lrecipconv.toBase(1),lrecipconv.toBase(1),lrecipconv.toBase(1),
                                        l4recipconv.toBase(1),l3recipconv.toBase(1),l3recipconv.toBase(1),
                                        l3recipconv.toBase(1),lconv.toBase(1),l4recipconv.toBase(1),
                                        l3recipconv.toBase(1),l3recipconv.toBase(1),lconv.toBase(1),
                                        l4recipconv.toBase(1),l4recipconv.toBase(1),l3recipconv.toBase(1),
                                        l6recipconv.toBase(1),1,1,1};
            }
        }

        public virtual string Geometry
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// cross section designator, e.g. 'C10' or 'HEA100'
        /// </summary>
        public virtual string name
        {
            get => name_;
            set
            {
                name_ = value;
                // Renaming changes identity and hash code, so a section used as a dictionary key
                // or held in a hash set must be removed before renaming and added again after.
                renewGuid();
            }
        }

        /// <summary>
        /// cross section family: 'DIN10025', or 'COLOMB', or 'SIA181', etc.
        /// </summary>
        public virtual string family
        {
            get => family_;
            set
            {
                family_ = value;
                renewGuid();
            }
        }

        public virtual string country
        {
            get => country_;
        }

        /// <summary>
        /// Unlike the dims setter, assigning here sets has_eccent_ even for a zero vector.
        /// </summary>
        public virtual Vector3 ecce_loc
        {
            get => eccent_;
            set
            {
                eccent_ = new Vector3(value);
                has_eccent_ = true;
                renewGuid();
            }
        }
#pragma warning disable CS0618 // Type or member is obsolete
        [Obsolete]
        public virtual List<string> elemIds { get => ElementIds; set => ElementIds = value; }
#pragma warning restore CS0618 // Type or member is obsolete
        public virtual bool isPlausible => true;

        protected virtual int nProps { get => 0; }
        #endregion

        #region Methods
        public abstract void accept(CroSecVisitor visitor);

        public abstract string shape();

        // Method implemented by Object
        public override bool Equals(object other)
        {
            // Two sections are equal when their ids match, whatever their type or data. A Clone
            // therefore equals its source until one of them renews its Guid.
            return ((other is CroSec croSec) && (ReferenceEquals(this, other) || Equals(croSec)));
        }

        public bool Equals(CroSec item)
        {
            if (item == null)
                return false;
            return id == item.id;
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }
        // end: Method implemented by Object

        public void renewGuid()
        {
            // Called by the mutating setters; any external caller that changes section data should
            // call it too, so that equality follows the change.
            id_ = Guid.NewGuid();
        }

        public void renewGuid(Guid guid)
        {
            // Assigning another section's id makes the two compare equal and hash alike.
            id_ = guid;
        }

        /// <summary>
        /// shallow copy
        /// </summary>
        public virtual CroSec Clone() { return (CroSec)MemberwiseClone(); }

        /// <summary>
        /// enlists the material and all subordinate materials that need to feat the model as well.
        /// </summary>
        /// <param name="mat_guid2ind"></param>
        /// <param name="materials"></param>
        public virtual void enlistAllMaterials(Dictionary<FemMaterial, int> mat_guid2ind,
                                               List<FemMaterial> materials) { }

        /// <summary>
        /// sets new material. can be overridden.
        /// </summary>
        public virtual void setMaterial(FemMaterial material = null) { }

        public virtual void setMaterial(List<FemMaterial> materials) { }

        public string GetTrait(Trait trait)
        {
            switch (trait)
            {
                case Trait.Country:
                    return country_;
                case Trait.Shape:
                    return shape();
                case Trait.Family:
                    return family;
                case Trait.Name:
                    return name;
            }
            // Any value outside the four enum members falls through to the raw family_ field.
            return family_;
        }
        /// <summary>
        /// Returns maximum cross-sectional length in y (0 if not applicable)
        /// </summary>
        public virtual double maxWidth()
        {
            return 0;
        }

        public virtual double ThicknessInY()
        {
            return 0;
        }

        public virtual double ThicknessInZ()
        {
            return 0;
        }

        public virtual int fe_ind(int ind = 0)
        {
            return fe_ind_;
        }

        public bool matchIds(IEnumerable<string> ids) { return Utils.Match(ElementIds, ids); }
        public bool matchId(string id) { return Utils.Match(id, ElementIds); }

        /// <summary>
        /// adds this cross section to the model by registering the
        /// needed fe_mesh objects.
        /// </summary>
        public void addTo(Model model, feb.Model febmodel)
        {
            // Read before anything is added, so it counts only the cross sections already in the
            // feb model.
            fe_ind_ = febmodel.numberOfCroSecs();
            // febCroSecs is called with family id 0. ToList forces the lazy Select, so every
            // produced section is actually added.
            febCroSecs(model, febmodel, 0).Select(crosec =>
                            {
                                // Clearing swigCMemOwn makes the managed wrapper stop owning the
                                // native object, so it will not free it on collection once
                                // febmodel holds it.
                                crosec.swigCMemOwn = false;
                                return febmodel.add(crosec);
                            }).ToList();
        }

        /// <summary>recalculates the element properties.</summary>
        public virtual void calculateProperties() { }

        /// <summary>
        /// adds an element id to the cros-sec
        /// </summary>
        public virtual void AddElemId(string id)
        {
            // Only a repeat of the last id is skipped. Example: [a,b] plus b stays [a,b], while
            // adding a gives [a,b,a].
            if (ElementIds.Count > 0 && ElementIds[ElementIds.Count - 1] == id)
            {
                return;
            }
            ElementIds.Add(id);
        }

        /// <summary>
        /// clones the element ids to make them non-shareable
        /// </summary>
        public void cloneElemIds()
        {
            // New lists built from the old contents let a clone and its source change their ids
            // independently.
            ElementIds = new List<string>(ElementIds);
            ElementGuids = new List<Guid>(ElementGuids);
        }

        public void clearElemIds()
        {
            // Replacing the lists instead of clearing them leaves any clone that shares the old
            // lists untouched.
            ElementIds = new List<string>();
            ElementGuids = new List<Guid>();
        }

        public static CroSec FromString(string s, IReadOnlyDictionary<string, CroSec> nameToCroSec = null)
        {
            // A table hit returns the shared instance itself and skips the property calculation
            // below.
            if(nameToCroSec != null && nameToCroSec.TryGetValue(s, out var tableCroSec))
            {
                return tableCroSec;
            }

            CroSecTable t = new CroSecTable();
            try
            {
                t.read(new StringReader(';' + s), -1);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            // Text that yields no row, or more than one, is rejected.
            if (t.crosecs.Count != 1)
            {
                throw new Exception("CroSec.readFromString: expected exactly one line of data, got " + t.crosecs.Count.ToString());
            }

            // Properties of a freshly parsed section are computed from its dimensions before it is
            // returned.
            t.crosecs[0].calculateProperties();

            return t.crosecs[0];
        }

        /// <summary>
        /// read from a table row
        /// </summary>
        /// <param name="crosec_table_row"></param>
        /// <returns>accumulated warnings; if empty: no warnings</returns>
        public virtual string readFromTableRow(CroSecTableRow crosec_table_row)
        {
            string warnings = string.Empty;
            // dims are assigned first, so that for an unverified row calculateProperties works
            // from the row's dimensions. The computed props are then checked against the row's
            // before the row's props overwrite them. verifyProps output collects in warnings; a
            // verified row yields an empty string.
            dims = crosec_table_row.dims;
            if (!crosec_table_row.verified)
            {
                calculateProperties();
                warnings += crosec_table_row.verifyProps(props);
            }
            props = crosec_table_row.props;
            Geometry = crosec_table_row.Geometry;
            return warnings;
        }

        public virtual void writeToTableRow(CroSecTableRow crosec_table_row)
        {
            // Mirror of readFromTableRow, plus the descriptive fields; the country comes from the
            // raw field.
            crosec_table_row.name = name;
            crosec_table_row.family = family;
            crosec_table_row.shape = shape();
            crosec_table_row.country = country_;
            crosec_table_row.props = props;
            crosec_table_row.dims = dims;
            crosec_table_row.obsolete = Obsolete;
            crosec_table_row.Geometry = Geometry;
        }

        /// <summary>
        /// reads data from a BinaryReader
        /// </summary>
        /// <param name="reader"></param>
        public virtual void read(BinaryReader reader)
        {
            // Layout: nDims doubles, then nProps doubles, in input units. Each value is multiplied
            // by its factor, so with factor f a stored 300 becomes 300·f.
            double[] iof = DimsConv;
            // Assigning dims runs its setter, which renews id_ and may set the eccentricity from
            // slots 7–9.
            dims = new double?[nDims].Select((_, j) => (double?)(reader.ReadDouble() * iof[j])).ToArray();
            iof = PropsConv;
            props = new double?[nProps].Select((_, k) => (double?)(reader.ReadDouble() * iof[k])).ToArray();
        }

        /// <summary>
        /// writes data to a BinaryWriter
        /// </summary>
        /// <param name="writer"></param>
        public virtual void write(BinaryWriter writer)
        {
            // Inverse of read: each value is divided by the same factor, and a null slot is
            // written as 0. The record therefore always holds nDims + nProps doubles.
            double[] iof = DimsConv;
            double?[] dimValues = dims;
            for (int i = 0; i < nDims; i++)
                writer.Write(dimValues[i].GetValueOrDefault() / iof[i]);
            iof = PropsConv;
            double?[] propValues = props;
            for (int j = 0; j < nProps; j++)
                writer.Write(propValues[j].GetValueOrDefault() / iof[j]);
        }

        public bool isDefault()
        {
            // True only while id_ still equals defaultGuid, which a later setter call changes.
            return defaultGuid() == id_;
        }

        /// <summary>
        /// creates the sketch of the cross-section. tensionValid, compressionValid are
        /// legacies from when this method was called to sketch material violations.
        /// </summary>
        [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
        public virtual void sketch(
            Mesh3 mesh,
            List<double> values,
            Point3 origin,
            Vector3[] axis,
            CroSecStrain strainTen,
            CroSecStrain strainCom,
            int nFaces,
            bool tensionValid = true,
            bool compressionValid = true) { }

        [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
        public virtual List<int> sketchGroupSizes(int nFaces)
        {
            return new List<int> { nFaces };
        }

        [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
        public virtual List<bool> sketchFlipFaceNormals()
        {
            return new List<bool> { false };
        }

        public virtual bool HasCaps()
        {
            return true;
        }

        public virtual feb.ElementCroSec febCroSec(Model model, feb.Model febmodel, int family_id)
        {
            // First throws if a subclass produces no native sections.
            return febCroSecs(model, febmodel, family_id).First();
        }

        public abstract ElementCroSec febCroSec(IEnumerable<Material> materials);

        public abstract IEnumerable<ElementCroSec> febCroSecs(Model model, feb.Model febmodel, int family_id);

        /// <summary>
        /// Pretty printing of the cross section.
        /// </summary>
        public override string ToString()
        {
            // Example: "family:'F' name:'N' material:'M' applies to elements:'e1','e2'; " followed
            // by the base text. The country part is added only when non-empty.
            string r = (Obsolete ? "(Obsolete) " : "") + "family:'" + family + "' name:'" + name + "'";
            
            if(country_ != String.Empty)
                r += " country:'" + country_ + "'";

            r += " material:'";
            // Falls back to materialName when no material object is attached.
            if(material != null)
                r += material.name + "'";
            else
                r += materialName + "'";

            // With no element ids, this prints as ''.
            string elemsn = "'" + string.Join("','", ElementIds.ToArray()) + "'";
            r += " applies to elements:" + elemsn;

            // The eccentricity is shown converted to centimetre display units.
            var conv = Utilities.UnitsConversionFactory.Conv().cm();
            if (hasEccent)
                r += " eccent:local(" + conv.toUnit(ecce_loc.X)
                  + "/" + conv.toUnit(ecce_loc.Y) + "/" + conv.toUnit(ecce_loc.Z) + ")" + conv.unitB;

            r += "; " + base.ToString();

            return r;
        }
        #endregion

        #region Interface method
        // Interface methods
        object ICloneable.Clone() => Clone();

        /// <summary>
        /// Will be true if the cross section has no resistance for structural beams, e.g. spring elements or Timoshenko Shear V1.
        /// </summary>
        public virtual bool crossSectionHasNoResistance(out string msg)
        {
            // At this level every section reports no resistance and fills msg; subclasses fit for
            // design override this.
            msg = $"cross-section type {GetType()} is not fit for cross-section design. Name:'{name}', family:'{family}'";
            return true;
        }

        /// <summary>
        /// Overload to return height as a function of a section property.
        /// Should make a distinction between the heights of tapered and non-tapered sections.
        /// </summary>
        virtual public bool uniformHeight() => true;

        /// <summary>
        /// Overload to return height as a function of a section property.
        /// Should make a distinction between the heights of tapered and non-tapered sections.
        /// </summary>
        virtual public double getHeight(int index) => getHeight();

        /// <summary>
        /// Overload to return height as a function of a section property.
        /// Should make a distinction between the heights of tapered and non-tapered sections.
        /// </summary>
        virtual public List<double> heights() => new List<double> { getHeight() };

        /// <summary>
        /// Overload to modify height as a function of a section property.
        /// Should make a distinction between the heights of tapered and non-tapered sections.
        /// </summary>
        public abstract double getHeight();

        /// <summary>
        /// Overload to modify height as a function of a section property.
        /// Should make a distinction between the heights of tapered and non-tapered sections.
        /// </summary>
        virtual public void modifyHeights(List<double> heights)
        {
            // Only the first height is used, and an empty list changes nothing.
            if (heights.Count > 0)
                modifyHeight(heights[0]);
        }

        public abstract void modifyHeight(double height);

        public abstract double getThickness();

        /// <summary>
        /// Overload to modify properties as a function of a section property.
        /// Should make a distinction between the thicknesses of tapered and non-tapered sections.
        /// </summary>
        public abstract void modifyThickness(double thick);

        virtual public void modifyEcceZ(List<double> ecce_z) { }
        #endregion

        #region serialization

        /// <summary>
        /// The keys here must match those read in the serialization constructor, or deserialization
        /// fails.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Country", country_);
            info.AddValue("FeIndex", fe_ind_);
            info.AddValue("UserDefined", user_defined_);
            info.SerializeList(ElementIds, "ElementIds");
            info.SerializeList(ElementGuids, "ElementGuids");
            info.AddValue("Name", name_);
            info.AddValue("Family", family_);
            info.AddValue("Eccent", eccent_);
            info.AddValue("HasEccent", has_eccent_);
            info.AddValue("Guid", id_);
            info.AddValue("Color", color_);
            info.AddValue("Obsolete", Obsolete);
        }

        /// <summary>
        /// setDefaults and calculateProperties are virtual, so subclass overrides run here before
        /// the subclass constructor body.
        /// </summary>
        protected CroSec()
        {
            user_defined_ = false;
            setDefaults();
            calculateProperties();
            // setDefaults already sets this Guid; it is assigned again in case calculateProperties
            // or an override changed id_.
            id_ = defaultGuid();
        }

        /// <summary>
        /// id_ keeps its random initial Guid and user_defined_ stays true; no properties are
        /// calculated here.
        /// </summary>
        protected CroSec(string family, string name, string country, Color? color)
        {
            family_ = family;
            name_ = name;
            country_ = country;
            color_ = color;
        }

        /// <summary>
        /// Restores the fields in GetObjectData order after the base class has read its own.
        /// </summary>
        protected CroSec(SerializationInfo info,
                         StreamingContext context) : base(info, context)
        {
            country_ = (String)info.GetValue("Country", typeof(String));
            fe_ind_ = (Int32)info.GetValue("FeIndex", typeof(Int32));
            user_defined_ = (Boolean)info.GetValue("UserDefined", typeof(Boolean));
            ElementIds = info.DeserializeList<string>("ElementIds");
            ElementGuids = info.DeserializeList<Guid>("ElementGuids");
            name_ = (String)info.GetValue("Name", typeof(String));
            family_ = (string)info.GetValue("Family", typeof(String));
            eccent_ = (Vector3)info.GetValue("Eccent", typeof(Vector3));
            has_eccent_ = (Boolean)info.GetValue("HasEccent", typeof(Boolean));
            id_ = (Guid)info.GetValue("Guid", typeof(Guid));
            color_ = (Color?)info.GetValue("Color", typeof(Color?));
            Obsolete = info.GetBoolean("Obsolete");
        }

        protected static FemMaterial enlistMaterial(FemMaterial material,
                                                    Dictionary<FemMaterial, int> material2ind,
                                                    List<FemMaterial> materials)
        {
            // Delegates to the material, which registers itself and its sub-materials in the map
            // and list and returns the registered instance.
            return material.enlistMaterial(material2ind, materials);
        }

        /// <summary>
        /// Fixed identity of default instances; subclasses may give their own.
        /// </summary>
        protected virtual Guid defaultGuid() => new Guid("26D2BB05-9366-4E7F-9A93-F4575778089F");

        protected virtual void setDefaults()
        {
            // Calls setMaterial with its default null argument, then sets the default designation
            // strings and identity.
            setMaterial();
            country_ = "Default";
            name_ = "Default";
            id_ = defaultGuid();
        }
        #endregion
    }
}
