using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Quadaria.Utilities;

namespace Quadaria.Loads.Combination
{

    /// <summary>
    /// Represents a combined load-case.
    /// It serves as a half-product between load-cases and load-case combinations,
    /// because it contains the factors that define the contributing load-cases
    /// and load-case combinations.
    /// </summary>
    [DataContract, Serializable]
    public class LoadCase : LoadComponent, ISerializable, IEquatable<LoadCase>, IComparable<LoadCase>
    {
        /// <summary>
        /// Zero marks the hash as not yet computed; a hash that really comes out as zero is
        /// recomputed on every call.
        /// </summary>
        private int hashCached_ = 0;
        private readonly double TOLERANCE = 1e-10;


        #region fields

        /// <summary>
        /// Factor per contributing id; the id keys _components, and both dictionaries are kept with
        /// the same key set.
        /// </summary>
        [DataMember]
        readonly
        Dictionary<string, double> _factors = new Dictionary<string, double>();

        [DataMember]
        readonly
        Dictionary<string, LoadComponent> _components = new Dictionary<string, LoadComponent>();
        #endregion fields

        /// <summary>
        /// creates a copy of a load-case
        /// </summary>
        /// <param name="other"></param>
        public LoadCase(LoadCase other) : base(other.Name, other.Properties)
        {
            // Shallow copies: the dictionaries are new, but the component objects are shared with
            // the source.
            _factors = new Dictionary<string, double>(other._factors);
            _components = new Dictionary<string, LoadComponent>(other._components);
        }

        /// <summary>
        /// A load case without a name.
        /// </summary>
        public LoadCase() : this(string.Empty) { }

        /// <summary>
        /// creates an empty load-case
        /// </summary>
        /// <param name="name"></param>
        public LoadCase(string name) : base(name, new LoadComponentProperties())
        {}

        /// <summary>
        /// creates an empty load-case
        /// </summary>
        /// <param name="name"></param>
        /// <param name="factor"></param>
        public LoadCase(string name, double factor) : base(name, new LoadComponentProperties())
        {
            // A single self-referencing factor, so a name with factor 2 prints as 2*name.
            _factors[name] = factor;
            _components[name] = new LoadCase(name);
        }

        /// <summary>
        /// creates a load case from a load case
        /// where all factors are multiplied by the given factor.
        /// </summary>
        /// <param name="other"></param>
        /// <param name="factor"></param>
        public LoadCase(LoadCase other, double factor) : base(other.Name, other.Properties)
        {
            // Wraps the other case as one component under its own name with the given factor
            // instead of multiplying each of its factors.
            _factors[other.Name] = factor;
            _components[other.Name] = other;
        }

        /// <summary>
        /// create a linear combination of the load-types.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="model"></param>
        /// <param name="lcFact"></param>
        public LoadCase(string name, Models.Model model, double lcFact = 1.0) : base(name, new LoadComponentProperties())
        {
            // Every load-case id of the model gets the same factor, for example 1.0 for each by
            // default.
            foreach (var str in model.lcCombinationCollection.LoadCaseIds)
            {
                _factors[str] = lcFact;
                _components[str] = new LoadCase(str);
            }
        }

        /// <summary>
        /// create a linear combination of the load-types.
        /// </summary>
        /// <param name="lcIndex"></param>
        /// <param name="model"></param>
        public LoadCase(int lcIndex, Models.Model model) : base(model.lcCombinationCollection.OrderedLoadCaseIds.ToList()[lcIndex], new LoadComponentProperties())
        {}

        // Deserialization Constructor.
        protected LoadCase(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The keys must match those written in GetObjectData.
            _factors = info.DeserializeDict<string, double>("Factors");
            _components = info.DeserializeDict<string, LoadComponent>("Components");
        }

        // Implements the GetObjectData method of ISerializable.
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
            => GetObjectData(info, context);

        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.SerializeDict(_factors, "Factors");
            info.SerializeDict(_components, "Components");
        }

        /// <summary>
        /// No factors means this is a leaf, with the same test as IsLeaf.
        /// </summary>
        public override bool isLoadComponent()
            => factors.Count == 0;

        /// <summary>
        /// returns the factors associated with each load-case
        /// </summary>
        public IReadOnlyDictionary<string, double> factors => _factors;

        /// <summary>
        /// Determines if the underlying values are identical
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public static bool operator ==(LoadCase lhs, LoadCase rhs)
            => (object) lhs == null ? (object) rhs == null : lhs.Equals(rhs);

        /// <summary>
        /// Determines if the underlying values are different
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public static bool operator !=(LoadCase lhs, LoadCase rhs)
            => !(lhs == rhs);

        /// <summary>
        /// Throws if su1 is null, because it calls an instance method.
        /// </summary>
        public static LoadCase Add(LoadCase su1, LoadCase su2)
            => su1.Add(su2);

        /// <summary>
        /// And operation between enumerable collections of <see cref="LoadCase"/>.
        /// </summary>
        /// <param name="coll1"></param>
        /// <param name="coll2"></param>
        /// <returns></returns>
        public static List<LoadCase> And(IReadOnlyList<LoadCase> coll1, IReadOnlyList<LoadCase> coll2)
        {
            // A leaf in either list acts as the neutral element: a leaf lc1 takes all of coll2,
            // and a leaf lc2 keeps lc1.
            var result = new List<LoadCase>();
            foreach (var lc1 in coll1)
                if (lc1.IsLeaf())
                    result.AddRange(coll2);
                else
                    foreach (var lc2 in coll2)
                        result.Add(lc2.IsLeaf()
                            ? lc1
                            : lc1.Add(lc2)
                        );

            // Removes duplicates through Equals and GetHashCode; the order of the result is not
            // guaranteed.
            return new HashSet<LoadCase>(result).ToList();
        }

        /// <summary>
        /// combines the current load-case with another one by adding the appropriate factors.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="fac"></param>
        public void Add(string id, double fac)
        {
            // An existing id has its factor summed, so adding ("G", 0.5) to G with 1.0 gives 1.5;
            // a new id gets a fresh leaf component.
            if (_factors.TryGetValue(id, out var f))
                _factors[id] = f + fac;
            else
            {
                _components[id] = new LoadCase(id);
                _factors[id] = fac;
            }
        }

        /// <summary>
        /// combines the current load-case with another one by adding the appropriate factors.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public LoadCase Add(LoadCase other)
        {
            // A case whose keys are all empty counts as neutral, and the other operand is returned
            // as the same reference, not a copy. This is also true when there are no keys, since
            // All is true on an empty set.
            if (factors.Keys.All(x => x == ""))
                return other;

            if (other.factors.Keys.All(x => x == ""))
                return this;

            // Works on a copy, so neither operand changes. Shared ids add their factors, and new
            // ids bring their component along.
            var result = new LoadCase(this);
            foreach (var pair in other.factors)
                if (result._factors.TryGetValue(pair.Key, out var value))
                {
                    result._factors[pair.Key] = value + pair.Value;
                }

                else
                {
                    result._factors[pair.Key] = pair.Value;
                    result._components[pair.Key] = other._components[pair.Key];
                }
            
            // The properties of both operands are merged through LoadComponentProperties.Add.
            result.Properties = LoadComponentProperties.Add(this.Properties, other.Properties);
                         
            return result;
        }

        public override bool IsLeaf()
            => _factors.Count == 0;

        /// <summary>
        /// True when there are no factors, or when all factors are exactly zero.
        /// </summary>
        public override bool IsEmpty()
            => _factors.Sum(i => Math.Abs(i.Value)) == 0;
        
        /// <summary>
        /// Scales all factors associated to its load-cases with a given factor.
        /// </summary>
        /// <param name="fac"></param>
        /// <returns></returns>
        public LoadCase Scale(double fac)
        {
            // Multiplies every factor in a copy, for example 1.35*G scaled by 2 gives 2.7*G;
            // components stay unchanged.
            var result = new LoadCase(this);
            // The keys are snapshotted, since the loop writes to a dictionary entry while
            // enumerating.
            foreach (var lc in _factors.Keys.ToList())
            {
                result._factors[lc] *= fac;
            }

            return result;
        }

        public override List<Tuple<LoadComponent, double>> GetLoadLeafContributions(double factor = 1.0)
        {
            var hashset = new List<Tuple<LoadComponent, double>>();
            
            // A leaf reports itself with the factor collected so far; inner nodes multiply their
            // own factor on the way down, so 2*(1.5*G) yields G with 3.
            if (IsLeaf())
            {
                hashset.Add(new Tuple<LoadComponent, double>(this, factor));
            }
            else
            {
                foreach (var kvp in factors)
                {
                    hashset.AddRange(_components[kvp.Key].GetLoadLeafContributions(kvp.Value * factor));
                }
            }

            return hashset;
        }

        /// <summary>
        /// Returns a text representation of the linear combination of load leafs that
        /// result in the combined load-case.
        /// </summary>
        /// <param name="noLeadingOnes"></param>
        /// <param name="replaceSpecialChars"></param>
        /// <param name="noMinusOperation"></param>
        /// <param name="noIntegerFactors"></param>
        /// <param name="withDuration"></param>
        /// <returns></returns>
        public string CombinationKey(bool noLeadingOnes = true, bool replaceSpecialChars = false, bool noMinusOperation = false, bool noIntegerFactors = false, bool withDuration = true)
        {
            if (IsLeaf())
            {
                // Only the returned key is regularized; Name on the instance stays as it is.
                if (replaceSpecialChars)
                {
                    return (noLeadingOnes ? "" : "1*") + StringUtil.regularizeName(Name);
                }
                return noLeadingOnes ? Name : "1*" + Name;
            }
            
            var key = string.Empty;
            foreach (var pair in factors)
            {
                var id = replaceSpecialChars ? StringUtil.regularizeName(pair.Key) : pair.Key;
                // Zero factors are skipped completely, so a case with only zero factors gives an
                // empty term list.
                if (pair.Value > 0)
                {
                    if (key != string.Empty)
                        key += "+";

                    // A factor within 1e-10 of 1 drops its "1*" prefix, so 1*G+1.5*Q prints as
                    // G+1.5*Q.
                    if (Math.Abs(pair.Value - 1) < TOLERANCE && noLeadingOnes)
                        key += id;
                    
                    else
                        key += pair.Value.ToString(noIntegerFactors ? "F": null, CultureInfo.InvariantCulture) + "*" + id;
                }
                else if (pair.Value < 0)
                {
                    // A negative value already prints its own minus sign, so this "+" gives forms
                    // like G+-1.5*Q.
                    if (noMinusOperation)
                        key += "+";

                    if (Math.Abs(pair.Value - -1) < TOLERANCE && noLeadingOnes)
                        key += "-" + id;

                    else
                        key +=  pair.Value.ToString(noIntegerFactors ? "F" : null, CultureInfo.InvariantCulture)+ "*" + id;
                }
            }

            if (withDuration)
            {
                // The duration suffix makes cases that differ only in duration give different
                // keys.
                key += " [" + Properties.LoadDuration.ToString() + "]";
            }            

            return key;
        }

        public override string ToString()
            => CombinationKey();

        public string ToStringWithoutDuration()
            => CombinationKey(withDuration: false);

        public override int GetHashCode()
        {
            // The hash is cached on first use; changing factors later through Add(string, double)
            // leaves a stale hash.
            if (hashCached_ != 0)
            {
                return hashCached_;
            }
            
            int hash = base.GetHashCode();

            // Zero factors are ignored, matching Equals, which treats a missing key and a zero
            // factor alike.
            foreach (var c in _factors.Where(item => item.Value != 0))
            {
                unchecked
                {
                    hash *= 23 + c.Key.GetHashCode();
                    hash *= 23 + c.Value.GetHashCode();
                }
            }

            hashCached_ = hash;
            return hash;
        }

        public override bool Equals(object obj)
            => Equals(obj as LoadCase);

        public bool Equals(LoadCase other)
        {
            if (other == null)
                return false;

            if (!base.Equals(other))
                return false;

            if (ReferenceEquals(this, other))
                return true;

            if (GetType() != other.GetType())
                return false;

            // This side's keys are checked here; nonzero keys that exist only on the other side
            // are checked after the loop.
            foreach (var c in _factors)
            {
                if (c.Value == 0)
                {
                    // zero factors are not required to be persistent in the dictionary
                    if (!other._factors.TryGetValue(c.Key, out var v))
                        continue;

                    if (System.Math.Abs(v) > TOLERANCE)
                        return false;
                }
                if (!other._factors.TryGetValue(c.Key, out var d))
                    return false;

                if (System.Math.Abs(d - c.Value) > 1e-20)
                    return false;
            }

            foreach (var c in other._factors)
                if (c.Value != 0 && !_factors.ContainsKey(c.Key))
                    return false;

            return true;
        }

        public int CompareTo(LoadCase other)
            => ((LoadComponent)this).CompareTo(other);
    }
}
