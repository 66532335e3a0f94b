using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.Loads.Combination;
using Quadaria.Utilities;

namespace Quadaria.Loads.Combination
{
    /// <summary>
    ///     Instances of this class are intermediate results for making a load case combination
    ///     collection. They contain the basic information about load cases, load care combinations
    ///     and how their names are mapped to combinations.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LoadCaseCombinationCollection : ISerializable
    {
        /// <summary>
        ///     Warnings/Errors that can occure while building a load case combination collection.
        /// </summary>
        [NonSerialized] private MessageLogger Logger_ = new();

        /// <summary>
        ///     A table that maps id of load case combinations to the associated load case combinations.
        /// </summary>
        [DataMember] private Dictionary<string, LoadCaseCombination> _id2LoadCombination = new();

        /// <summary>
        ///     An alphanumeric order on the load case combination ID. This is used for output.
        /// </summary>
        [DataMember] private List<string> _loadCaseNames = new();

        /// <summary>
        ///     The set of contained LoadCases.
        /// </summary>
        [DataMember] private HashSet<LoadCase> _loadCases = new();

        /// <summary>
        ///     The LoadCase-Names that are contained in load-cases of other load-cases but have no definition by themselves.
        ///     Those are M case or super case names and need default definitions.
        /// </summary>
        [DataMember] private List<string> _emptyLoadCaseNames = new();

        public LoadCaseCombinationCollection()
        {
        }

        /// <summary>
        ///     Copy constructor.
        /// </summary>
        /// <param name="other">Copy this object.</param>
        public LoadCaseCombinationCollection(LoadCaseCombinationCollection other)
        {
            // The tables are new, but the combinations and load cases in them are shared with
            // other.
            Logger_ = new MessageLogger(other.Logger_);
            _id2LoadCombination = new Dictionary<string, LoadCaseCombination>(other._id2LoadCombination);
            _emptyLoadCaseNames = new List<string>(other._emptyLoadCaseNames);
            _loadCaseNames = new List<string>(other._loadCaseNames);
            _loadCases = new HashSet<LoadCase>(other._loadCases);
        }

        public LoadCaseCombinationCollection(HashSet<LoadCase> loadCases, IEnumerable<string> loadCombinationRules)
        {
            // The caller's set is stored. Load cases are registered before the rules, so rule
            // results for a known name extend that entry.
            _loadCases = loadCases;
            foreach (var lc in loadCases)
            {
                AddLoadCase(lc);
            }

            AddRules(loadCombinationRules);
        }

        protected LoadCaseCombinationCollection(SerializationInfo info, StreamingContext context)
        {
            _emptyLoadCaseNames = (List<string>)info.GetValue("EmptyLoadCaseNames", typeof(List<string>));
            _loadCaseNames = (List<string>)info.GetValue("LoadCaseNames", typeof(List<string>));
            // The set is stored as a list and rebuilt here, which drops any duplicates.
            _loadCases = ((List<LoadCase>)info.GetValue("LoadCases", typeof(List<LoadCase>))).ToHashSet();
            _id2LoadCombination = SerializationUtils.DeserializeDict<string, LoadCaseCombination>(info, "Id2LoadCaseCombinations");
        }

        public void FinalizeDeserialization()
        {
            // This keeps the table non-null when the stream held no dictionary.
            _id2LoadCombination ??= new Dictionary<string, LoadCaseCombination>();
            try
            {
                _id2LoadCombination?.OnDeserialization(this);
            }
            catch
            {

            }
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand,
          SerializationFormatter = true)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("EmptyLoadCaseNames", _emptyLoadCaseNames, typeof(List<string>));
            info.AddValue("LoadCaseNames", _loadCaseNames, typeof(List<string>));
            // This is written as a list to match the cast in the deserializing constructor.
            info.AddValue("LoadCases", _loadCases.ToList(), typeof(List<LoadCase>));
            SerializationUtils.SerializeDict(info, _id2LoadCombination, "Id2LoadCaseCombinations");
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,
          Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            GetObjectData(info, context);
        }

        /// <summary>
        ///     Warnings/Errors that can occure while building a load case combination collection.
        /// </summary>
        public MessageLogger Logger => Logger_;

        /// <summary>
        ///     An alphanumeric order on the load case combination ID. This is used for output.
        /// </summary>
        public IEnumerable<string> OrderedLoadCaseIds
        {
            get
            {
                var combinationsOrdered = _id2LoadCombination.Values.ToList();
                // The sort uses CompareTo, so the order is by combination name.
                combinationsOrdered.Sort();
                return combinationsOrdered.Select(i => i.Name);
            }
        }

        /// <summary>
        ///     An alphanumeric order on the load case combinations. This is used for output.
        /// </summary>
        public IReadOnlyList<LoadCaseCombination> OrderedLoadCaseCombinations =>
            _loadCaseNames.Select(i => _id2LoadCombination[i]).ToList();

        /// <summary>
        ///     A list of load case ids of empty load cases.
        /// </summary>
        public IReadOnlyList<string> EmptyLoadCases => _emptyLoadCaseNames;

        /// <summary>
        ///     A list of the load-cases that are not sub-cases of other load-cases.
        /// </summary>
        public IReadOnlyList<LoadCaseCombination> DefaultCaseCombinations => OrderedLoadCaseCombinations
            .Where(i => !i.Name.StartsWith("_") && !i.Name.EndsWith("_")).ToList();

        /// <summary>
        ///     An alphanumeric order on the load case combination names. This is used for output.
        /// </summary>
        public IEnumerable<string> LoadCaseIds => _loadCaseNames;

        /// <summary>
        /// This counts combinations, not individual load cases.
        /// </summary>
        public int NumberOfLoadCases => _id2LoadCombination.Count;

        /// <summary>
        ///     A shallow copy of this object.
        /// </summary>
        /// <returns>A shallow copy of this object.</returns>
        public virtual LoadCaseCombinationCollection Clone()
        {
            // This is a shallow copy, so the tables are shared with this object.
            return (LoadCaseCombinationCollection) MemberwiseClone();
        }

        /// <summary>
        ///     Clone this object. The deep copy will retain strong references to load
        ///     cases and options. The tables of names and combinations are independent copies,
        ///     the Logger is a new one.
        /// </summary>
        /// <returns>A deep copy of this object.</returns>
        public virtual LoadCaseCombinationCollection DeepClone()
        {
            var clone = Clone();

            // _loadCases stays shared with the original. Only the name and combination tables are
            // copied.
            clone.Logger_ = new MessageLogger();
            clone._id2LoadCombination = new Dictionary<string, LoadCaseCombination>(_id2LoadCombination);
            clone._emptyLoadCaseNames = new List<string>(_emptyLoadCaseNames);
            clone._loadCaseNames = new List<string>(_loadCaseNames);

            return clone;
        }

        /// <summary>
        ///     Return the load-case related to the provided LCId.
        ///     The load-case is create if no one exists for the given name.
        /// </summary>
        /// <param name="id">A load-case name.</param>
        /// <returns>The related load-case</returns>
        public LoadCaseCombination LoadCaseCombination(string id)
        {
            // An unknown id yields a new empty combination that is not stored in this collection.
            if (!_id2LoadCombination.TryGetValue(id, out var res))
                return new LoadCaseCombination(id);
            return res;
        }

        /// <summary>
        ///     Return the sub-selection of the load-case-selection of this object.
        /// </summary>
        /// <param name="Ids">A list of names.</param>
        /// <returns>The intersection of this selection and a selection by the provided names.</returns>
        public IEnumerable<LoadCaseCombination> SelectLoadCaseCombinations(IReadOnlyList<string> Ids)
        {
            // Selection indices follow the order of OrderedLoadCaseCombinations.
            return Quadaria.Loads.Combination.LoadCaseCombination.Selection(OrderedLoadCaseCombinations, Ids);
        }

        /// <summary>
        ///     Intermediate building work will need to create custom load case combinations.
        /// </summary>
        /// <param name="lcCombination">A custom created load case combination.</param>
        public void Add(LoadCaseCombination lcCombination)
        {
            // add name in the right order
            if (!_id2LoadCombination.ContainsKey(lcCombination.Name))
                _loadCaseNames.Add(lcCombination.Name);

            // overwrite the current load case association
            _id2LoadCombination[lcCombination.Name] = lcCombination;
        }

        /// <summary>
        /// Load cases are named lcName_#0 through lcName_#(lcNum-1). Names already present are
        /// skipped.
        /// </summary>
        public void AddLoadCase(string lcName, int lcNum)
        {
            for (var i = 0; i < lcNum; i++)
            {
                var nm = lcName + "_#" + i;
                AddLoadCase(new LoadCase(nm));
            }
        }

        /// <summary>
        ///     Add a load case with the given name to this collection and create
        ///     a associated load case combination from the load case. Adding a load
        ///     case without rules is only allowed once. No multiple different load
        ///     cases with the same name are allowed.
        /// </summary>
        /// <param name="loadCase">A load case with a unique name.</param>
        /// <returns></returns>
        private bool AddLoadCase(LoadCase loadCase)
        {
            // A duplicate name is ignored and the first registration is kept.
            if (_id2LoadCombination.ContainsKey(loadCase.Name))
                return false;

            // create a variable bound to a load case
            _id2LoadCombination[loadCase.Name] = new LoadCaseCombination(loadCase);
            _loadCaseNames.Add(loadCase.Name);

            return true;
        }

        /// <summary>
        ///     Extends this load-case combination collection by using options of input GH-Objects.
        /// </summary>
        public void AddOptions(IEnumerable<BuilderLoadCaseOptions> options)
        {
            // The indices follow the dictionary's enumeration order, and the rebuild below adopts
            // that order for _loadCaseNames.
            var idMapper = new IdMapper();
            var loadCombinations = new List<LoadCaseCombination>();
            var lcCounter = 0;
            foreach (var lcc in _id2LoadCombination)
            {
                idMapper.Enlist(lcc.Key, lcCounter++);
                loadCombinations.Add(lcc.Value);
            }

            foreach (var option in options)
            {
                // get a list of matching indices
                var lcInds = idMapper.Select(option.LcName);

                if (lcInds.Count == 0)
                {
                    Logger_.Add("A load case option references load case '" + option.LcName +
                                "' which does not exist.", ErrorLevel.Warning);
                    continue;
                }

                foreach (var lcInd in lcInds)
                {
                    // update options
                    loadCombinations[lcInd] = loadCombinations[lcInd].Clone();
                    loadCombinations[lcInd].Options = option.Options;
                }
            }

            // rebuild _id2Load and _loadCaseNames to keep behaviour of Add
            _id2LoadCombination.Clear();
            // Clearing before re-adding lets Add restore the name order without duplicates.
            _loadCaseNames.Clear();
            foreach (var lcc in loadCombinations)
            {
                Add(lcc);
            }
        }

        public bool ContainsLoadCase(string lcSelectionString)
        {
            // Only the part before '/' counts, so "ULS/2" checks for "ULS".
            var lcName = lcSelectionString.Split('/')[0].Trim();
            return LoadCaseIds.Contains(lcName);
        }

        public string UniqueLoadCaseCombinationName(string name)
        {
            if (!_id2LoadCombination.ContainsKey(name))
            {
                return name;
            }

            // loop until no match is found and the id qualifies as unique
            var i = 1;
            // If "ULS" and "ULS_1" are taken, the result is "ULS_2".
            for (; _id2LoadCombination.ContainsKey(name + $"_{i}"); i++)
            {
            }

            return name + $"_{i}";
        }

        /// <summary>
        ///     Add all load case with rules to this collection. These are parsed entries like:
        ///     Self_Diag = Permanent + OtherISo
        ///     User_Case/1 = UserLoad + 0.5 * Maintanence;
        ///     where Permanent, OtherISo, UserLoad and Maintanence are load cases.
        /// </summary>
        /// <param name="rules">Parsable load case descriptions.</param>
        private void AddRules(IEnumerable<string> rules)
        {
            var parser = new RulesParser();

            // create the inorder object from order-sentences
            var combinationDict = new MultiMap<string, CombinationSentence>();
            var sentences = parser.Parse(rules);
            foreach (var s in sentences)
            {
                // Several sentences may define the same name, and they are grouped so the visitor
                // sees them together.
                combinationDict.AsList(s.exprName).Add(s);
            }

            var visitor = new RulesVisitorExpander(combinationDict, _loadCases);
            var loadCombinationList = visitor.Visit();

            // combine the load cases and keep existing leaf options
            foreach (var lcc in loadCombinationList)
            {
                LoadCaseCombination loadCaseCombination;
                if (!_id2LoadCombination.TryGetValue(lcc.Name, out loadCaseCombination))
                {
                    // these are load combinations that are not associated with a single load case
                    // because they came from something like: ULS = Permanent + Variable;
                    _id2LoadCombination[lcc.Name] = lcc;
                    _loadCaseNames.Add(lcc.Name);
                    continue;
                }

                // load-case name is already known; partioning must be extended
                var target = _id2LoadCombination[lcc.Name];
                var targetLcs = target.LoadCases;
                // An entry with no load cases is treated as a clash between a rule name and a
                // load-case name.
                if (targetLcs.Count == 0)
                {
                    throw new ArgumentException("Load-Case Combination " + lcc.Name +
                                                " must not have the same name as a load-case.");
                }

                // This extends the existing entry's list in place, which affects anything sharing
                // that list.
                targetLcs.AddRange(lcc.LoadCases);
            }

            // we do not create load cases; we them empty and can issue default warnings 
            foreach (var lcName in visitor.LoadCaseNames.Where(lcName => !_id2LoadCombination.ContainsKey(lcName)))
                _emptyLoadCaseNames.Add(lcName);
        }
    }
}
