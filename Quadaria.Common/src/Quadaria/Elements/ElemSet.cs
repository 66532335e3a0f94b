using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Models;
using feb;
using System.Drawing;
using Model = Quadaria.Models.Model;

namespace Quadaria.Elements
{

    #region ElemSet

    /// <summary>
    /// Named set of element ids with an optional colour and a split length for beams.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ElemSet : CommonObject, ISerializable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ElemSet"/> class.
        /// </summary>
        public ElemSet() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElemSet"/> class.
        /// </summary>
        public ElemSet(ElemSet other)
        {
            _id = other._id;
            // The id list is copied, so adding to either set leaves the other as it was.
            _beam_ids = new List<string>(other._beam_ids);
            _split_length = other._split_length;
            _color = other._color;
        }


        /// <summary cref="ElemSet">
        /// Konstruktor.
        /// </summary>
        /// <param name="id"></param>
        public ElemSet(string id, double split_length = default_min_split_len)
        {
            _id = id;
            _split_length = split_length;
        }
        #region save

        protected ElemSet(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _beam_ids = (List<string>)info.GetValue("BeamIDs", typeof(List<string>));
            _color = (Color?)info.GetValue("Color", typeof(Color?));
            _id= (string)info.GetValue("Id", typeof(string));
            _split_length = (double)info.GetValue("SplitLength", typeof(double));

        }
        #endregion

        #region Properties

        public bool colorIsSet => _color != null;

        public string id => _id;

        public List<string> elem_ids => _beam_ids;

        /// <summary>
        /// Allways returns true. Contrary to FEModel-elements no check 
        /// if the WeakReference is still valid or not has to be done since
        /// the FEModell holds no WeakReferences but objects.
        /// </summary>
        public bool IsValid => true;

        /// <summary>
        /// Holds the element ids as given; duplicates are kept.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        protected List<string> _beam_ids = new List<string>();

        /// <summary>
        /// Optional color of the element set.
        /// </summary>
        public Color? color
        {
            get => _color;
            set => _color = value;
        }

        /// <summary>
        /// Given elements of the set that are actually Elements::Beams get divided into sub-beams if
        /// the original Beam's length is gretaer the the given length. This property determines the
        /// max sub-beam-length. It is optimally slected to match the node-distanceance of another 
        /// element in the model so that all nodes can take load. 0.0 deactivates this feature.
        /// </summary>
        public double split_length { get => _split_length; set => _split_length = value; }

        #endregion Properties

        #region Public Methods

        public void add(string beam_id)
        {
            _beam_ids.Add(beam_id);
        }

        public PolyElement fem_beam_set(Model model)
        {
            // The native object is not freed by this wrapper; ownership goes to whoever receives
            // it.
            var pe = new PolyElement(_split_length) { swigCMemOwn = false };
            // Selection is by the set's own id, not by its stored element ids, so the set must
            // have been enlisted in the model under that name.
            var inds = model.element_selector.Select(_id);
            // An empty selection is treated as a setup error rather than an empty beam set.
            if (inds.Count == 0)
                throw new Exception(" Element-set '" + _id + "' contains no elements or is unknown to the model. " +
                    "Did you forget to plug it into the Assemble-component?");
            foreach (var ind in inds)
            {
                pe.AddElem(model.febmodel.element(ind).ind());
            }
            return pe;
        }

        public override string ToString()
        {
            string result = "ElementSet '" + _id + "': ";
            // Example: ids a,b give "'a','b'"; the last id gets no trailing comma.
            for (int i = 0; i < _beam_ids.Count - 1; i++)
                result += "'" + _beam_ids[i] + "',";
            if (_beam_ids.Count > 0)
                result += "'" + _beam_ids[_beam_ids.Count - 1] + "'";

            result += " min.split length: " + _split_length.ToString() + "[m]";
            result += "; " + base.ToString();

            return result;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("BeamIDs", _beam_ids);
            info.AddValue("Color", _color);
            info.AddValue("Id", _id);
            info.AddValue("SplitLength", _split_length);
        }

        [System.Runtime.Serialization.DataMember]
        protected Color? _color;
        [System.Runtime.Serialization.DataMember]
        protected string _id = string.Empty;
        /// <summary>
        /// Serves as the default for both the field and the constructor parameter.
        /// </summary>
        private const double default_min_split_len = 0.001;
        [System.Runtime.Serialization.DataMember]
        protected double _split_length = default_min_split_len;

        #endregion Public Methods
    }
    #endregion ElemSet

    #region IdManager

    /// <summary>
    /// Maps names to dense numbers 0,1,2... in order of first use, and numbers back to one or more
    /// names.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class IdManager
    {
        [System.Runtime.Serialization.DataMember]
        private Dictionary<string, int> _id2id_num = new Dictionary<string, int>();
        [System.Runtime.Serialization.DataMember]
        private MultiMap<int, string> _id_num2id = new MultiMap<int, string>();

        #region Methoden

        /// <summary>
        /// Returns the id_number. If the "id"-string is uknown, the next free number gets
        /// assigned to it and returned.
        /// </summary>
        public int id_num(string id)
        {
            int result;
            if (!_id2id_num.TryGetValue(id, out result))
            {
                // Numbers stay dense because entries are never removed: with two known ids the
                // next one gets 2.
                result = _id2id_num.Count; // get the next unused id_num
                _id2id_num[id] = result;
                _id_num2id.Add(result, id);
            }
            return result;
        }

        /// <summary>
        /// Guarantees that this id is known to the IdManager.
        /// </summary>
        public void add(string id)
        {
            id_num(id);
        }

        /// <summary>
        /// Guarantees that the id "first_name" is known to the IdManager and
        /// lets "sure_name" map to the same number.
        /// </summary>
        /// <param name="first_name">primary name</param>
        /// <param name="sure_name">additional name</param>
        public void add(string first_name, string sure_name)
        {
            // Using the first name's number means a surname never receives a number of its own in
            // the forward map.
            int id_num = this.id_num(first_name);
            // Only the reverse map gets the alias, so id_num of the surname alone would create a
            // new number.
            _id_num2id.AddUnique(id_num, sure_name);
        }

        /// <summary>
        /// Gets all id's that map to the number id_num.
        /// </summary>
        public IEnumerable<string> id(int id_num)
        {
            return _id_num2id[id_num];
        }
        #endregion

    }
    #endregion

    #region ListMatcher

    public class ListMatcher
    {
        /// <summary>
        /// Plain strings need an exact member; patterns need any member to match.
        /// </summary>
        public static bool match(string set1, List<string> set2)
        {
            if (UtilsRegularExpression.IsRegularExpression(set1) == false)
            { // string
                if (set2.Contains(set1))
                    return true;
            }
            else
            {
                System.Text.RegularExpressions.Regex r;
                // The result of the parse is not checked here; this relies on IsRegularExpression
                // already having accepted the string.
                UtilsRegularExpression.TryGetRegularExpression(set1, out r);
                foreach (string id2 in set2)
                    if (r.IsMatch(id2))
                        return true;
            }
            return false;
        }


        /// <summary>
        /// True when any query in the first list matches the second list.
        /// </summary>
        public static bool match(List<string> set1, List<string> set2)
        {
            foreach (string query in set1)
                if (match(query, set2))
                    return true;
            return false;
        }


    }
    #endregion

    #region ItemSelector

    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ItemSelector
    {
        #region Konstruktoren

        public ItemSelector()
        {
        }

        public ItemSelector(ItemSelector old)
        {
            // Copies the map so the new selector can be enlisted independently.
            _map = new MultiMap<string, int>(old._map);
        }

        #endregion

        #region Methoden

        public void enlist(string key, List<int> inds)
        {
            foreach (int inde in inds)
                enlist(key, inde);
        }

        public void enlist(string key, int ind)
        {
            _map.Add(key, ind);
        }

        public void enlist(List<string> keys, int ind)
        {
            foreach (var key in keys)
                _map.Add(key, ind);
        }

        public List<int> select(string key)
        {
            var keys = new List<string>();
            if (key != null)
                keys.Add(key);
            return select(keys);
        }


        public List<int> select(IReadOnlyList<string> keys)
        {

            System.Text.RegularExpressions.Regex r;

            List<int> matched = new List<int>();
            foreach (string key in keys)
                if (UtilsRegularExpression.TryGetRegularExpression(key, out r) == false)
                {
                    // A plain key is looked up exactly; it relies on the multimap indexer for
                    // unknown keys.
                    matched.AddRange(_map[key]);
                }
                else
                { // key is a regular expression
                    // A pattern is tested against every key, so the cost grows with the number of
                    // names.
                    foreach (string key2 in _map.Keys)
                        if (r.IsMatch(key2))
                            matched.AddRange(_map[key2]);
                }

            // Keeps the first occurrence of each index in order; example: 3,1,3,2 gives 3,1,2.
            var is_result = new Dictionary<int, bool>();

            List<int> result = new List<int>(matched.Count);
            foreach (int inde in matched)
            { // return result, filtering out duplicates
                if (is_result.ContainsKey(inde) == false)
                {
                    result.Add(inde);
                    is_result[inde] = true;
                }
            }

            return result;
        }
        #endregion

        [System.Runtime.Serialization.DataMember]
        private MultiMap<string, int> _map = new MultiMap<string, int>();
    }
    #endregion

    #region IndexToBeam

    /// <summary>
    /// Solver class convert "part" to a <see cref="BuilderBeam"/>.
    /// </summary>
    public static class IndexToBeam
    {
        /// <summary>
        /// Method to solve the convert "part" to a <see cref="BuilderBeam"/>.
        /// </summary>
        /// <param name="in_ind_a">Beam start point index.</param>
        /// <param name="in_ind_b">Beam end point index.</param>
        /// <param name="z_ori">Optional orientation vector.</param>
        /// <param name="in_color">Optional color value.</param>
        /// <param name="in_id">Optional id.</param>
        /// <param name="crosec">Optional cross-section.</param>
        /// <param name="guidGenerator">A guid generator for the produced beam.</param>
        /// <param name="out_beam">Output parameter for the beam.</param>
        public static void solve(int in_ind_a, int in_ind_b, Vector3? z_ori, Color? in_color, string in_id,
          CrossSections.CroSec crosec, GuidGenerator guidGenerator, out BuilderBeam out_beam)
        {
            // Equal end indexes would give a zero-length beam, so the output is null instead.
            if (in_ind_a != in_ind_b)
            {
                out_beam = new BuilderBeam(guidGenerator.NewGuid(), in_ind_a, in_ind_b){id = in_id, color = in_color};
                if (z_ori != null)
                {
                    double l = z_ori.Value.Length;
                    // Zero length cannot be normalised and would divide by zero.
                    if (l == 0) throw new Exception("Orientation vector of a beam has zero length");
                    // The orientation is edited through a writer and stored back, so the change
                    // takes effect only on assignment.
                    var ori = out_beam.Ori.Writer;
                    ori.ZOri = z_ori.Value / l;
                    out_beam.Ori = ori.Reader;
                }
                // A null cross-section keeps the beam's default.
                out_beam.crosec = crosec ?? out_beam.crosec;
            }
            else
                out_beam = null;
        }
    }
    #endregion


    #region ElementEccentricity

    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ElementEccentricity : ICloneable, ISerializable
    {
        #region Konstruktoren

        public ElementEccentricity()
        {
            // Zero offsets together with the fixed guid make isDefault true.
            loc_ = new Quadaria.Geometry.Vector3();
            glo_ = new Quadaria.Geometry.Vector3();
            guid_ = defaultGuid();
        }

        public ElementEccentricity(Quadaria.Geometry.Vector3 ecce_loc, Quadaria.Geometry.Vector3 ecce_glo)
        {
            loc_ = ecce_loc;
            glo_ = ecce_glo;
            // Each explicit eccentricity gets a fresh guid, so isDefault is false even for zero
            // vectors.
            guid_ = Guid.NewGuid();
        }

        #endregion

        #region save

        protected ElementEccentricity(SerializationInfo info, StreamingContext context)
        {
            fe_ind_ = (int)info.GetValue("FeInd", typeof(int));
            guid_ = (Guid)info.GetValue("Guid", typeof(Guid));
            loc_ = (Quadaria.Geometry.Vector3)info.GetValue("Local", typeof(Quadaria.Geometry.Vector3));
            glo_ = (Quadaria.Geometry.Vector3)info.GetValue("Global", typeof(Quadaria.Geometry.Vector3));
        }
        #endregion

        /// <summary>
        /// Singleton instance of <see cref="ElementEccentricity"/>.
        /// </summary>
        public static ElementEccentricity Default => default_instance ?? (default_instance = new ElementEccentricity());

        private static ElementEccentricity default_instance;

        #region Eigenschaften

        /// <summary>
        /// Globally unique identifier offering information whether
        /// this instance of Eccentricity equals to another one.
        /// </summary>
        public Guid guid => guid_;

        /// <summary>
        /// index of corresponding Eccentricity instance within feb::Model
        /// </summary>
        public int fe_ind => fe_ind_;

        /// <summary>
        /// <para>
        /// Distance between the center of gravity of the elements that is the
        /// in-plane of beam-/ shell-elements and the reference of the element,
        /// that is the origin of the beam or shell.
        /// The Eccentricity-vector is oriented in the element's
        /// local coord-system of beam elements, where the z-axis is directed 
        /// along the cross-section normal.
        /// </para>
        /// 
        /// <para>
        /// For shell-elements the x-axis points toward the element's side with
        /// consecutive node-indizes, the z-axis is the shell's normal, that can
        /// be distorted for non-planar MembranQuads. 
        /// </para>
        /// </summary>
        public Quadaria.Geometry.Vector3 loc
        {
            get { return loc_; }
            set
            {
                loc_ = value;
                // Any change gives a new guid so that instances compared by guid are seen as
                // different.
                renewGuid();
            }
        }

        /// <summary>
        /// Distance between the center of gravity of the elements that is the
        /// in-plane of beam-/ shell-elements and the reference of the element,
        /// that is the origin of the beam or shell.
        /// The Eccentricity-vector is oriented in the globals coord-system,
        /// the element's local origin .
        /// </summary>
        public Quadaria.Geometry.Vector3 glo
        {
            get { return glo_; }
            set
            {
                glo_ = value;
                renewGuid();
            }
        }
        #endregion

        #region public methods

        /// <inheritdoc />
        public virtual object Clone()
        {
            // Shallow copy that keeps guid and fe_ind, so the clone compares as the same
            // eccentricity.
            return MemberwiseClone();
        }

        public void addTo(feb.Model feb_model)
        {
            var feb_ecce = new feb.Eccentricity(glo.X, glo.Y, glo.Z, loc.X, loc.Y, loc.Z) { swigCMemOwn = false };
            // The index is only valid for the model it was added to.
            fe_ind_ = feb_model.add(feb_ecce);
        }

        public override bool Equals(object obj)
        {
            ElementEccentricity other = obj as ElementEccentricity;
            if (other == null) return false;
            // Equality uses only the offsets and ignores guid and fe_ind.
            return loc == other.loc && glo == other.glo;
        }

        public override int GetHashCode()
        {
            return 31 * loc.GetHashCode() + glo.GetHashCode();
        }

        public bool isDefault()
        {
            return guid_ == defaultGuid();
        }

        [System.Runtime.Serialization.DataMember]
        protected int fe_ind_;

        [System.Runtime.Serialization.DataMember]
        private Quadaria.Geometry.Vector3 glo_;

        [System.Runtime.Serialization.DataMember]
        protected Guid guid_ = Guid.NewGuid();

        [System.Runtime.Serialization.DataMember]
        private Quadaria.Geometry.Vector3 loc_;

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");
            info.AddValue("FeInd", fe_ind_);
            info.AddValue("Guid", guid_);
            info.AddValue("Local", loc_);
            info.AddValue("Global", glo_);
        }

        protected virtual Guid defaultGuid()
        {
            return new Guid("997628D9-5E41-4D1F-BC73-E6EF2F83A79A");
        }

        protected void renewGuid()
        {
            guid_ = Guid.NewGuid();
        }

        #endregion

    }
    #endregion ElementEccentricity
}
