using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.Utilities;

namespace Quadaria.Loads.Combination
{
    /// <summary>
    ///     This class handles load-case combinations of the GHAPI. These combinations
    ///     infact are formulas of load cases. Load case combinations can appear in
    ///     other load case combinations.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LoadCaseCombination : LoadComponent, ISerializable
        , IEquatable<LoadCaseCombination>, IComparable<LoadCaseCombination>
    {
        /// <summary>
        ///     Options for the solver.
        /// </summary>
        public ILoadCaseCombinationOptions Options
        {
            get { return _options; }

            set
            {
                _options = value;
                // Setting options always issues a new identity. Equality and hashing use only _id,
                // so a combination with changed options no longer equals its earlier copies. Its
                // hash also changes, so don't set this while the object sits in a hash-based
                // collection.
                _id = Guid.NewGuid(); // update guid
            }
        }

        /// <summary>
        ///     A disjunction of conjunctions of load cases.
        /// </summary>
        [DataMember] public List<LoadCase> LoadCases { get; private set; } = new();

        /// <summary>
        ///     The default/current options of this load case combination.
        /// </summary>
        [DataMember] private ILoadCaseCombinationOptions _options = new LoadCaseCombinationOptionsThI();

        /// <summary>
        ///     The identity of this load case combination. This identity remains
        ///     after several operations like multiplication. This guid is needed
        ///     to have a pointer invariant identity independent of names.
        /// </summary>
        [DataMember] private Guid _id = Guid.NewGuid();

        /// <summary>
        ///     Create a load case combination with the given number of default load cases.
        ///     Default load case i has the name _id_+"_#"+to_string(i). Where _id_ is the given name.
        /// </summary>
        /// <param name="name">The name of the load case combination.</param>
        /// <param name="nLoadCases">The number of load cases in the combination.</param>
        public LoadCaseCombination(string name, int nLoadCases) : base(name, new LoadComponentProperties())
        {
            // Default load cases are named after the combination. For example, "ULS" with 3 gives
            // ULS_#0, ULS_#1 and ULS_#2.
            LoadCases = new List<LoadCase>(nLoadCases);
            for (var i = 0; i < nLoadCases; i++)
            {
                LoadCases.Add(new LoadCase(name + "_#" + i));
            }
        }

        /// <summary>
        ///     Create a load-case combinations with the given name and load-cases.
        /// </summary>
        /// <param name="name">The name of the load-case combination.</param>
        /// <param name="loadCases">The load cases.</param>
        public LoadCaseCombination(string name, List<LoadCase> loadCases) : base(name, new LoadComponentProperties())
        {
            // The caller's list is stored, not copied. The renaming below therefore also renames
            // the caller's LoadCase objects, e.g. "ULS/0" and "ULS/1".
            LoadCases = loadCases;

            // loadcases have default names at beginning
            for (var i = 0; i < LoadCases.Count; i++)
            {
                loadCases[i].Name = name + "/" + i;
            }

            // An empty list keeps default properties. Otherwise the properties fold to the worst
            // case of all load cases, starting from default properties.
            if (!loadCases.Any()) return;

            // add the loadcomponent properties (action type, loadtype, loadduration)
            Properties =
                loadCases.Select(c => c.Properties).Aggregate(new LoadComponentProperties(), LoadComponentProperties.Add);
        }

        public LoadCaseCombination(LoadCaseCombination other) : base(other.Name, other.Properties)
        {
            // This is a new list, but it holds the same LoadCase objects as the source.
            LoadCases = new List<LoadCase>(other.LoadCases);
            // The Options setter issues a fresh guid, so _id must be copied after it to keep the
            // source's identity.
            Options = other.Options;
            _id = other._id;
        }

        /// <summary>
        ///     Create an empty load-case combination with the given name.
        /// </summary>
        /// <param name="name"></param>
        public LoadCaseCombination(string name) : base(name, new LoadComponentProperties())
        {
        }

        /// <summary>
        ///     Create a load-case combination using the name and properties of a load-case.
        /// </summary>
        /// <param name="loadCase"></param>
        public LoadCaseCombination(LoadCase loadCase) : base(loadCase.Name, loadCase.Properties)
        {
        }

        protected LoadCaseCombination(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // These keys must match the ones written in GetObjectData, or deserialization fails.
            LoadCases = (List<LoadCase>) info.GetValue("LoadCases", typeof(List<LoadCase>));
            _options = (ILoadCaseCombinationOptions)info.GetValue("Options", typeof(ILoadCaseCombinationOptions));
            _id = (Guid)info.GetValue("Guid", typeof(Guid));
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The interface call forwards to the protected override, so subclasses can extend the
            // written data.
            GetObjectData(info, context);
        }

        protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("LoadCases", LoadCases);
            info.AddValue("Options", _options);
            info.AddValue("Guid", _id);
        }

        public override bool isLoadComponent()
        {
            return (LoadCases.Count == 1) && LoadCases[0].isLoadComponent(); 
        }

        /// <summary>
        ///     The collection of all load cases in their order from outer to inner.
        /// </summary>
        public IEnumerable<string> LoadCaseNames => LoadCases.Select(i => i.Name);

        /// <summary>
        ///     Whether this load-component is a leaf load-component.
        /// </summary>
        /// <returns>false</returns>
        public override bool IsLeaf()
        {
            return false;
        }

        public override bool IsEmpty()
        {
            return !LoadCases.Any();
        }

        /// <summary>
        /// This flattens the leaf contributions of every load case, in list order, all scaled by
        /// the same factor.
        /// </summary>
        public override List<Tuple<LoadComponent, double>> GetLoadLeafContributions(double factor = 1.0)
        {
            var res = new List<Tuple<LoadComponent, double>>();
            foreach (var lc in LoadCases)
                res.AddRange(lc.GetLoadLeafContributions(factor));
            return res;
        }

        /// <summary>
        ///     Take the given load case selection out of the provided list.
        /// </summary>
        /// <param name="lcCombinations"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static IEnumerable<LoadCaseCombination> Selection(IReadOnlyList<LoadCaseCombination> lcCombinations,
          IReadOnlyList<string> ids)
        {
            // Each combination is enlisted under its position in the given list, so the returned
            // indices point into lcCombinations.
            var m = new IdMapper();
            var ind = 0;
            foreach (var lcc in lcCombinations)
            {
                m.Enlist(lcc.Name, ind++);
            }

            // Grouping on the index drops duplicates, so a combination matched by several ids is
            // returned once, at its first match.
            return m.Select(ids)
              .GroupBy(i => i)
              .Select(x => lcCombinations[x.First()]);
        }

        /// <summary>
        ///     This method clones this load case combination. The identity of the clone
        ///     is transferred to the copy.
        /// </summary>
        /// <returns>
        ///     The clone of this load case combination that appears identical to
        ///     a pointer comparison.
        /// </returns>
        public virtual LoadCaseCombination Clone()
        {
            // This is a shallow copy. The clone shares the LoadCases list and _id, so Or(LoadCase)
            // on either object changes both.
            return (LoadCaseCombination) MemberwiseClone();
        }

        /// <summary>
        ///     Work on inmutable elements. The given load case is appended by a disjunction.
        /// </summary>
        /// <param name="loadCase">Another load case.</param>
        public void Or(LoadCase loadCase)
        {
            // This appends to the list in place, and the change is visible to every shallow clone
            // that shares it.
            LoadCases.Add(loadCase);
        }

        /// <summary>
        ///     Work on inmutable elements. The given load selection is appended by a disjunction.
        /// </summary>
        /// <param name="other">Another formula of load cases.</param>
        public void Or(LoadCaseCombination other)
        {
            // nothing to add
            if (other.LoadCases.Count == 0) return;

            // empty load case combination: Or means assignment
            if (LoadCases.Count == 0)
            {
                // This shares other's list instead of copying it.
                LoadCases = other.LoadCases;
                return;
            }

            // This builds the cross product: 2 own cases and 3 of other's give 6 entries. Where
            // other's case is a leaf, the own case is kept unchanged.
            var newCases = new List<LoadCase>();
            foreach (var myLc in LoadCases)
            {
                foreach (var oLc in other.LoadCases)
                {
                    // make flat if one of the load cases is leafs
                    newCases.Add(!oLc.IsLeaf() ? myLc.Add(oLc) : myLc);
                }
            }

            LoadCases = newCases;
        }

        public override string ToString()
        {
            if (LoadCases.Count == 0)
                return Name + $" [{Properties.LoadDuration}]";

            // A single load case is written without an index suffix, while several are written as
            // Name/0, Name/1 and so on.
            var definingText = LoadCases.Count == 1
                ? LoadCases.Select(i => Name + " = " + i + ";")
                : LoadCases.Select((i, ind) => Name + "/" + ind + " = " + i + ";");

            return string.Join("\n", definingText);
        }

        public string ToStringWithoutDuration()
        {
            if (LoadCases.Count == 0)
                return Name;

            var definingText = LoadCases.Count == 1
                ? LoadCases.Select(i => Name + " = " + i.ToStringWithoutDuration() + ";")
                : LoadCases.Select((i, ind) => Name + "/" + ind + " = " + i.ToStringWithoutDuration() + ";");

            return string.Join("\n", definingText);
        }

        public override int GetHashCode()
        {
            // The hash uses only the identity, consistent with Equals.
            return _id.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as LoadCaseCombination);
        }

        public bool Equals(LoadCaseCombination other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;

            return _id == other._id;
        }

        public int CompareTo(LoadCaseCombination other)
        {
            // Ordering goes by name, while equality goes by identity, so equal order does not mean
            // equal objects.
            return CompareTo((LoadComponent) other);
        }
    }
}
