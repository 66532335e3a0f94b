using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.Loads.Combination;
using Quadaria.Utilities;

namespace Quadaria.Loads.Combination
{
    [Serializable]
    [DataContract]
    public class LoadCaseCombinationList : ISerializable
    {
        private List<LoadCaseCombination> _loadCaseCombinations = new();
        /// <summary>
        /// The value -1 means "not computed". Every method that changes the list must reset it.
        /// </summary>
        private int _numberOfLoadCasesCached = -1;

        public LoadCaseCombinationList()
        {
        }

        /// <summary>
        ///     Create a load-case combination list with the given load-case combinations.
        /// </summary>
        public LoadCaseCombinationList(List<LoadCaseCombination> loadCaseCombinations)
        {
            // The caller's list is stored, so changes made to it from outside do not reset the
            // cached count.
            _loadCaseCombinations = loadCaseCombinations;
        }

        protected LoadCaseCombinationList(SerializationInfo info, StreamingContext context)
        {
            _loadCaseCombinations = (List<LoadCaseCombination>)info.GetValue("LoadCaseCombinations", typeof(List<LoadCaseCombination>));
        }

        public IReadOnlyList<LoadCaseCombination> LoadCaseCombinations => _loadCaseCombinations;

        public int NumberOfLoadCases
        {
            get
            {
                if (_numberOfLoadCasesCached == -1)
                {
                    // This counts distinct load cases under LoadCase equality across all
                    // combinations.
                    _numberOfLoadCasesCached = LoadCaseCombinations
                      .SelectMany(loadCaseCombination => loadCaseCombination.LoadCases)
                      .ToHashSet()
                      .Count;
                }
                return _numberOfLoadCasesCached;
            }
        }

        public IEnumerable<LoadCase> LoadCases => _loadCaseCombinations.SelectMany(i => i.LoadCases);

        /// <summary>
        ///     The list of names of load case combinations.
        /// </summary>
        public IEnumerable<string> LoadCaseCombinationNames => _loadCaseCombinations.Select(i => i.Name);

        /// <summary>
        ///     The deep copy of the object.
        /// </summary>
        /// <returns>A copy of the given object.</returns>
        public LoadCaseCombinationList Clone()
        {
            var clone = (LoadCaseCombinationList) MemberwiseClone();
            clone.Copy(this);
            return clone;
        }

        /// <summary>
        ///     A copy
        /// </summary>
        /// <param name="other"></param>
        public virtual void Copy(LoadCaseCombinationList other)
        {
            _loadCaseCombinations = new List<LoadCaseCombination>(other._loadCaseCombinations);
            _numberOfLoadCasesCached = -1;
        }

        protected virtual void Add(LoadCaseCombination loadCaseCombination)
        {
            _loadCaseCombinations.Add(loadCaseCombination);
            _numberOfLoadCasesCached = -1;
        }

        public void Clear()
        {
            _loadCaseCombinations.Clear();
            _numberOfLoadCasesCached = -1;
        }

        public bool TryGetLoadCaseCombinationInd(string lCCName, out int ind)
        {
            // this means that the load case has no name and the user must select 
            // using indices.
            ind = 0;
            // A name match wins over an index, so a combination named "2" is found before position
            // 2.
            while (ind < LoadCaseCombinations.Count)
            {
                if (lCCName == LoadCaseCombinations[ind].Name)
                    return true;
                ind++;
            }

            // A number is accepted only as a zero-based index within the list.
            return int.TryParse(lCCName, out ind) && (ind < LoadCaseCombinations.Count) && (ind > -1);
        }

        /// <summary>
        ///     Retrieve the load case combination by name.
        /// </summary>
        /// <param name="lCCName">A name or an index of a load case combination (index == number).</param>
        /// <param name="lcCombination">A load case combination for output.</param>
        /// <returns>true or false for success.</returns>
        public bool TryGetLoadCaseCombination(string lCCName, out LoadCaseCombination lcCombination)
        {
            // retrive the LC
            var fittingCombinations = LoadCaseCombinations.Where(i => i.Name == lCCName).ToList();
            if (fittingCombinations.Any())
            {
                lcCombination = fittingCombinations.First();
                return true;
            }

            // this means that the load case has no name and the user must select 
            // using indices.
            if (int.TryParse(lCCName, out var ind))
                if (ind < LoadCaseCombinations.Count && ind > -1)
                {
                    lcCombination = LoadCaseCombinations[ind];
                    return true;
                }

            lcCombination = null;
            return false;
        }

        /// <summary>
        ///     Serialize this object.
        /// </summary>
        /// <param name="info">Where to write.</param>
        /// <param name="context">Who am I?</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,
          Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            info.AddValue("LoadCaseCombinations", _loadCaseCombinations);
        }

        /// <summary>
        ///     Return Error-strings for invalid load case indices.
        /// </summary>
        /// <param name="lc_ind">Check this index.</param>
        public void CheckLoadCaseIndex(int lc_ind)
        {
            // The index is checked against the distinct load-case count, not the number of
            // combinations.
            if (lc_ind > NumberOfLoadCases - 1 || lc_ind < 0)
                throw new Exception("Index of load-case index is out of range. You provided " + lc_ind +
                                    " while there are only " + NumberOfLoadCases +
                                    " load-cases defined. The load-case index is zero based.");
        }

        /// <summary>
        ///     Return all load case combinations that are referenced by the given list of ids.
        /// </summary>
        /// <param name="Ids"></param>
        /// <returns></returns>
        public IEnumerable<LoadCaseCombination> SelectLoadCaseCombinations(List<string> Ids)
        {
            return LoadCaseCombination.Selection(_loadCaseCombinations, Ids);
        }
    }
}
